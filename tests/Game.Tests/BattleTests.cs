// J12 (island battle), and the "Batalla" scene that J11-J13 share: the objects the scripts look up by
// name or tag, the pet, the map ("Mover") with its islands, the enemy, boss and chest prefabs.
using System.Linq;
using UnityEngine;
using Xunit;

public abstract class BattleTest : EngineTest
{
	/// <summary>
	/// One shared clip object is given to the Sonidos component, so tests can count how often
	/// exactly this clip was played by comparing references.
	/// </summary>
	protected static readonly AudioClip Boton = new AudioClip();
	protected GameObject mover, enemigo, jefe;
	/// <summary>
	/// Filled by Scene before Enemy runs, because Enemy reads each chest's name and Rigidbody from
	/// it.
	/// </summary>
	GameObject[] cofres;

	/// <summary>
	/// xUnit creates a new instance for each test, so this constructor resets the game's static
	/// fields before every test.
	/// </summary>
	protected BattleTest()
	{
		TouchDragIslas.Activo = true; // the game's statics as a fresh launch has them
		TouchDragIslas.counter = 0;
		EntrarDungeon.Activar = false;
	}

	// A scene object that can be shown, tinted, animated and tapped (at viewport x, y).
	protected static GameObject Obj(string name, float x = 0, float y = 0, float scale = 0.1f)
	{
		// Each object gets every component the game scripts might query, so a lookup never finds a
		// component missing, whatever role the object plays.
		GameObject go = new GameObject(name);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<Animation>();
		go.AddComponent<GUITexture>();
		go.AddComponent<GUIText>();
		go.AddComponent<ParticleSystem>();
		go.transform.position = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(scale, scale, 1);
		return go;
	}

	// Gives every GameObject / GUIText field the inspector left empty an object of its own.
	protected static T Fill<T>(T c) where T : Component
	{
		// Only the public fields of the static type T are visited. Fields already set are left
		// alone, so values assigned before the call survive. Each empty field gets a new object
		// named after the field.
		foreach (var f in typeof(T).GetFields())
			if (f.GetValue(c) == null && f.FieldType == typeof(GameObject)) f.SetValue(c, Obj(f.Name));
			else if (f.GetValue(c) == null && f.FieldType == typeof(GUIText)) f.SetValue(c, Obj(f.Name).GetComponent<GUIText>());
		return c;
	}

	/// <summary>
	/// Counts this clip among the clips the named object's AudioSource played; it throws if no
	/// object has that name.
	/// </summary>
	protected static int Played(string name, AudioClip clip)
	{
		return GameObject.Find(name).GetComponent<AudioSource>().played.Count(c => c == clip);
	}

	protected static bool Anim(string name, string clip)
	{
		return GameObject.Find(name).GetComponent<Animation>().played.Contains(clip);
	}

	// The pet as the game saved it (Player.Start reads it back when "Nuevo" is set).
	protected static void Pet(int level, int vida2, int vidaTotal, int ataque, int curXp = 0, int maxXp = 100)
	{
		// Vida and VidaTotal get the same value, while Vida2 takes the current health. Magia
		// copies Ataque, and Coins always starts at 100.
		foreach (var (k, v) in new[] { ("Nuevo", 0), ("Level", level), ("Vida", vidaTotal), ("VidaTotal", vidaTotal), ("Vida2", vida2),
			("VidaTotal2", vidaTotal), ("Ataque", ataque), ("Magia", ataque), ("curXP", curXp), ("maxXP", maxXp), ("Coins", 100) })
			PlayerPrefs.SetInt(k, v);
		PlayerPrefs.SetFloat("Defensa", 0.75f);
	}

	// The saved enemy of a fight left open ("Muerto" unset), or none: a new enemy is rolled.
	protected static void Foe(int vida, int ataque, int tipo = 1, int total = 0)
	{
		PlayerPrefs.SetInt("VidaE", vida);
		// A total of zero or less means full health. For example, Foe(5000, 1, total: 10000) saves
		// an enemy at half health.
		PlayerPrefs.SetInt("VidaETotal", total > 0 ? total : vida);
		PlayerPrefs.SetInt("AtaqueE", ataque);
		PlayerPrefs.SetInt("TipoEnemigo", tipo);
	}

