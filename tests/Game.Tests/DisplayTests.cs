// J25 (HUD and pet display) and J26 (drag and scroll): each display or scroller as its scene holds it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds only the components it needs with Make, fills asset fields with Assets where
/// textures or clips are read back by name, and drives time with Engine.Step and Engine.Run; any
/// static game field a test writes is put back in Dispose.
/// </summary>
public class DisplayTests : EngineTest
{
	// The game's statics these tests set go back to their first values.
	public override void Dispose()
	{
		// Tests share one process and run one at a time, so a static left changed would carry into
		// the next test; any new static a test writes belongs in this list, ahead of base.Dispose
		// resetting the engine.
		Player.Vida = 10;
		Player.maxXp = 5;
		Player.curXp = 0;
		Player.resultado = 0;
		PlayerFlappy.Total = 0;
		PlayerArena.vidauno = PlayerArena.vidados = PlayerArena.vidatotaluno = PlayerArena.vidatotaldos = 0;
		Enemigo.velocidad = EnemigoDungeon.velocidad = 0;
		Tiempo.result = Tiempo.result2 = "";
		TouchDragIslas.Activo = true;
		SombraEnemigo.Activo = false;
		TouchDrag.counter = TouchDrag2.counter = TouchDragIslas.counter = 0;
		base.Dispose();
	}

	static T Make<T>(string name, params Type[] with) where T : Component
	{
		// The components in with are added first and T last, so T joins an object that already
		// holds the GUIText, GUITexture, renderer or AudioSource it is tested with; only T is
		// returned.
		GameObject go = new GameObject(name);
		foreach (Type t in with) go.AddComponent(t);
		return go.AddComponent<T>();
	}

