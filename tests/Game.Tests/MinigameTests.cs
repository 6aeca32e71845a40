// J17-J21, the minigames: each scene's objects built as the scene would hold them; the engine's
// physics carries the pet, the test only touches and steps frames.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MinigameTests : EngineTest
{
	/// <summary>
	/// Shared by every test: the end panel, the buttons panel and the record and score texts that
	/// the scene components write to. xUnit makes a new instance for each test, so these objects
	/// are rebuilt every time.
	/// </summary>
	readonly GameObject cartel, botones, record, score;

	public MinigameTests()
	{
		cartel = Obj("Cartel");
		// The buttons panel starts hidden. The tests wait for it to turn active before they check
		// Coins.
		botones = Obj("Botones", active: false);
		record = Text("Record");
		score = Text("Score");
	}

	/// <summary>
	/// The tag is set before SetActive, so an object that starts inactive still carries its tag.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// An object that holds only a GUIText; Shown reads its text back.
	/// </summary>
	static GameObject Text(string name)
	{
		return Obj(name).AddComponent<GUIText>().gameObject;
	}

	static string Shown(GameObject text)
	{
		return text.GetComponent<GUIText>().text;
	}

	// A GUITexture centred at (x, y) in viewport units, w x h of the screen.
	static GameObject Pad(string name, float x, float y, float w, float h, string tag = "Untagged")
	{
		GameObject go = Obj(name, x, y, tag: tag);
		// The size lives in the scale. Pad("Saltar", 0.5, 0.5, 1, 1) therefore covers the whole
		// screen, and any touch lands on it.
		go.transform.localScale = new Vector3(w, h, 1);
		go.AddComponent<GUITexture>();
		return go;
	}

	// A 2D box collider, on a child when a parent is given; a gravity adds a rigidbody (kinematic at 0).
	static GameObject Box(string name, float x, float y, float w, float h, GameObject parent = null, string trigger = null, float? gravity = null)
	{
		GameObject go = new GameObject(name);
		// SetParent(null) leaves a root object, so this one helper builds both free boxes and
		// child parts. The localPosition set next is relative to the parent when there is one.
		go.transform.SetParent(parent?.transform);
		go.transform.localPosition = new Vector3(x, y, 0);
		BoxCollider2D c = go.AddComponent<BoxCollider2D>();
		c.size = new Vector2(w, h);
		// A trigger name does two jobs: it makes the box a trigger and becomes its tag. With no
		// trigger name the box is a solid, untagged collider.
		c.isTrigger = trigger != null;
		go.tag = trigger ?? "Untagged";
		if (gravity != null) Body(go, gravity.Value);
		return go;
	}

	static Rigidbody2D Body(GameObject go, float gravity)
	{
		Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
		rb.gravityScale = gravity;
		// A zero gravity scale also makes the body kinematic. Islands, pipes and platforms then
		// stay put unless given a velocity, and the pet cannot shove them.
		rb.isKinematic = gravity == 0;
		return rb;
	}

	/// <summary>
	/// Each touch is followed by exactly one frame, so a component sees it in that frame's input.
	/// The tests treat the screen as 800 x 480 (the balloon taps convert viewport positions that
	/// way), which makes (400, 240) the centre.
	/// </summary>
	static void Touch(float x, float y, TouchPhase phase = TouchPhase.Began)
	{
		Engine.Touch(new Touch { position = new Vector2(x, y), phase = phase });
		Engine.Step();
	}

	static int Count(string tag)
	{
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}

	// Steps frames until done() or the time runs out.
	static void Until(Func<bool> done, float seconds)
	{
		// done() is checked before each step, so a condition that is already true steps no frame.
		// On timeout the loop returns quietly and the caller's assert reports the failure.
		for (float end = Time.time + seconds; !done() && Time.time < end;) Engine.Step();
	}

	// The Flappy scene: the start texture, the pet on its island, the jump pad, pipes with a gap
	// from pipesY - 1.5 to pipesY + 1.5 and a "Punto" trigger in it.
	Rigidbody2D pet;
	/// <summary>
	/// Kept so the tests can read which clips the blood played and whether the background scroll
	/// has been switched on.
	/// </summary>
	Animation sangre;
	ScrollUV scroll;

	/// <summary>
	/// With pipesY 0 the lower pipe spans -5.5 to -1.5 and the gap holds a pet flapping near -0.8.
	/// With pipesY 4 the lower pipe spans -1.5 to 2.5, right across that path.
	/// </summary>
	void Flappy(float pipesY)
	{
		// PlayerFlappy gets a MainCamera-tagged camera, here and in the record test; the other
		// players are built without one.
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		scroll = Obj("Fondo").AddComponent<ScrollUV>();
		scroll.gameObject.AddComponent<Renderer>();
		// The background starts with scrolling off. Scrolling turning on is how the tests see that
		// play has begun.
		scroll.enabled = false;
		sangre = Obj("Sangre").AddComponent<Animation>();
		GameObject isla = Box("Isla", 0, -1, 3, 1, gravity: 0);
		// The island's top is at -1 + 0.5 = -0.5. The pet's half height is 0.3, so it rests at
		// -0.2, the value the first test asserts.
		pet = Body(Box("Player", 0, -0.2f, 0.6f, 0.6f), 1);
		// Two PlayerFlappy instances share the same panels and pet. One sits on the pet; the other
		// sits on a full-screen pad and is the one marked with Mover.
		PlayerFlappy player = pet.gameObject.AddComponent<PlayerFlappy>(), pad = Pad("Saltar", 0.5f, 0.5f, 1, 1).AddComponent<PlayerFlappy>();
		foreach (PlayerFlappy p in new[] { player, pad })
		{
			p.Cartel = cartel;
			p.Botones = botones;
			p.Record = record;
			p.Sangre = sangre.gameObject;
			// Each instance gets its own Gui object; they do not share one.
			p.Gui = Obj("Gui");
			p.Pla = pet.gameObject;
		}
		pad.Mover = true;
		GameObject rocas = Obj("Rocas", 9, pipesY);
		Body(rocas, 0);
		ObstaculosFlappy pipes = rocas.AddComponent<ObstaculosFlappy>();
		pipes.range = 0;
		pipes.Tubo = Box("Tubo", 0, 3.5f, 1, 4, rocas);
		pipes.Tubo2 = Box("Tubo2", 0, -3.5f, 1, 4, rocas);
		pipes.Tubo.AddComponent<Renderer>();
		pipes.Tubo2.AddComponent<Renderer>();
		// The Punto trigger fills the whole 3-high gap, so a pet passing through cannot slip past
		// it.
		Box("Punto", 0, 0, 0.2f, 3, rocas, "Punto");
		Generador generador = Obj("Generador").AddComponent<Generador>();
		// Generador spawns copies of the Rocas built above and writes the running score into
		// score.
		generador.rocks = Engine.MakePrefab(rocas);
		generador.Texto = score;
		// The start pad spans 240 to 560 pixels across and 168 to 312 up. A tap at (100, 400)
		// misses it; a tap at (400, 240) hits it.
		IslaMoverFlappy start = Pad("Empezar", 0.5f, 0.5f, 0.4f, 0.3f).AddComponent<IslaMoverFlappy>();
		start.Tap = Text("Tap");
		start.Fondo = scroll.gameObject;
		start.Pinchos = Obj("Pinchos").AddComponent<Animation>().gameObject;
		start.Isla = isla;
		start.Player = pet.gameObject;
	}

	// Plays Flappy: a tap whenever the falling pet is below y (for the given time).
	void FlapAbove(float y, float seconds)
	{
		// Every pass either taps (which also steps) or steps, so time always moves on. Tapping
		// only while falling below y keeps the pet hovering just above y instead of climbing.
		for (float end = Time.time + seconds; Time.time < end;)
			if (pet.transform.position.y < y && pet.velocity.y < 0) Touch(100, 400); else Engine.Step();
	}

	[Fact]
	public void FlappyTapStartsPlayTapsJumpGapsScoreAndFallingOutSavesTheRecordAndPaysCoins()
	{
		PlayerPrefs.SetInt("Level", 3);
		PlayerPrefs.SetInt("Coins", 10);
		Flappy(0);

		// A second with no input leaves the pet resting on the island.
		Engine.Run(1);
		Assert.Equal(-0.2f, pet.transform.position.y, 2);
		// A tap outside the start pad reaches only the full-screen jump pad and starts nothing.
		Touch(100, 400);
		Assert.False(scroll.enabled || PlayerFlappy.Activo);
		// The centre tap hits Empezar, which turns on both the scroll and Activo.
		Touch(400, 240);
		Assert.True(scroll.enabled && PlayerFlappy.Activo);
		// Six seconds of flapping carry the pet through two pipe gaps: the score reads 2, no blood
		// has played, and the pet is still at gap height.
		FlapAbove(-0.8f, 6);
		Assert.Equal("2", Shown(score));
		Assert.InRange(pet.transform.position.y, -1.5f, 1.5f);
		Assert.False(cartel.activeSelf);
		Assert.Empty(sangre.played);

		// With the taps stopped, the pet falls out. That shows the end panel and stores 2 as the
		// record.
		Engine.Run(1.5f);
		Assert.True(cartel.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("RecordFlappy"));
		Assert.Equal("2", Shown(record));
		Engine.Run(2.2f);
		// Reward: score 2 / 2 x Level 3 = 3 coins, on top of the 10 set at the start.
		Assert.Equal(13, PlayerPrefs.GetInt("Coins"));
		Assert.True(botones.activeSelf);
		Assert.NotEqual(0, scroll.GetComponent<Renderer>().material.mainTextureOffset.x);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void FlappyPipeHitBleedsOnlyInPlayAndPushesThePet(bool started)
	{
		// With pipesY 4 the pet hits the lower pipe whether or not the game was started, and it is
		// pushed back past x = -0.5 either way. Blood plays only in the started case.
		Flappy(4);
		if (started) Touch(400, 240);
		FlapAbove(-0.8f, 5);
		Assert.Equal(started, sangre.played.Count > 0);
		Assert.True(pet.transform.position.x < -0.5f);
	}

	[Fact]
	public void DescentHoldingMovesThePetPlatformGapsScoreAndRidingToTheTopEndsIt()
	{
		PlayerPrefs.SetInt("Level", 3);
		GameObject tap = Text("Tap");
		Animation pinchos = Obj("Pinchos").AddComponent<Animation>();
		GameObject isla = Box("Isla", 4.8f, 1, 3, 0.5f, gravity: 0);
		isla.AddComponent<Animation>();
		// The pet rests exactly on the island: island top 1 + 0.25 = 1.25, pet bottom 1.55 - 0.3 =
		// 1.25.
		pet = Body(Box("Player", 4.8f, 1.55f, 0.6f, 0.6f), 0.5f);
		pet.gameObject.AddComponent<Animation>();
		PlayerDescenso player = pet.gameObject.AddComponent<PlayerDescenso>();
		// Across the bottom 144 pixels, the left pad covers x 0 to 400 and the right pad 400 to
		// 800. Touches at (100, 50) and (700, 50) hold one pad or the other.
		PlayerDescenso left = Pad("Izq", 0.25f, 0.15f, 0.5f, 0.3f).AddComponent<PlayerDescenso>(), right = Pad("Der", 0.75f, 0.15f, 0.5f, 0.3f).AddComponent<PlayerDescenso>();
		foreach (PlayerDescenso p in new[] { player, left, right })
		{
			p.Cartel = cartel;
			p.Botones = botones;
			p.Record = record;
			p.Gui = Obj("Gui");
			p.Pla = pet.gameObject;
			// Only the two pads read input; the pet's own component has Mover off.
			p.Mover = p != player;
		}
		left.Izq = right.Der = true;
		// A platform: two slabs with a 2 wide gap between them, the "Punto" trigger in the gap.
		GameObject plataforma = Obj("Plataforma", tag: "Plataforma");
		Body(plataforma, 0);
		ObstaculosDescenso platform = plataforma.AddComponent<ObstaculosDescenso>();
		// Measured from the platform's centre, the slabs span -7 to -1 and 1 to 7.
		platform.Tubo = Box("Tubo", -4, 0, 6, 0.4f, plataforma);
		platform.Tubo2 = Box("Tubo2", 4, 0, 6, 0.4f, plataforma);
		Box("Punto", 0, 0, 2, 0.4f, plataforma, "Punto");
		Generador generador = Obj("Generador").AddComponent<Generador>();
		generador.rocks = Engine.MakePrefab(plataforma);
		generador.Texto = score;
		generador.mas = 1;
		IslaMoverDescenso start = Pad("Empezar", 0.5f, 0.6f, 0.4f, 0.3f).AddComponent<IslaMoverDescenso>();
		start.Tap = tap;
		start.Pinchos = pinchos.gameObject;
		start.Isla = isla;
		start.Player = pet.gameObject;

		// (400, 290) falls inside the start pad, which spans 216 to 360 pixels up.
		Touch(400, 290);
		Assert.True(PlayerDescenso.Activo);
		// Starting sets the island rising at 2 units a second and records one spikes play with an
		// empty clip name.
		Assert.Equal(new Vector2(0, 2), isla.GetComponent<Rigidbody2D>().velocity);
		Assert.Equal(new[] { "" }, pinchos.played);
		// Held left, the pet walks off the rising island.
		Touch(100, 50);
		// One Began touch and 15 Stationary ones hold the left pad for 16 frames.
		for (int i = 0; i < 15; i++) Touch(100, 50, TouchPhase.Stationary);
		Assert.True(pet.transform.position.x < 3);
		// Then it steers into each platform's gap, and after two onto a slab.
		int scored = 0;
		// The loop stops when the end panel shows, or at 30 seconds of game time.
		while (!cartel.activeSelf && Time.time < 30)
		{
			// Picks the highest platform at least 0.3 below the pet, which is the next one it will
			// reach.
			GameObject below = GameObject.FindGameObjectsWithTag("Plataforma").Where(p => p.transform.position.y < pet.transform.position.y - 0.3f).OrderBy(p => -p.transform.position.y).FirstOrDefault();
			// Aiming at a platform's centre drops the pet through the gap. After two points it
			// aims 2.5 to the right instead, which lands on the right slab (1 to 7).
			float aim = below == null ? pet.transform.position.x : below.transform.position.x + (scored >= 2 ? 2.5f : 0);
			float x = pet.transform.position.x;
			// Within 0.2 of the aim the loop only steps; otherwise it holds the pad on the aim's
			// side for one frame.
			if (Math.Abs(aim - x) < 0.2f) Engine.Step(); else Touch(aim < x ? 100 : 700, 50, TouchPhase.Stationary);
			// The score text can be empty before the first point, so it is parsed only once it
			// holds a number.
			if (Shown(score) != "") scored = int.Parse(Shown(score));
		}
		Assert.Equal(2, scored);
		Assert.True(pet.transform.position.y > 4.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("RecordDescenso"));
		Assert.Equal("2", Shown(record));
		Assert.Equal(new[] { "" }, pet.GetComponent<Animation>().played);
		Until(() => botones.activeSelf, 3);
		// Reward: score 2 / 2 x Level 3 = 3 coins, with none stored before.
		Assert.Equal(3, PlayerPrefs.GetInt("Coins"));
	}

	// An island (scaled as GeneradorIslas scales them) with its "Collider" landing trigger on top.
	static GameObject Island(float x, float y)
	{
		GameObject isla = Obj("Isla", x, y, tag: "Isla");
		isla.transform.localScale = new Vector3(0.5f, 0.7f, 0.5f);
		isla.AddComponent<BoxCollider2D>().size = new Vector2(8, 1.5f);
		isla.AddComponent<Animation>();
		// The trigger is a child, so the parent's 0.5 x 0.7 scale shrinks it too. Its 8 x 0.6
		// becomes 4 x 0.42 in the world, and its 0.7 offset becomes 0.49 above the island's
		// centre.
		Box("Collider", 0, 0.7f, 8, 0.6f, isla, "Collider").AddComponent<IslaCollider>().Isla = isla;
		return isla;
	}

	// Drags for n frames (each charges x * deltaTime), then lets go.
	void Drag(int n, GameObject bar = null)
	{
		// The touch moves one pixel right each frame, starting from 300. Only the first frame is
		// Began.
		for (int i = 0; i < n; i++) Touch(300 + i, 100, i == 0 ? TouchPhase.Began : TouchPhase.Moved);
		// After n drag frames the charge bar is 10 n pixels wide; for example, 3 frames give 30.
		if (bar != null) Assert.Equal(10 * n, bar.GetComponent<GUITexture>().pixelInset.width, 2);
		Touch(300 + n, 100, TouchPhase.Ended);
		// Four seconds let the jump and the landing settle before the next assert.
		Engine.Run(4);
	}

	// The drag a player would make to land just past the next island's centre.
	int Aim(GeneradorIslas next)
	{
		// 0.75 x scalay is half the island's 1.5 collider height at that scale. dy therefore
		// reaches the island's top plus the pet's 0.3 half height, and dx reaches half a unit past
		// the centre.
		float dx = next.posicionx + 0.5f - pet.transform.position.x, dy = next.posiciony + 0.75f * next.scalay + 0.3f - pet.transform.position.y;
		for (int n = 1; ; n++)
		{
			// Takes each drag frame as adding 0.2 to vx and 0.3 to vy under 9.81 gravity. It
			// returns the first n whose descending pass through height dy lands at or beyond dx.
			// For dy 0 and dx 1, n = 9 reaches only 0.99 and n = 10 reaches 1.22, so it returns
			// 10. The reach grows with n, so the loop always ends.
			float vx = 0.2f * n, vy = 0.3f * n, d = vy * vy - 2 * 9.81f * dy;
			if (d >= 0 && vx * (vy + Mathf.Sqrt(d)) / 9.81f >= dx) return n;
		}
	}

	[Fact]
	public void JumpDragChargesReleaseJumpsLandingsScoreAndPlaceTheNextIslandFallingEndsIt()
	{
		PlayerPrefs.SetInt("Level", 2);
		PlayerPrefs.SetInt("Coins", 5);
		// The end panel starts hidden, so its showing after the fall can be seen.
		cartel.SetActive(false);
		GameObject first = Island(0, -4);
		pet = Body(Box("Player", 0, -3.1f, 0.6f, 0.6f), 1);
		PlayerSalto player = pet.gameObject.AddComponent<PlayerSalto>();
		player.Pla = pet.gameObject;
		player.x = 300;
		player.Cartel = cartel;
		player.Botones = botones;
		player.Record = record;
		// Gui starts hidden; starting play must show it.
		player.Gui = Obj("Gui", active: false);
		BarraSubir bar = Pad("Barra", 0, 0, 0, 0).AddComponent<BarraSubir>();
		bar.vida = true;
		bar.escala_x = 0.5f;
		player.Barra = bar.gameObject;
		GeneradorIslas next = Obj("GeneradorIslas").AddComponent<GeneradorIslas>();
		next.rocks = Engine.MakePrefab(Island(0, 0));
		next.Jugador = pet.gameObject;
		next.Texto = score;
		IslaMoverSubir start = Pad("Empezar", 0.5f, 0.5f, 0.4f, 0.3f).AddComponent<IslaMoverSubir>();
		start.Tap = Text("Tap");
		start.Player = pet.gameObject;

		Engine.Run(1);
		// The score already reads 1 before play starts.
		Assert.Equal("1", Shown(score));
		Touch(400, 240);
		Engine.Step();
		Assert.True(PlayerSalto.Activo && player.Gui.activeSelf);
		Drag(Aim(next), bar.gameObject);
		Assert.Equal("2", Shown(score));
		Assert.Equal(new[] { "" }, first.GetComponent<Animation>().played);
		Assert.Null(GameObject.Find("Isla/Collider")); // gone 5 s after the landing
		Drag(Aim(next));
		Assert.Equal("3", Shown(score));
		// Each island placed is smaller than the one before.
		Transform[] islands = GameObject.FindGameObjectsWithTag("Isla").Select(i => i.transform).ToArray();
		// Scales are rounded to two places before comparing, so float drift in the shrinking does
		// not break the check.
		Assert.Equal(new[] { 0.5f, 0.49f, 0.48f, 0.47f }, islands.Select(i => (float)Math.Round(i.localScale.x, 2)));
		Assert.True(pet.transform.position.x > islands[2].position.x - 1);
		Assert.False(cartel.activeSelf);
		// A 45-frame drag overshoots, dropping the pet below -6 and ending the game.
		Drag(45);
		Assert.True(pet.transform.position.y < -6);
		Assert.True(cartel.activeSelf);
		Assert.False(bar.gameObject.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("RecordSalto"));
		Assert.Equal("3", Shown(record));
		Until(() => botones.activeSelf, 3);
		// Reward: score 3 x Level 2 = 6 coins, on top of 5.
		Assert.Equal(11, PlayerPrefs.GetInt("Coins"));
	}

	[Theory]
	[InlineData(5, 2)]
	[InlineData(12500, 5000)]
	public void BalloonsRiseInWavesTapsPopThemAndAnEscapeEndsWithRecordAndCoins(int level, int coins)
	{
		PlayerPrefs.SetInt("Level", level);
		AudioSource sonidos = Obj("SONIDOS").AddComponent<AudioSource>();
		sonidos.gameObject.AddComponent<Sonidos>();
		GameObject tap = Text("Tap");
		GameObject balloon = Pad("Globo", 0, 0, 0.1f, 0.15f, "Globo");
		// The balloon's 3D body has no gravity, so it rises only with the velocity it is given.
		balloon.AddComponent<Rigidbody>().useGravity = false;
		balloon.AddComponent<GloboExplotar>().Glo = balloon;
		GloboExplotar2 shine = Obj("Brillo").AddComponent<GloboExplotar2>();
		shine.Globo = balloon;
		shine.transform.SetParent(balloon.transform);
		Globo game = Pad("Empezar", 0.5f, 0.5f, 0.3f, 0.2f).AddComponent<Globo>();
		game.box = new[] { Engine.MakePrefab(balloon) };
		game.Cartel = cartel;
		game.Botones = botones;
		game.Texto = tap;
		game.Texto2 = score;
		game.Record = record;

		Engine.Run(1);
		Assert.Equal(0, Count("Globo"));
		Touch(400, 240);
		Assert.False(tap.GetComponent<GUIText>().enabled);
		Engine.Run(1.2f);
		GameObject[] wave = GameObject.FindGameObjectsWithTag("Globo");
		// 1.2 seconds after the start, the first wave of four balloons is up.
		Assert.Equal(4, wave.Length);
		Assert.All(wave, b => Assert.True(b.GetComponent<Rigidbody>().velocity.y >= 0.25f + 0.005f));
		// Each shine child sits 0.01 above its balloon, to four decimal places.
		Assert.All(wave, b => Assert.Equal(b.transform.position.y + 0.01f, b.transform.GetChild(0).position.y, 4));
		// Viewport x 800 and y 480 gives each balloon's centre in pixels. The extra step after the
		// taps lets the last pop register.
		foreach (GameObject b in wave) Touch(b.transform.position.x * 800, b.transform.position.y * 480);
		Engine.Step();
		Assert.Equal("4", Shown(score));
		Engine.Run(2.2f);
		// 2.2 seconds later, seven balloons are tagged in the scene.
		Assert.Equal(7, Count("Globo"));
		Until(() => cartel.activeSelf, 5);
		Assert.Equal(4, PlayerPrefs.GetInt("RecordGlobos"));
		Assert.Equal("4", Shown(record));
		// Once the game ends, no balloon left in the scene is still rising.
		Assert.All(GameObject.FindGameObjectsWithTag("Globo"), b => Assert.Equal(0, b.GetComponent<Rigidbody>().velocity.y));
		Until(() => botones.activeSelf, 15);
		Assert.Equal(coins, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void FallingToysCostALifeEachAndBelowZeroTheEndPanelShowsTheCountAndPaysCoins()
	{
		PlayerPrefs.SetInt("Coins", 7);
		GameObject toy = Obj("Juguete", tag: "Juguete");
		// A 2 x 2 x 2 toy with a gravity-driven body. It falls into the wide trigger floor that
		// Pesca sits on.
		toy.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		toy.AddComponent<Rigidbody>();
		GameObject suelo = Obj("Suelo");
		suelo.AddComponent<BoxCollider>().size = new Vector3(200, 2, 10);
		suelo.GetComponent<BoxCollider>().isTrigger = true;
		Pesca game = suelo.AddComponent<Pesca>();
		game.box = new[] { Engine.MakePrefab(toy) };
		game.Bajar = 1;
		game.Bajando = 0.05f;
		game.Vida = Text("Vida");
		game.Total = Text("Total");
		game.ContadorExplotados = Text("Explotados");
		game.Total2 = Obj("Total2");
		game.Fin = Obj("Fin");
		game.Star = Obj("Star");
		game.Exit = Obj("Exit");
		game.NuevoJuego = Obj("NuevoJuego", active: false);

		Engine.Run(1.5f);
		Assert.True(game.NuevoJuego.activeSelf);
		Assert.Equal("3", Shown(game.Vida));
		// Spawned toys appear under the name Toy, not the template's name.
		Assert.Equal("Toy", GameObject.FindGameObjectWithTag("Juguete").name);
		Pesca.Contador = 25; // what the end panel counts: nothing in the first commit counts it
		// The first life is lost only after 4.5 seconds of game time.
		Until(() => Shown(game.Vida) == "2", 5);
		Assert.True(Time.time > 4.5f);
		Until(() => game.Fin.activeSelf, 5);
		Assert.Equal("0", Shown(game.Vida));
		Assert.True(game.Total2.activeSelf);
		Assert.Equal("25", Shown(game.ContadorExplotados));
		Assert.False(game.Exit.activeSelf);
		Until(() => game.Exit.activeSelf, 5);
		Assert.True(game.Star.activeSelf);
		// The end pays 2 coins on top of 7.
		Assert.Equal(9, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("0", Shown(game.Total));
		Engine.Run(5); // once over, no more toys fall
		Assert.Equal(0, Count("Juguete"));
	}

	// The pet falls out with a score: the record is kept unless beaten, and the reward (Flappy
	// score / 2 x Level, Descent the same in whole numbers, Jump score x Level) is counted into
	// Coins in steps that land on the total.
	[Theory]
	[InlineData("Flappy", 5, 3, -1, 5, 7)]
	[InlineData("Descenso", 5, 3, 9, 9, 6)]
	[InlineData("Salto", 5, 3, 4, 5, 15)]
	[InlineData("Salto", 400, 5, 500, 500, 2000)]
	[InlineData("Flappy", 2000, 5, -1, 2000, 5000)]
	[InlineData("Descenso", 2000, 5, -1, 2000, 5000)]
	[InlineData("Salto", 1000, 5, -1, 1000, 5000)]
	public void FallingOutKeepsTheRecordUnlessBeatenAndPaysThatGamesReward(string game, int points, int level, int best, int expectRecord, int expectCoins)
	{
		// Rewards worked from the rows: Flappy 5 at Level 3 is 5 / 2 x 3 = 7.5, paid as 7. Descent
		// divides first, 5 / 2 = 2, then x 3 = 6. Salto is 5 x 3 = 15. The large rows reach 5000
		// by the same rules, for example 2000 / 2 x 5.
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("Coins", 100);
		// A best of -1 leaves no record stored, so any score becomes the record. A stored 9
		// survives a 5, while a stored 4 is beaten by one.
		if (best >= 0) PlayerPrefs.SetInt("Record" + game, best);
		// At y = -7 the pet is already out, so a single step ends the game.
		GameObject pet = Obj("Player", 0, -7);
		pet.AddComponent<Rigidbody2D>();
		pet.AddComponent<Animation>();
		if (game == "Flappy")
		{
			new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
			PlayerFlappy p = pet.AddComponent<PlayerFlappy>();
			p.Cartel = cartel;
			p.Botones = botones;
			p.Record = record;
		}
		else if (game == "Descenso")
		{
			PlayerDescenso p = pet.AddComponent<PlayerDescenso>();
			p.Cartel = cartel;
			p.Botones = botones;
			p.Record = record;
			p.Pla = pet;
		}
		else
		{
			PlayerSalto p = pet.AddComponent<PlayerSalto>();
			p.Cartel = cartel;
			p.Botones = botones;
			p.Record = record;
			p.Pla = pet;
			p.Barra = Obj("Barra");
		}
		// The static scores are set directly rather than earned by playing.
		Generador.score = GeneradorIslas.score = points;

		Engine.Step();
		Assert.True(cartel.activeSelf);
		Assert.Equal(expectRecord, PlayerPrefs.GetInt("Record" + game));
		Assert.Equal(expectRecord.ToString(), Shown(record));
		Engine.Run(2);
		// Two seconds in, nothing has been paid yet. The coins arrive in steps, and the 5000 rows
		// need the long wait that follows.
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
		Until(() => botones.activeSelf, 15);
		Assert.Equal(100 + expectCoins, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void GeneradorSpawnsPipesFasterEveryFifteenSeconds()
	{
		Generador generador = Obj("Generador").AddComponent<Generador>();
		generador.rocks = Engine.MakePrefab(Obj("Rocas", tag: "Respawn"));
		generador.Texto = score;
		Engine.Run(14.9f);
		// Just under 15 seconds in, seven copies are tagged Respawn and mas is still 2. Past 15
		// seconds, mas has dropped to 1.94.
		Assert.Equal(7, Count("Respawn"));
		Assert.Equal(2, generador.mas);
		Engine.Run(15.2f);
		Assert.Equal(1.94f, generador.mas, 4);
	}
}