	/// <summary>
	/// The order matters: the chests must exist before Enemy reads them, and the enemy and boss
	/// must exist before Island wires their Rigidbodies into its buttons.
	/// </summary>
	protected void Scene(System.Type enemyClass = null)
	{
		GameObject sonidos = Obj("SONIDOS");
		sonidos.AddComponent<AudioSource>();
		Sonidos s = sonidos.AddComponent<Sonidos>();
		s.Boton = Boton;
		Fill(Obj("Ojos").AddComponent<Ojos>());
		foreach (string n in new[] { "ESCUDO", "CURACION", "FALLO", "RAGE", "ACIERTO", "Default", "1F", "EFECTOS",
			"BOTONES", "MONEDA", "Monedas", "Final", "Sucio", "Veneno", "Oscuridad" })
			Obj(n);
		GameObject player = Obj("Player");
		player.tag = "Player";
		Fill(player.AddComponent<Player>());
		Indicador ind = Obj("Indicador").AddComponent<Indicador>();
		(ind.Model, ind.Pla) = (Obj("Marca"), player);
		// Two bars are built. The pet's bar has P set to true, and both use escala_x 0.5, which
		// the tests use when they compute the expected bar widths.
		foreach (bool pet in new[] { true, false })
		{
			BarraVida bar = Obj(pet ? "BarraVidaPlayer" : "BarraVidaEnemigo").AddComponent<BarraVida>();
			(bar.P, bar.vida, bar.escala_x) = (pet, true, 0.5f);
		}
		BarraExp exp = Obj("BarraExp").AddComponent<BarraExp>();
		(exp.Editar, exp.Experiencia, exp.escala_x) = (true, true, 0.5f);
		mover = Obj("Mover", scale: 20);
		TouchDragIslas drag = mover.AddComponent<TouchDragIslas>();
		drag.posicion = drag.mayor = -1;
		drag.menor = -5;

		// One texture prefab is shared by both enemy prefabs.
		GameObject model = Engine.MakePrefab(Obj("Modelo"));
		Texturas t = model.AddComponent<Texturas>();
		t.clase = "1F";
		t.frames = new[] { new Texture() };
		cofres = new[] { "CofreBronce", "CofrePlata", "CofreOro", "CofrePlatino" }.Select(Chest).ToArray();
		enemigo = Enemy("Enemigo", model, enemyClass);
		jefe = Enemy("Jefe", model, enemyClass);
	}

	/// <summary>
	/// enemyClass defaults to Enemigo. A class without a "box" field, or without a field named
	/// after each chest, makes GetField return null, and the SetValue call then throws.
	/// </summary>
	GameObject Enemy(string name, GameObject model, System.Type enemyClass)
	{
		GameObject e = Engine.MakePrefab(Obj(name, scale: 1));
		e.tag = "Enemigo";
		e.AddComponent<Rigidbody>().useGravity = false;
		Component c = e.AddComponent(enemyClass ?? typeof(Enemigo));
		// The field receives the same model prefab, repeated.
		c.GetType().GetField("box").SetValue(c, Enumerable.Repeat(model, 52).ToArray());
		// Each chest's Rigidbody goes into the enemy field that has the chest's name, such as
		// CofreOro.
		foreach (GameObject chest in cofres) c.GetType().GetField(chest.name).SetValue(c, chest.GetComponent<Rigidbody>());
		e.AddComponent<Batalla>();
		return e;
	}

	// A chest that pays coins or one potion ("PN") per prize.
	GameObject Chest(string name)
	{
		GameObject chest = Engine.MakePrefab(Obj(name));
		chest.AddComponent<Rigidbody>().isKinematic = true;
		Cofre cofre = chest.AddComponent<Cofre>();
		cofre.sombra = Obj("Sombra");
		// The coin prize and the potion prize are separate prefabs, so one chest can pay in either
		// form.
		GameObject coins = Engine.MakePrefab(Obj("Premio"));
		SumarObjetos paid = coins.AddComponent<SumarObjetos>();
		paid.Dinero = true;
		paid.Texto = Obj("TextoMonedas");
		GameObject potion = Engine.MakePrefab(Obj("Premio"));
		potion.AddComponent<SumarObjetos>().Objeto = "PN";
		cofre.premio = new[] { coins, potion };
		return chest;
	}