	static string Text(Component c) => c.GetComponent<GUIText>().text;
	static GUITexture Gui(Component c) => c.GetComponent<GUITexture>();
	static Material Mat(Component c) => c.GetComponent<Renderer>().material;
	/// <summary>
	/// Because Assets names each texture after its field, the returned name tells which field's
	/// texture is on show, e.g. Normal1 or Ataque2 for the eyes.
	/// </summary>
	static string Shown(Component c) => Mat(c).mainTexture.name;
	/// <summary>
	/// Phase, screen position in pixels and the movement for the frame; dx and dy stay 0 for a
	/// plain touch.
	/// </summary>
	static Touch Finger(TouchPhase phase, float x, float y, float dx = 0, float dy = 0) =>
		new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy) };

	// Every Texture (or Texture[]) and AudioClip field gets an asset named after the field, as the inspector would.
	static T Assets<T>(T c) where T : Component
	{
		// Only public fields are seen (GetFields with no flags), and the type must match exactly,
		// so fields of other types keep their values. A Texture[] field gets three textures, e.g.
		// a field fuego would become fuego0, fuego1 and fuego2, which is how the spell test reads
		// its frames.
		foreach (var f in typeof(T).GetFields())
			if (f.FieldType == typeof(Texture)) f.SetValue(c, new Texture { name = f.Name });
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
			else if (f.FieldType == typeof(Texture[])) f.SetValue(c, Enumerable.Range(0, 3).Select(i => new Texture { name = f.Name + i }).ToArray());
		return c;
	}

	/// <summary>
	/// AudioSource is added before Sonidos, and every clip is named after its field, so Played
	/// lists names such as Boton in the order they were played.
	/// </summary>
	static Sonidos Sounds() => Assets(Make<Sonidos>("SONIDOS", typeof(AudioSource)));
	static string[] Played(Component c) => c.GetComponent<AudioSource>().played.Select(a => a.name).ToArray();

	static CogerInt Hud(string flag)
	{
		CogerInt c = Make<CogerInt>(flag, typeof(GUIText));
		// Sets the field named by flag to true, so one string names both the object and its
		// display mode; Type.GetField returns null for an unknown name and SetValue then throws a
		// NullReferenceException.
		typeof(CogerInt).GetField(flag).SetValue(c, true);
		return c;
	}

	// J25: the home HUD shows the saved pet, coins and counters.
	[Fact]
	public void HudShowsTheSavedValues()
	{
		PlayerPrefs.SetInt("Level", 3);
		PlayerPrefs.SetString("Nombre", "Pico");
		PlayerPrefs.SetInt("Vida2", 40);
		PlayerPrefs.SetInt("VidaTotal2", 50);
		PlayerPrefs.SetInt("Ataque2", 7);
		PlayerPrefs.SetFloat("Defensa2", 0.75f);
		PlayerPrefs.SetInt("Magia2", 4);
		PlayerPrefs.SetInt("Ataque", 6);
		PlayerPrefs.SetInt("Magia", 2);
		PlayerPrefs.SetInt("Coins", 120);
		PlayerPrefs.SetInt("Diamantes", 2);
		PlayerPrefs.SetInt("Contador", 3);
		PlayerPrefs.SetInt("lvlE", 5);
		PlayerPrefs.SetInt("ID", 99);
		PlayerFlappy.Total = 12;
		Player.Vida = 75;
		// Each flag with its text: Vida joins Vida2 and VidaTotal2 as 40 / 50, the Vida2 flag
		// shows VidaTotal2's 50, Defensa shows 25% from Defensa2 0.75, Enemigos reads Contador 3,
		// Islas reads lvlE 5 and score reads PlayerFlappy.Total 12.
		var expected = new (string, string)[]
		{
			("Nivel", "3"), ("Nombre", "Pico"), ("Vida", "40 / 50"), ("Vida2", "50"), ("Ataque", "7"), ("Defensa", "25%"),
			("Magia", "4"), ("Coins", "120"), ("Diamantes", "2"), ("Enemigos", "Enemies: 3"), ("Islas", "Island #5"),
			("ID", "99"), ("score", "12"),
		};
		// The huds are made in the order of expected, so their texts compare by position.
		CogerInt[] huds = expected.Select(e => Hud(e.Item1)).ToArray();
		MostrarPrefTexto coins = Make<MostrarPrefTexto>("coins", typeof(GUIText));
		coins.Prefs = "Coins";
		coins.Texto = " $";
		VerDatos datos = Make<VerDatos>("datos", typeof(GUIText));
		Vida bar = Make<Vida>("bar");
		bar.zp = Make<Scrollbar>("scroll");

		// One frame is enough for every display here to write its value.
		Engine.Step();

		Assert.Equal(expected.Select(e => e.Item2), huds.Select(Text));
		Assert.Equal("120 $", Text(coins));
		// VerDatos joins Level 3, Nombre Pico, VidaTotal2 50, Ataque 6 and Magia 2 with no
		// separators; it reads the plain Ataque and Magia, not the 2-suffixed 7 and 4.
		Assert.Equal("3Pico5062", Text(datos));
		// Player.Vida 75 is expected as a scrollbar size of 0.75, checked to three decimals.
		Assert.Equal(0.75f, bar.zp.size, 3);
	}

	[Fact]
	public void LevelShowsTwoSecondsAfterItChangesAndNoHealthShowsNothing()
	{
		PlayerPrefs.SetInt("Level", 3);
		// NivelLevel starts equal to Level, so only the change to 4 below is delayed.
		PlayerPrefs.SetInt("NivelLevel", 3);
		CogerInt level = Hud("Nivel"), vida = Hud("Vida"), total = Hud("Vida2");
		Engine.Step(0.1f);
		PlayerPrefs.SetInt("Level", 4);
		// After 0.1 s plus 1.9 s the change is still hidden; after 0.3 s more it shows and
		// NivelLevel is saved as 4.
		Engine.Run(1.9f, 0.1f);
		Assert.Equal("3", Text(level));
		Engine.Run(0.3f, 0.1f);
		Assert.Equal("4", Text(level));
		Assert.Equal(4, PlayerPrefs.GetInt("NivelLevel"));
		// Neither Vida2 nor VidaTotal2 is saved in this test, and both life displays are expected
		// to stay empty.
		Assert.Equal("", Text(vida));
		Assert.Equal("", Text(total));
	}

	[Theory]
	[InlineData(1, "30 / 100", "")]
	[InlineData(2, "", "30 / 100")]
	public void ArenaLifeShowsEachSideByStatus(int status, string own, string enemy)
	{
		// Status picks the label: 1 fills the own label and 2 the enemy label, and in both rows
		// the text is vidauno / vidatotaluno; the second side's 0 and 80 appear in neither.
		PlayerPrefs.SetInt("Status", status);
		PlayerArena.vidauno = 30;
		PlayerArena.vidatotaluno = 100;
		PlayerArena.vidados = 0;
		PlayerArena.vidatotaldos = 80;
		CogerInt mine = Hud("VidaArena"), theirs = Hud("VidaArenaEnemigo");
		Engine.Step();
		Assert.Equal(own, Text(mine));
		Assert.Equal(enemy, Text(theirs));
	}

	[Theory]
	[InlineData(-1)]
	[InlineData(0)]
	[InlineData(2)]
	public void ElementsShowOrHideBySavedValue(int value)
	{
		PlayerPrefs.SetInt("Pociones", value);
		// From the asserts: -1 hides the text and shows the mark; 0 shows both; 2 shows the text
		// and the battle buttons and hides the mark. Entrar is saved only for the positive value.
		if (value > 0) PlayerPrefs.SetInt("Entrar", 0);
		MostrarPrefTexto text = Make<MostrarPrefTexto>("t", typeof(GUIText));
		MostrarPrefTexture mark = Make<MostrarPrefTexture>("m", typeof(GUITexture));
		text.Prefs = mark.Prefs = "Pociones";
		BotonesBatalla buttons = Make<BotonesBatalla>("b", typeof(GUITexture));
		Engine.Step();
		Assert.Equal(value >= 0, text.GetComponent<GUIText>().enabled);
		Assert.Equal(value <= 0, Gui(mark).enabled);
		Assert.Equal(value > 0, Gui(buttons).enabled);
	}

	[Fact]
	public void CountdownShowsTheTimerAndGoesOnceThePetHatched()
	{
		Tiempo.result = "04:59";
		Tiempo.result2 = "00:30";
		CuentaAtras egg = Make<CuentaAtras>("egg", typeof(GUIText));
		CuentaAtras sleep = Make<CuentaAtras>("sleep", typeof(GUIText));
		// The egg keeps its field defaults and shows Tiempo.result; sleep switches to
		// Tiempo.result2.
		sleep.Result1 = false;
		sleep.Result2 = true;
		Engine.Step();
		Assert.Equal("04:59", Text(egg));
		Assert.Equal("00:30", Text(sleep));
		PlayerPrefs.SetInt("Level", 1);
		Engine.Step();
		// Unity's == on a destroyed object compares equal to null, so this checks that the egg
		// countdown was destroyed once Level was saved while the sleep one stayed.
		Assert.True(egg == null);
		Assert.False(sleep == null);
	}

	static Ojos Eyes()
	{
		// Textures named after the Ojos fields let Shown report the frame by field name; Sangre
		// starts active, so an expected false means the eyes switched it off.
		Ojos o = Assets(Make<Ojos>("Ojos", typeof(MeshRenderer)));
		o.Sangre = new GameObject("Sangre");
		return o;
	}

	[Theory]
	[InlineData(1f, null, "Normal1", false)]
	[InlineData(0.1f, null, "Herido1", true)]
	[InlineData(1f, "Sucio", "Defensa1", false)]
	[InlineData(1f, "Dormido", "Tocado1", false)]
	public void EyesShowThePetsState(float health, string key, string eyes, bool blood)
	{
		// Player.resultado 0.1 gives Herido1 and shows the blood; a saved Sucio key gives Defensa1
		// and Dormido gives Tocado1, each at full health.
		Player.resultado = health;
		if (key != null) PlayerPrefs.SetInt(key, 0);
		Ojos o = Eyes();
		Engine.Step(0.1f);
		Assert.Equal(eyes, Shown(o));
		Assert.Equal(blood, o.Sangre.activeSelf);
	}

	[Fact]
	public void EyesLookAroundBlinkAndPlayAnAttack()
	{
		Player.resultado = 1;
		Ojos o = Eyes();
		var seen = new System.Collections.Generic.List<string>();
		// 52 frames of 0.1 s cover the look-around from Normal1 to Normal4 and one blink that
		// opens back to Normal1.
		for (int i = 0; i < 52; i++)
		{
			Engine.Step(0.1f);
			// A name is added only when it differs from the last one kept, so seen is the order of
			// changes, not one entry per frame.
			if (seen.Count == 0 || seen[seen.Count - 1] != Shown(o)) seen.Add(Shown(o));
		}
		Assert.Equal(new[] { "Normal1", "Normal2", "Normal3", "Normal4", "Parpadeo1", "Parpadeo2", "Parpadeo3", "Parpadeo2", "Parpadeo1", "Normal1" }, seen);
		// SendMessage calls the Ataque method on the eyes; Ataque1 is on show 0.3 s later and
		// Ataque2 0.3 s after that.
		o.SendMessage("Ataque");
		Engine.Run(0.3f, 0.1f);
		Assert.Equal("Ataque1", Shown(o));
		Engine.Run(0.3f, 0.1f);
		Assert.Equal("Ataque2", Shown(o));
	}

	[Theory]
	[InlineData("GameOver", true, false)]
	[InlineData("NG", false, true)]
	[InlineData(null, true, false)]
	public void MenuShowsTheEggOrThePet(string key, bool egg, bool pet)
	{
		Player.resultado = 1;
		// GameOver alone shows the egg, NG alone shows the pet, and with neither key the egg is
		// shown.
		if (key != null) PlayerPrefs.SetInt(key, 0);
		Ojos o = Eyes();
		o.Menu = true;
		o.Huevo = new GameObject("Huevo");
		o.Pla = new GameObject("Pla");
		Engine.Step();
		Assert.Equal(egg, o.Huevo.activeSelf);
		Assert.Equal(pet, o.Pla.activeSelf);
	}

	[Fact]
	public void SignTakesATapAfterASecondAndAHalfAndSwapsTheSigns()
	{
		PlayerPrefs.SetInt("Explicacion", 1);
		Sonidos sounds = Sounds();
		Carteles sign = Make<Carteles>("sign", typeof(GUITexture));
		sign.transform.position = new Vector3(0.5f, 0.5f, 0);
		sign.transform.localScale = new Vector3(0.2f, 0.2f, 1);
		sign.Act = new GameObject("next");
		sign.Act.SetActive(false);
		sign.DesAct = new GameObject("old");
		sign.Activar = sign.DesActivar = sign.Final = true;
		Engine.Step(0.5f);
		// Within the first half second the sign rewrites Explicacion from 1 to 0; the key is
		// deleted only when the sign is closed.
		Assert.Equal(0, PlayerPrefs.GetInt("Explicacion"));
		// (400, 240) is taken as on the sign and (10, 10) as off it. This tap at 0.5 s is ignored;
		// the one at 1.8 s, after 1.6 s of steps and a missed tap, closes it.
		Engine.Touch(Finger(TouchPhase.Began, 400, 240));
		Engine.Step(0.5f);
		Assert.True(sign.gameObject.activeSelf);
		Engine.Step(0.6f);
		Engine.Touch(Finger(TouchPhase.Began, 10, 10));
		Engine.Step(0.1f);
		Assert.True(sign.gameObject.activeSelf);
		Engine.Touch(Finger(TouchPhase.Began, 400, 240));
		Engine.Step(0.1f);
		Assert.False(sign.gameObject.activeSelf);
		// Closing turns Act on and DesAct off, removes Explicacion and plays only the Boton clip.
		Assert.True(sign.Act.activeSelf);
		Assert.False(sign.DesAct.activeSelf);
		Assert.False(PlayerPrefs.HasKey("Explicacion"));
		Assert.Equal(new[] { "Boton" }, Played(sounds));
	}

	// The tint each hour must give (r, g, b): dawn 7-8, day 9-19, dusk 20, night 21-6; an island is twice as bright.
	static float[] Tint(int hour, bool regen, float scale) =>
		(regen ? new[] { 0.25f, 0.25f, 0.25f }
		: hour > 6 && hour <= 8 ? new[] { 0.35f, 0.25f, 0.12f }
		: hour > 8 && hour <= 19 ? new[] { 0.5f, 0.5f, 0.5f }
		: hour == 20 ? new[] { 0.35f, 0.25f, 0.25f }
		: new[] { 0.25f, 0.25f, 0.25f }).Select(v => v * scale).ToArray();

	static void Tinted(float[] want, Color c)
	{
		// Only r, g and b are compared, each within 0.02; alpha is checked apart where it matters.
		Assert.Equal(want, new[] { c.r, c.g, c.b }, (a, b) => Math.Abs(a - b) < 0.02f);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void BackgroundsAreTintedByTheHourOrDarkWhileSleeping(bool regen)
	{
		if (regen) PlayerPrefs.SetInt("Regen", 0);
		FondoCambioGuiTexture gui = Make<FondoCambioGuiTexture>("fondo", typeof(GUITexture));
		FondoCambioGuiTexture isla = Make<FondoCambioGuiTexture>("isla", typeof(MeshRenderer));
		isla.isla = true;
		IslasColor map = Make<IslasColor>("mapa", typeof(GUITexture));
		Engine.Step();
		// Each expectation is built from the component's own hora, so the test holds at any hour
		// the clock gives; the island is compared at double strength on its material, the others
		// on their GUITexture.
		Tinted(Tint(gui.hora, regen, 1), Gui(gui).color);
		Tinted(Tint(isla.hora, regen, 2), Mat(isla).color);
		Tinted(Tint(map.hora, regen, 1), Gui(map).color);
		// The map also keeps its alpha at 0.5.
		Assert.Equal(0.5f, Gui(map).color.a);
	}

	[Fact]
	public void FadesLowerTheAlphaOverTime()
	{
		DesvanecerGui gui = Make<DesvanecerGui>("gui", typeof(GUITexture));
		gui.inicial = 1;
		gui.numero = 2;
		Desvanecer1 flash = Make<Desvanecer1>("flash", typeof(GUITexture));
		flash.tiempo = 0.1f;
		Desvanecer dark = Make<Desvanecer>("Oscuridad", typeof(GUITexture));
		dark.Textura = dark.S = false;
		dark.GuiTextura = true;
		dark.numero = 2;
		Desvanecer wall = Make<Desvanecer>("wall", typeof(MeshRenderer));
		wall.time = 1;
		wall.numero = 4;
		// Timeline: 0.5 s, Tempo sent to dark, 1 s, then 2 s and 4 s. Between 1 s and 2 s the gui
		// fades 0.75 to 0.25 and dark 0.6 to 0.1, 0.5 per second each, while the wall falls 0.875
		// to 0.625, 0.25 per second.
		Engine.Step(0.5f);
		dark.SendMessage("Tempo");
		// The flash, with tiempo 0.1, is at 0.4 after half a second and is destroyed by 4 s.
		Assert.Equal(0.4f, Gui(flash).color.a, 3);
		Engine.Step(0.5f);
		Assert.Equal(0.75f, Gui(gui).color.a, 3);
		Assert.Equal(0.6f, Gui(dark).color.a, 3);
		Assert.Equal(0.875f, Mat(wall).color.a, 3);
		Engine.Run(1, 0.5f);
		Assert.Equal(0.25f, Gui(gui).color.a, 3);
		Assert.Equal(0.1f, Gui(dark).color.a, 3);
		Assert.Equal(0.625f, Mat(wall).color.a, 3);
		Engine.Run(2, 0.5f);
		Assert.True(flash == null);
	}

	[Theory]
	[InlineData("Fuego")]
	[InlineData("Tierra")]
	public void SpellEffectShowsItsFramesThenHides(string spell)
	{
		Sonidos sounds = Sounds();
		EfectoGui fx = Assets(Make<EfectoGui>("Efectos", typeof(GUITexture)));
		fx.time = 0.2f;
		// Hidden first, so enabled below shows that the spell message itself turned the effect on.
		Gui(fx).enabled = false;
		fx.SendMessage(spell);
		string frames = spell.ToLower();
		// Each of the three frames, named as the spell in lower case plus 0 to 2, is checked and
		// then held 0.2 s; 0.3 s after the last the effect is hidden.
		for (int i = 0; i < 3; i++)
		{
			Assert.True(Gui(fx).enabled);
			Assert.Equal(frames + i, Gui(fx).texture.name);
			Engine.Run(0.2f, 0.1f);
		}
		Engine.Run(0.3f, 0.1f);
		Assert.False(Gui(fx).enabled);
		// Both spells play the same Defensa clip, once.
		Assert.Equal(new[] { "Defensa" }, Played(sounds));
	}

	[Fact]
	public void ShadowsShieldAndCameraFollowTheirTargets()
	{
		GameObject pet = new GameObject("pet"), enemy = new GameObject("enemy"), face = new GameObject("face");
		pet.transform.position = new Vector3(2, 5, 0);
		face.transform.localScale = new Vector3(-1, 1, 1);
		Sombra shadow = Make<Sombra>("shadow");
		shadow.Obj = pet;
		shadow.Obj2 = face;
		shadow.Player = true;
		// Starts turned 30 degrees, so the later check that rotation.z, a quaternion component, is
		// 0 shows the rotation was cleared.
		shadow.transform.rotation = Quaternion.Euler(0, 0, 30);
		Escudo shield = Make<Escudo>("shield");
		shield.Obj = pet;
		shield.x = 0.5f;
		shield.y = 1;
		shield.z = 3;
		CamaraSeguir cam = Make<CamaraSeguir>("cam");
		cam.Target = pet;
		cam.Horizontal = true;
		SombraEnemigo enemyShadow = Make<SombraEnemigo>("enemyShadow");
		enemyShadow.yy = -1;
		MoverPorEvolucion view = Make<MoverPorEvolucion>("view", typeof(Camera));
		view.Camara = true;
		view.Normal = 1;
		view.Evox = 2;
		// With the pet at (2, 5, 0) and face mirrored, the shadow takes the pet's x with y and z
		// of 2.1 and x scale 1.3, the shield lands at (1, 1, 3), the horizontal camera takes only
		// x, the enemy shadow sits at x 100 with no tagged enemy yet, and the view is at x 1 with
		// size 5.
		Engine.Step(0.5f);
		Assert.Equal(new Vector3(2, 2.1f, 2.1f), shadow.transform.position);
		Assert.Equal(1.3f, shadow.transform.localScale.x, 3);
		Assert.Equal(0, shadow.transform.rotation.z);
		Assert.Equal(new Vector3(1, 1, 3), shield.transform.position);
		Assert.Equal(new Vector3(2, 0, 0), cam.transform.position);
		Assert.Equal(100, enemyShadow.transform.position.x);
		Assert.Equal(new Vector3(1, 0, 0), view.transform.position);
		Assert.Equal(5, view.GetComponent<Camera>().orthographicSize);

		// The enemy is tagged only now, so the frame above ran with no target.
		enemy.tag = "Enemigo";
		enemy.transform.position = new Vector3(1.5f, 0, 0);
		PlayerPrefs.SetInt("Evolucion", 0);
		// After 2 s the enemy shadow sits under the enemy at (1.5, -1, 2.1) with scale (2.2, 0.4,
		// 1), and the saved Evolucion key moves the view to x 2 and size 4.
		Engine.Run(2, 0.5f);
		Assert.Equal(new Vector3(1.5f, -1, 2.1f), enemyShadow.transform.position);
		Assert.Equal(new Vector3(2.2f, 0.4f, 1), enemyShadow.transform.localScale);
		Assert.Equal(2, view.transform.position.x);
		Assert.Equal(4, view.GetComponent<Camera>().orthographicSize);

		SombraEnemigo.Activo = true;
		PlayerPrefs.SetInt("GameOver", 0);
		// Activo plus GameOver flattens the enemy shadow to scale (0, 0, 1), parks it at x 100
		// again and destroys the view.
		Engine.Step(0.5f);
		Assert.Equal(new Vector3(0, 0, 1), enemyShadow.transform.localScale);
		Assert.Equal(100, enemyShadow.transform.position.x);
		Assert.True(view == null);
	}

	[Theory]
	[InlineData(null)]
	[InlineData("Regen")]
	public void PetWalksAndFacesItsWayOnlyOnceHatchedAndAwake(string key)
	{
		// With NG saved and Batalla 1, Batalla must be deleted within 4 s; with Regen also saved
		// the pet is expected to move no more than 0.3 from its start.
		PlayerPrefs.SetInt("NG", 0);
		PlayerPrefs.SetInt("Batalla", 1);
		if (key != null) PlayerPrefs.SetInt(key, 0);
		SizePlayer walk = Make<SizePlayer>("PLAYER");
		walk.transform.position = new Vector3(0.5f, 0, 0);
		walk.Pla = new GameObject("Pla");
		walk.Pla.transform.localScale = new Vector3(0.8f, 0.8f, 1);
		Engine.Run(4, 0.1f);
		Assert.False(PlayerPrefs.HasKey("Batalla"));
		float moved = walk.transform.position.x - 0.5f;
		Assert.Equal(key == null, Math.Abs(moved) > 0.3f);
		// The sign of Pla's x scale follows the way the pet moved while the size 0.8 is kept; no
		// movement counts as 0.8.
		Assert.Equal(moved < 0 ? -0.8f : 0.8f, walk.Pla.transform.localScale.x);
		Assert.InRange(walk.transform.position.x, -2.1f, 2.1f);
	}

	[Theory]
	[InlineData(false, 0.25f, "f2")]
	[InlineData(true, 0.25f, "f0")]
	public void EnemyTexturesRunAtTheEnemysSpeed(bool dungeon, float time, string frame)
	{
		// The two speeds differ, 1 and 2; after 0.26 s in 0.05 s steps the normal skin is expected
		// to show f2 and the dungeon skin f0.
		Enemigo.velocidad = 1;
		EnemigoDungeon.velocidad = 2;
		if (dungeon) PlayerPrefs.SetInt("Dungeon", 0);
		Texturas skin = Make<Texturas>("enemy", typeof(MeshRenderer));
		skin.frames = Enumerable.Range(0, 5).Select(i => new Texture { name = "f" + i }).ToArray();
		skin.clase = "2F";
		Texturas boss = Make<Texturas>("boss", typeof(MeshRenderer));
		boss.frames = skin.frames;
		boss.Boss = true;
		Engine.Run(time + 0.01f, 0.05f);
		Assert.Equal(frame, Shown(skin));
		// Only membership in the four listed values is checked, not a single value.
		Assert.Contains(PlayerPrefs.GetString("ClaseEnemigo"), new[] { "1F", "1H", "1R", "1T" });
	}

	[Fact]
	public void SoundsPlayTheirClipsAcrossScenesAndTimedObjectsGo()
	{
		Sonidos sounds = Sounds();
		AutoDestruccion temp = Make<AutoDestruccion>("temp");
		temp.Tiempo = 1;
		GameObject other = new GameObject("other");
		// Each message is the clip name with a lower-case first letter; the expected list rebuilds
		// it, e.g. explosion to Explosion, in sending order.
		string[] names = { "boton", "pocion", "objeto", "defensa", "golpe", "fallo", "magia", "cofre", "moneda", "ganar", "perder", "enemigo", "explosion" };
		foreach (string n in names) sounds.SendMessage(n);
		Assert.Equal(names.Select(n => char.ToUpper(n[0]) + n.Substring(1)), Played(sounds));
		// With Tiempo 1 the object is still there at 0.9 s and gone by 1.1 s.
		Engine.Run(0.9f, 0.1f);
		Assert.False(temp == null);
		Engine.Step(0.2f);
		Assert.True(temp == null);
		// Loading Casa destroys the plain object but not the sound object.
		Application.LoadLevel("Casa");
		Engine.Step();
		Assert.True(other == null);
		Assert.False(sounds == null);
	}

	[Fact]
	public void BarsMeasureHealthAndExperience()
	{
		PlayerPrefs.SetInt("Vida2", 30);
		PlayerPrefs.SetInt("VidaTotal2", 60);
		Player.maxXp = 10;
		Player.curXp = 5;
		BarraVida life = Make<BarraVida>("vida", typeof(GUITexture));
		life.P = life.vida = true;
		BarraExp exp = Make<BarraExp>("exp", typeof(GUITexture));
		exp.Editar = exp.Experiencia = true;
		BarraVida enemy = Make<BarraVida>("enemigo", typeof(GUITexture));
		enemy.vida = true;
		// Both bars stand at half, life 30 of 60 and experience 5 of 10, with escala_x 0.5, and
		// both expect a width of 200; posicion_x 0.25 gives the life bar its x of 200.
		life.escala_x = exp.escala_x = enemy.escala_x = 0.5f;
		life.posicion_x = 0.25f;
		Enemigo.VidaE = 0;
		Engine.Step();
		Assert.Equal(new Rect(200, 0, 200, 0), Gui(life).pixelInset);
		Assert.Equal(200, Gui(exp).pixelInset.width);
		// With Enemigo.VidaE at 0 the enemy bar is hidden.
		Assert.False(Gui(enemy).enabled);
		PlayerPrefs.SetInt("Evolucion", 0);
		Engine.Step();
		// Once Evolucion is saved the life bar's x position is 100.
		Assert.Equal(100, life.transform.position.x);
	}

	// J26: a mouse drag moves the object as far as the mouse went in the world, inside its border.
	[Fact]
	public void DragMovesTheObjectInsideItsBorder()
	{
		// The MainCamera tag makes this the camera Camera.main finds, at z -10 for the
		// screen-to-world check below.
		GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
		Drag block = Make<Drag>("block", typeof(BoxCollider));
		block.border = new Drag.Border { minX = -3, maxX = 3, minY = -2, maxY = 2 };
		// Pressing at (400, 240) grabs the block; after the move to (480, 288) it is expected
		// right under the mouse in world x and y.
		Engine.Mouse(new Vector3(400, 240, 0), true);
		Engine.Step();
		Engine.Mouse(new Vector3(480, 288, 0), true);
		Engine.Step();
		Vector3 under = cam.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(480, 288, 0)); // still under the mouse
		Assert.Equal(under.x, block.transform.position.x, 4);
		Assert.Equal(under.y, block.transform.position.y, 4);
		// A move to x 2000 would leave the border, so x is clamped to maxX 3.
		Engine.Mouse(new Vector3(2000, 288, 0), true);
		Engine.Step();
		Assert.Equal(3, block.transform.position.x, 4);
		Engine.Mouse(new Vector3(2000, 288, 0), false);
		Engine.Step();
		// After the release, a press at (10, 10) is expected not to grab the block, so moving on
		// leaves it at 3.
		Engine.Mouse(new Vector3(10, 10, 0), true);
		Engine.Step();
		Engine.Mouse(new Vector3(400, 10, 0), true);
		Engine.Step();
		Assert.Equal(3, block.transform.position.x, 4);
	}

	[Theory]
	[InlineData(false, 100, 2f)]
	[InlineData(false, -100, -2f)]
	[InlineData(false, 1, 2f)]
	[InlineData(true, 100, 2f)]
	[InlineData(true, -100, -2f)]
	public void FingerScrollsAListInsideItsLimits(bool vertical, float delta, float limit)
	{
		// Both counters are statics and are zeroed before each row.
		TouchDrag.counter = TouchDrag2.counter = 0;
		Component list = vertical ? Make<TouchDrag2>("list") : Make<TouchDrag>("list");
		Func<float> along = () => vertical ? list.transform.position.y : list.transform.position.x;
		if (vertical) { var v = (TouchDrag2)list; v.menor = -2; v.mayor = 2; v.x = 0.5f; }
		else { var h = (TouchDrag)list; h.menor = -2; h.mayor = 2; h.y = 0.5f; h.posicion = 1; }
		list.transform.position = new Vector3(3, 3, 0);
		// After 0.6 s, before any touch, the list sits at 1 on its axis when horizontal (posicion
		// 1) and at 0.007 when vertical.
		Engine.Run(0.6f, 0.1f);
		Assert.Equal(vertical ? 0.007f : 1, along());
		Engine.Run(0.2f, 0.1f);
		float start = along();
		// One frame's delta must move the list the way of its sign; then 150 frames of the same
		// delta drive it to menor -2 or mayor 2, even with a delta of 1.
		Engine.Touch(Finger(TouchPhase.Moved, 400, 240, vertical ? 0 : delta, vertical ? delta : 0));
		Engine.Step(0.1f);
		Assert.Equal(Math.Sign(delta), Math.Sign(along() - start));
		for (int i = 0; i < 150; i++)
		{
			Engine.Touch(Finger(TouchPhase.Moved, 400, 240, vertical ? 0 : delta, vertical ? delta : 0));
			Engine.Step(0.1f);
		}
		Engine.Step(0.1f);
		Assert.Equal(limit, along());
		Assert.Equal(0.5f, vertical ? list.transform.position.x : list.transform.position.y); // pinned
		// z is expected at 20 although the list started at 0.
		Assert.Equal(20, list.transform.position.z);
	}

	static TouchDragIslas Map()
	{
		// Activo and counter are statics and are set here because other tests change them.
		TouchDragIslas.Activo = true;
		TouchDragIslas.counter = 0;
		TouchDragIslas map = Make<TouchDragIslas>("mapa", typeof(GUITexture));
		// A GUITexture at viewport (0.5, 0.25) scaled (1, 0.5), scrolling between menor -10 and
		// mayor 0.
		map.transform.position = new Vector3(0.5f, 0.25f, 0);
		map.transform.localScale = new Vector3(1, 0.5f, 1);
		map.menor = -10;
		map.mayor = 0;
		map.y = 0.25f;
		return map;
	}

	[Fact]
	public void MapScrollsOnlyForADragThatBeganOnIt()
	{
		TouchDragIslas map = Map();
		Engine.Run(0.8f, 0.1f);
		// A drag whose Began is at (200, 400) must leave x at 0; one begun at (200, 100) is
		// followed, and 30 moves of -200 take it to menor -10 with y 0.25 and z 20.
		Engine.Touch(Finger(TouchPhase.Began, 200, 400));
		Engine.Step(0.1f);
		Engine.Touch(Finger(TouchPhase.Moved, 200, 400, -200));
		Engine.Step(0.1f);
		Assert.Equal(0, map.transform.position.x);
		Engine.Touch(Finger(TouchPhase.Began, 200, 100));
		Engine.Step(0.1f);
		for (int i = 0; i < 30; i++)
		{
			Engine.Touch(Finger(TouchPhase.Moved, 200, 100, -200));
			Engine.Step(0.1f);
		}
		Engine.Step(0.1f);
		Assert.Equal(new Vector3(-10, 0.25f, 20), map.transform.position);
	}

	[Theory]
	[InlineData("Combate", "PosicionIsla")]
	[InlineData("Combate2", "PosicionIslaDungeon")]
	public void MapComesBackWhereTheFightLeftIt(string fight, string saved)
	{
		// Combate pairs with PosicionIsla and Combate2 with PosicionIslaDungeon; after 1 s the map
		// is back at the saved -3.5, and a drag of +200 then leaves it there.
		PlayerPrefs.SetInt(fight, 1);
		PlayerPrefs.SetFloat(saved, -3.5f);
		TouchDragIslas map = Map();
		Engine.Run(1, 0.1f);
		Assert.Equal(-3.5f, map.transform.position.x);
		Engine.Touch(Finger(TouchPhase.Began, 200, 100));
		Engine.Step(0.1f);
		Engine.Touch(Finger(TouchPhase.Moved, 200, 100, 200));
		Engine.Step(0.1f);
		Assert.Equal(-3.5f, map.transform.position.x);
	}
}