	// Island n of the map: its Entrar (or, on a boss island, Peligro) button holds Entrar2, its
	// warning sign OK / Cancel (Peligro).
	protected IslasScript Island(int n)
	{
		// The island is parented to the map object, so it moves when the map is dragged.
		GameObject go = Obj("Isla (" + n + ")", scale: 1);
		go.transform.parent = mover.transform;
		IslasScript isla = go.AddComponent<IslasScript>();
		isla.origen = 0.5f;
		isla.multi = 1;
		isla.Islas = isla.Mover = mover;
		isla.Cartel = Obj("Cartel", scale: 1);
		// Entrar and Peligro are two separate, inactive buttons. Both are built the same way with
		// Entrar2 and sit at viewport (0.5, 0.2), which is where the tests tap.
		isla.Entrar = Enter(isla.Cartel);
		isla.Peligro = Enter(isla.Cartel);
		foreach (bool ok in new[] { true, false })
		{
			// OK sits at x 0.3 and Cancel at x 0.7. As children of the sign, they are hidden
			// together with it.
			GameObject b = Obj(ok ? "OK" : "Cancel", ok ? 0.3f : 0.7f, 0.5f);
			b.transform.parent = isla.Cartel.transform;
			Peligro p = b.AddComponent<Peligro>();
			(p.ok, p.cancel, p.Enemigo, p.Jefe, p.Cartel) = (ok, !ok, enemigo.GetComponent<Rigidbody>(), jefe.GetComponent<Rigidbody>(), isla.Cartel);
		}
		isla.Cartel.SetActive(false);
		// Fill runs last, so the buttons and sign assigned above are kept and only the island's
		// remaining empty fields get objects.
		return Fill(isla);
	}

	GameObject Enter(GameObject cartel)
	{
		GameObject b = Obj("Entrar", 0.5f, 0.2f);
		Entrar2 e = b.AddComponent<Entrar2>();
		(e.Enemigo, e.Jefe, e.Cartel, e.Mover) = (enemigo.GetComponent<Rigidbody>(), jefe.GetComponent<Rigidbody>(), cartel, mover);
		b.SetActive(false); // shown by its island
		return b;
	}

	/// <summary>
	/// Returns the first object tagged Enemigo, or null once none is left. The overload with
	/// parameters instead saves an enemy's stats.
	/// </summary>
	protected static GameObject Foe()
	{
		return GameObject.FindGameObjectWithTag("Enemigo");
	}

	// A fight left open on island n (saved enemy, "Combate" = whose turn): the scene spawns it again.
	protected Enemigo Fight(int combate = 0, int island = 1)
	{
		PlayerPrefs.SetInt("Combate", combate);
		PlayerPrefs.SetFloat("PosicionIsla", -island);
		// The key is built by concatenation after subtraction, so island 1 gives the key "0E".
		PlayerPrefs.SetInt(island - 1 + "E", 0);
		Scene();
		Island(island);
		Engine.Run(1);
		// This throws if no enemy was spawned within the second of run time.
		return Foe().GetComponent<Enemigo>();
	}

	// Waits, as a player does, for the buttons to show on the pet's turn.
	protected static void AwaitTurn()
	{
		// The loop stops after 600 frames even if the turn never comes back. The caller's later
		// assertions then fail instead of the test hanging.
		for (int f = 0; f < 600 && (GameObject.Find("BOTONES") == null || PlayerPrefs.GetInt("Turno") != 0 || Foe() == null); f++) Engine.Step();
	}

	protected static void Send(string message)
	{
		// This calls the method of that name on the Player object, as the matching button would.
		GameObject.Find("Player").SendMessage(message);
	}
}

public class BattleTests : BattleTest
{
	[Fact]
	public void WonFightsPayCoinsAndXpCountTheIslandDownAndTheLastEnemyDropsAChestThatPays()
	{
		Pet(level: 1, vida2: 1000, vidaTotal: 1000, ataque: 60, curXp: 3, maxXp: 5);
		PlayerPrefs.SetInt("Muerto", 1);
		// A saved value of 2 makes the island's fight loop below run twice.
		PlayerPrefs.SetInt("1", 2); // the island's last two enemies
		Scene();
		IslasScript isla = Island(1), next = Island(2);
		Engine.Run(1);
		// The next island's entry stays hidden until island 1 is cleared, which is checked at the
		// end of the test.
		Assert.False(next.MiniEntrar.activeSelf);
		for (int fight = 2; fight >= 1; fight--)
		{
			int coinsBefore = PlayerPrefs.GetInt("Coins");
			Tap(0.5f, 0.2f);
			Assert.NotNull(Foe());
			// A fight is capped at 20 rounds of attacking, and the loop ends early once the enemy
			// object is gone.
			for (int i = 0; i < 20 && Foe() != null; i++)
			{
				AwaitTurn();
				if (Foe() != null) Send("Golpe"); // the attack button
				Engine.Run(2);
			}
			Engine.Run(4);
			Assert.InRange(PlayerPrefs.GetInt("Coins") - coinsBefore, 9, 14); // 7-12 x lvlE + 2
			Assert.Equal(fight == 2 ? "Island #1\nEnemies x 1" : "Island #1", isla.Texto.text);
			Assert.Equal(fight == 2, PlayerPrefs.HasKey("Entrar")); // the map is back, or the chest is there
			Assert.Equal(fight == 2, TouchDragIslas.Activo); // and can be dragged again
		}
		Assert.Equal(2, PlayerPrefs.GetInt("Level")); // 3 + 1 + 1 XP reached maxXp 5
		Assert.True(PlayerPrefs.HasKey("1E"));
		// The dropped chest is found by name among untagged objects.
		Cofre cofre = GameObject.FindGameObjectsWithTag("Untagged").First(g => g.name.StartsWith("Cofre")).GetComponent<Cofre>();
		int coins = PlayerPrefs.GetInt("Coins");
		Tap(0.74f, 0.61f);
		Engine.Run(10);
		int potions = PlayerPrefs.GetInt("PN");
		Assert.InRange(potions, 0, cofre.Cant);
		// Each prize pays either a potion or coins. For example, with Cant 3 and PN 3 no coins are
		// paid, while with PN 1 coins must have increased.
		Assert.Equal(potions < cofre.Cant, PlayerPrefs.GetInt("Coins") > coins);
		// Unity's overloaded == makes a destroyed object compare equal to null, so this asserts
		// that the chest was destroyed after paying out.
		Assert.True(cofre == null);
		Assert.True(PlayerPrefs.HasKey("Entrar")); // back on the map
		Assert.True(next.MiniEntrar.activeSelf); // island 2 unlocked
	}

	[Theory]
	[InlineData(0, "MonedaCara")]
	[InlineData(1, "MonedaCruz")]
	public void TheCoinTossResumesTheSavedTurn(int combate, string coin)
	{
		Pet(level: 1, vida2: 1000, vidaTotal: 1000, ataque: 20);
		Foe(vida: 500, ataque: 100);
		Fight(combate);
		// Unity's implicit bool conversion turns a null from Find, which does not return inactive
		// objects, into false: the buttons stay hidden until the coin is tossed.
		Assert.False(GameObject.Find("BOTONES"));
		// The loop waits up to 150 frames for the indicator to reach the saved turn, then one more
		// frame for the animation and buttons to show.
		for (int f = 0; f < 150 && PlayerPrefs.GetInt("Indicador") != combate; f++) Engine.Step();
		Engine.Step();
		Assert.True(Anim("MONEDA", coin));
		Assert.True(GameObject.Find("BOTONES"));
		Transform marker = GameObject.Find("Indicador").transform; // over whoever plays
		Assert.Equal(combate == 0 ? 2.7f : 3.1f, marker.position.y);
		Assert.Equal((combate == 0 ? GameObject.Find("Player") : Foe()).transform.position.x, marker.position.x);
		Engine.Run(1);
		Assert.Equal(combate, PlayerPrefs.GetInt("Turno"));
		Engine.Run(3);
		Assert.Equal(0, PlayerPrefs.GetInt("Turno")); // the enemy has had its turn, or not yet taken one
		// With combate 0 the pet acts first, so its health is untouched and no rage or miss has
		// played. With 1 the enemy has already attacked and one of these has changed.
		Assert.Equal(combate == 0, Player.Vida2 == 1000 && !Anim("RAGE", "Rage") && !Anim("FALLO", "PlayerFallo"));
	}

	[Fact]
	public void ANewFightTossesTheCoin()
	{
		Pet(level: 1, vida2: 1000, vidaTotal: 1000, ataque: 20);
		PlayerPrefs.SetInt("Muerto", 1);
		Scene();
		Island(1);
		Engine.Run(1);
		Tap(0.5f, 0.2f);
		Engine.Run(5);
		// The test reads the toss result from the enemy's Batalla and checks both the coin
		// animation and the saved Combate against it.
		int numero = Foe().GetComponent<Batalla>().numero;
		Assert.True(Anim("MONEDA", numero == 0 ? "MonedaCara" : "MonedaCruz"));
		Assert.Equal(numero, PlayerPrefs.GetInt("Combate"));
	}

	[Theory]
	[InlineData(1, 0.15)]
	[InlineData(100, 0.05)]
	public void PlayersBlowsMissByChanceAndHitForEightyToHundredTwentyPercentCharging(int level, double missRate)
	{
		Pet(level, vida2: 1000, vidaTotal: 1000, ataque: 50);
		Foe(vida: 1000000, ataque: 100);
		Enemigo foe = Fight();
		int hits = 0, misses = 0;
		// Each blow is sent directly to the enemy, and 400 samples bound the measured miss rate
		// within ±0.05.
		for (int i = 0; i < 400; i++)
		{
			int before = Enemigo.VidaE;
			foe.SendMessage("Golpeado"); // as Player.Golpe sends it
			Engine.Run(0.2f);
			// An unchanged VidaE counts as a miss. A hit must take 40 to 60 points, which is 80 to
			// 120 percent of the pet's attack of 50.
			if (before == Enemigo.VidaE) misses++;
			else Assert.InRange(before - Enemigo.VidaE, 40, 60);
			if (before != Enemigo.VidaE) hits++;
		}
		// Every hit adds one charge, while misses add none.
		Assert.Equal(hits, PlayerPrefs.GetInt("Cargas"));
		Assert.InRange(misses / 400.0, missRate - 0.05, missRate + 0.05);
		Engine.Step();
		// The width is the remaining health fraction times the bar's escala_x 0.5 times the screen
		// width, within one pixel.
		Assert.Equal(Enemigo.VidaE / 1000000f * 0.5f * Screen.width, GameObject.Find("BarraVidaEnemigo").GetComponent<GUITexture>().pixelInset.width, 1);
	}

	[Fact]
	public void TheEnemyHitsMissesOrChargesUpAndTheDefenceHalvesItsNextHit()
	{
		Pet(level: 1, vida2: 1000000, vidaTotal: 1000000, ataque: 1);
		Foe(vida: 1000000, ataque: 100);
		Fight();
		Engine.Run(5);
		var seen = new System.Collections.Generic.HashSet<string>();
		for (int i = 0; i < 60; i++)
		{
			// Odd rounds use "Def". A round also counts as shielded when Defensivo is still saved
			// from an earlier defence.
			bool def = i % 2 == 1, shielded = def || PlayerPrefs.HasKey("Defensivo");
			float charge = PlayerPrefs.HasKey("EnemigoCarga") ? 2.25f : 1;
			int before = Player.Vida2, rages = GameObject.Find("RAGE").GetComponent<Animation>().played.Count;
			int misses = GameObject.Find("FALLO").GetComponent<Animation>().played.Count(c => c == "PlayerFallo");
			Send(def ? "Def" : "Golpe");
			Engine.Run(6);
			int lost = before - Player.Vida2;
			if (GameObject.Find("RAGE").GetComponent<Animation>().played.Count > rages)
				seen.Add("charge " + lost + PlayerPrefs.HasKey("EnemigoCarga"));
			else if (GameObject.Find("FALLO").GetComponent<Animation>().played.Count(c => c == "PlayerFallo") > misses)
				seen.Add("miss " + lost);
			else
			{
				int div = shielded ? 2 : 1;
				// This uses the same 0.75 that Pet saves as Defensa. For charge 1 and no shield,
				// the range is 90 to 110 scaled to 67 to 82. For charge 2.25 it is (int)202.5 =
				// 202 and 247, scaled to 151 to 185, and a shield halves either range.
				Assert.InRange(lost, (int)((int)(90 * charge) * 0.75f) / div, (int)((int)(110 * charge) * 0.75f) / div);
				seen.Add("hit " + charge + " " + div + " " + GameObject.Find("ESCUDO").GetComponent<Renderer>().enabled);
			}
		}
		// Plain hits must appear both unshielded and shielded, along with at least one charge-up
		// and one miss, each of which costs no health.
		Assert.Subset(seen, new System.Collections.Generic.HashSet<string> { "charge 0True", "hit 1 1 False", "hit 1 2 False", "miss 0" });
		Assert.Contains(seen, x => x.StartsWith("hit 2.25")); // the blow after charging up
	}

	[Theory]
	[InlineData("Fuego", 1, -1.2, -0.8)] // the enemy's own element heals it
	[InlineData("Fuego", 14, 0.4, 0.6)]
	[InlineData("Fuego", 26, 0.8, 1.2)]
	[InlineData("Fuego", 40, 1.8, 2.8)]
	[InlineData("Hielo", 1, 1.8, 2.8)]
	[InlineData("Rayo", 14, 1.8, 2.8)]
	[InlineData("Tierra", 26, 1.8, 2.8)]
	[InlineData("Tierra", 40, -1.2, -0.8)]
	[InlineData("Fuego", 40, 2.0, 2.5, true)] // a warrior's spell charges the sword for its next blow
	[InlineData("Hielo", 14, -1.2, -0.8, true)]
	public void ASpellNeedsThreeChargesAndFollowsTheElementWheel(string element, int tipo, double lo, double hi, bool warrior = false)
	{
		Pet(level: 1, vida2: 1000000, vidaTotal: 1000000, ataque: 100);
		// Only the key's presence matters here; its value is 0.
		if (warrior) PlayerPrefs.SetInt("Guerrero", 0);
		Foe(vida: 5000, ataque: 1, tipo: tipo, total: 10000);
		Fight();
		Hechizos hechizos = Obj("Hechizos", 0.5f, 0.9f).AddComponent<Hechizos>();
		hechizos.Pref = element;
		Fill(hechizos);
		Engine.Run(5);
		// With two charges, tapping the spell only plays the button sound: the enemy's health and
		// the charges stay the same.
		PlayerPrefs.SetInt("Cargas", 2);
		Tap(0.5f, 0.9f);
		Engine.Run(4);
		Assert.Equal(1, Played("SONIDOS", Boton));
		Assert.Equal(5000, Enemigo.VidaE);
		Assert.Equal(2, PlayerPrefs.GetInt("Cargas"));

		PlayerPrefs.SetInt("Cargas", 3);
		Tap(0.5f, 0.9f);
		// Casting spends all three charges at once.
		Assert.Equal(0, PlayerPrefs.GetInt("Cargas"));
		if (warrior)
		{
			Engine.Run(4);
			Assert.True(PlayerPrefs.HasKey("Magia" + element));
			Assert.True(((GameObject)typeof(Player).GetField(element).GetValue(GameObject.Find("Player").GetComponent<Player>())).activeSelf);
			Assert.Equal(5000, Enemigo.VidaE);
			Send("Golpe2"); // the charged blow
			Engine.Run(1.5f);
		}
		Engine.Run(2.8f);
		// Damage divided by the attack of 100 gives the element multiplier. The 0.01 slack below
		// lo allows for rounding.
		Assert.InRange((5000 - Enemigo.VidaE) / 100.0, lo - 0.01, hi);
	}

	[Theory]
	[InlineData(150, 250)]
	[InlineData(250, 300)]
	public void CuracionHealsAHundredUpToTheTotal(int vida2, int healed)
	{
		Pet(level: 1, vida2: vida2, vidaTotal: 300, ataque: 20);
		Foe(vida: 500, ataque: 1);
		// The amount is set before Fight so that the scene starts with it.
		Player.cantidad = 100; // the battle potion's amount; a potion used at home changes this static
		Fight();
		Send("Curacion"); // the potion button
		// Healing is capped at the total: 150 + 100 gives 250, and 250 + 100 stops at 300.
		Assert.Equal(healed, Player.Vida2);
		Assert.Equal("+100", GameObject.Find("CURACION").GetComponent<GUIText>().text);
		Engine.Step();
		Assert.Equal(0.5f * healed / 300 * Screen.width, GameObject.Find("BarraVidaPlayer").GetComponent<GUITexture>().pixelInset.width, 1);
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(95, 2)]
	public void ExperiencePastMaxXpLevelsUp(int curXp, int level)
	{
		Pet(level: 1, vida2: 300, vidaTotal: 300, ataque: 100, curXp: curXp, maxXp: 100);
		PlayerPrefs.SetInt("lvlE", 10);
		Scene();
		Engine.Step();
		Send("Exp");
		Engine.Step();
		Assert.Equal(level, PlayerPrefs.GetInt("Level"));
		// With curXp 95 the gain is 11 to 13, giving 106 to 108 XP. Reaching maxXp 100 subtracts
		// 100, which leaves 6 to 8 XP at level 2, and maxXP becomes 125.
		Assert.InRange(PlayerPrefs.GetInt("curXP"), curXp + 11 - (level - 1) * 100, curXp + 13 - (level - 1) * 100);
		Assert.Equal(level == 1 ? 100 : 125, PlayerPrefs.GetInt("maxXP"));
		Assert.InRange(PlayerPrefs.GetInt("VidaTotal"), level == 1 ? 300 : 330, level == 1 ? 300 : 360);
		Assert.InRange(PlayerPrefs.GetInt("Ataque"), level == 1 ? 100 : 110, level == 1 ? 100 : 115);
		Assert.Equal(0.5f * Player.curXp / Player.maxXp * Screen.width, GameObject.Find("BarraExp").GetComponent<GUITexture>().pixelInset.width, 1);
	}

	[Fact]
	public void ALossSetsGameOverAndLoadsGameOver()
	{
		Pet(level: 1, vida2: 10, vidaTotal: 300, ataque: 1);
		Foe(vida: 1000000, ataque: 100);
		Fight();
		// Golpe is sent every 180 frames, for up to 1800 frames, until the pet's health is gone.
		for (int f = 0; f < 1800 && Player.Vida2 > 0; f++)
		{
			if (f % 180 == 0) Send("Golpe");
			Engine.Step();
		}
		Engine.Step();
		Assert.True(PlayerPrefs.HasKey("GameOver"));
		Engine.Run(3);
		Assert.True(Anim("Final", ""));
		// No scene has loaded three seconds after the loss; the GameOver scene follows about one
		// second later.
		Assert.Null(Engine.LastScene);
		Engine.Run(1.1f);
		Assert.Equal("GameOver", Engine.LastScene);
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(30, 5)]
	[InlineData(100, 1)]
	public void TheLastEnemyDropsAChestByChanceAndLevelAndABossChestHoldsThree(int level, int island)
	{
		Pet(level, vida2: 1000, vidaTotal: 1000, ataque: 100);
		Foe(vida: 1, ataque: 1);
		// One enemy is left on the island, so the single fight is the island's last.
		PlayerPrefs.SetInt("" + island, 1);
		Enemigo foe = Fight(island: island);
		for (int i = 0; i < 5 && foe != null; i++)
		{
			Send("Golpe");
			Engine.Run(8);
		}
		// The asserted range of 1 to 70 only holds if the roll n is offset by the pet's level, and
		// by a further 5 on island 5.
		int chance = foe.n - level - (island == 5 ? 5 : 0);
		Assert.InRange(chance, 1, 70);
		// The tier follows n: 95 and above is platinum, 85 gold, 65 silver, and anything lower
		// bronze.
		string tier = foe.n >= 95 ? "CofrePlatino" : foe.n >= 85 ? "CofreOro" : foe.n >= 65 ? "CofrePlata" : "CofreBronce";
		Cofre cofre = GameObject.Find(tier + "(Clone)").GetComponent<Cofre>();
		Tap(0.74f, 0.61f);
		Engine.Run(10);
		// Island 5's chest must hold three prizes; other islands' counts are not checked.
		if (island == 5) Assert.Equal(3, cofre.Cant);
		Assert.True(PlayerPrefs.HasKey(island + "E")); // cleared
		Assert.True(PlayerPrefs.HasKey("Entrar"));
	}
}
