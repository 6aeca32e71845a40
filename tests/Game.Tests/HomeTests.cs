// Egg, home and shops (J5-J10). Each test builds what the scene ("Huevo", "Casa") would hold and
// plays a finger on it as the engine would: a touch, and the mouse that the touch simulates.
// Tiempo reads the wall clock: a stamp saved "n seconds ago" is the last TiempoIsla less n.
// ServerTest: Tiempo.Start of a started game sends its stats, which go to the server stand-in.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds the objects of one scene with the helpers below and plays fingers on them; cam,
/// root, pet and the other fields are set by Home and read by the tests.
/// </summary>
public class HomeTests : ServerTest
{
	Camera cam;
	GameObject root, pet, botones, flash, carteles, cartel, dropping;
	Tiempo tiempo;

	/// <summary>
	/// Viewport units from 0 to 1 become screen pixels at the current Screen.width and
	/// Screen.height.
	/// </summary>
	static Vector2 At(float x, float y) { return new Vector2(x * Screen.width, y * Screen.height); }
	/// <summary>
	/// Projects the object's world position through cam, so Home must have run first.
	/// </summary>
	Vector2 On(GameObject go) { return cam.WorldToScreenPoint(go.transform.position); }

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}

	static GameObject Label(string name, GameObject parent = null)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<GUIText>();
		// The Animation lets tests read which clips a label played, e.g. a warning.
		go.AddComponent<Animation>();
		return go;
	}

	// A GUITexture button at viewport (x, y), a tenth of the screen wide and high, with the given
	// inspector values (name, value, ...).
	static Component Button(Type type, float x, float y, GameObject parent, params object[] fields)
	{
		GameObject go = Obj(type.Name, parent);
		go.AddComponent<GUITexture>();
		go.transform.localPosition = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(0.1f, 0.1f, 1);
		Component c = go.AddComponent(type);
		// fields holds name and value pairs set by reflection; an unknown name makes GetField
		// return null and SetValue throw.
		for (int i = 0; i < fields.Length; i += 2) type.GetField((string)fields[i]).SetValue(c, fields[i + 1]);
		return c;
	}

	static T Gui<T>(float x, float y, Action<T> set, GameObject parent = null) where T : Component
	{
		T c = (T)Button(typeof(T), x, y, parent);
		set(c);
		return c;
	}

	static Rigidbody Prefab(string name, Action<GameObject> build = null)
	{
		GameObject go = Obj(name);
		Rigidbody rb = go.AddComponent<Rigidbody>();
		rb.useGravity = false;
		// build runs before MakePrefab, so the prefab is registered with everything it adds.
		build?.Invoke(go);
		Engine.MakePrefab(go);
		// Returns the Rigidbody because the fields it goes into, such as Moneda and Enemigo, take
		// one.
		return rb;
	}

	static void Finger(Vector2 p, TouchPhase phase)
	{
		Engine.Touch(new Touch { position = p, phase = phase });
		// The mouse is held for every phase but Ended, so a tap also reads as a click.
		Engine.Mouse(p, phase != TouchPhase.Ended);
		Engine.Step();
	}

	static void Tap(Vector2 p)
	{
		Finger(p, TouchPhase.Began);
		Finger(p, TouchPhase.Ended);
		// A tap takes three frames: touch down, release, and one more.
		Engine.Step();
	}

	// Picks up a tool at one point and lets go at another.
	static void Drag(Vector2 from, Vector2 to)
	{
		Finger(from, TouchPhase.Began);
		// Touch down on the tool and release over the target, in two frames plus one.
		Finger(to, TouchPhase.Ended);
		Engine.Step();
	}

	static void Ago(string key, int seconds)
	{
		// With TiempoIsla not yet saved, GetInt gives 0 and the stamp turns negative, so tests
		// call this after a frame has run.
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt("TiempoIsla") - seconds);
	}

	// A saved game past the hatching and the intro signs.
	static void Saved(int level = 2, int vida2 = 300, int vidaTotal = 300, int coins = 0)
	{
		// These four keys are set to 0 as markers; Vida, VidaTotal and VidaTotal2 all take
		// vidaTotal while Vida2 gets its own vida2.
		foreach (string k in new[] { "NG", "Nuevo", "InicioCarteles", "Guerrero" }) PlayerPrefs.SetInt(k, 0);
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("Vida", vidaTotal);
		PlayerPrefs.SetInt("VidaTotal", vidaTotal);
		PlayerPrefs.SetInt("VidaTotal2", vidaTotal);
		PlayerPrefs.SetInt("Vida2", vida2);
		PlayerPrefs.SetInt("Ataque", 20);
		PlayerPrefs.SetInt("Magia", 10);
		PlayerPrefs.SetFloat("Defensa", 0.75f);
		PlayerPrefs.SetInt("maxXP", 50);
		PlayerPrefs.SetInt("Coins", coins);
	}

	static void Sounds()
	{
		GameObject s = Obj("SONIDOS");
		s.AddComponent<AudioSource>();
		s.AddComponent<Sonidos>();
	}

	// The "Casa" scene: camera, Tiempo, the pet (PLAYER > Player, Ojos, its gear) and its signs.
	void Home(bool petShown = true, int diferencia = 1)
	{
		Sounds();
		GameObject c = Obj("Main Camera");
		c.tag = "MainCamera";
		c.transform.position = new Vector3(0, 0, -10);
		cam = c.AddComponent<Camera>();
		// Sucio, Veneno and ESCUDO get renderers, CURACION a label and VIDAMAXIMO an animation,
		// whose played list the potion test checks.
		foreach (string n in new[] { "Sucio", "Veneno", "ESCUDO" }) Obj(n).AddComponent<MeshRenderer>();
		Label("CURACION");
		Obj("VIDAMAXIMO").AddComponent<Animation>();
		// petShown false leaves PLAYER inactive, as the hatching test needs.
		root = Obj("PLAYER", null, petShown);
		pet = Obj("Player", root);
		foreach (Type t in new[] { typeof(MeshRenderer), typeof(BoxCollider), typeof(ParticleSystem), typeof(Animation) }) pet.AddComponent(t);
		GameObject eyes = Obj("Ojos", root);
		eyes.AddComponent<MeshRenderer>();
		eyes.AddComponent<Ojos>().Sangre = Obj("Sangre");
		Player player = pet.AddComponent<Player>();
		player.Casa = true;
		// For each gear kind, objects kind1, kind2 and on are made and assigned until Player has
		// no field with the next number.
		foreach (string k in new[] { "arma", "escudo", "casco" })
			for (int i = 1; typeof(Player).GetField(k + i) != null; i++)
			{
				GameObject g = Obj(k + i, root);
				g.AddComponent<MeshRenderer>();
				typeof(Player).GetField(k + i).SetValue(player, g);
			}

		Rigidbody coin = Prefab("Moneda");
		// The dropping prefab is tagged Mierda, which the tests count with FindGameObjectsWithTag,
		// and its Mierda component gets the coin prefab.
		dropping = Prefab("Mierda", go =>
		{
			go.tag = "Mierda";
			go.AddComponent<BoxCollider>();
			go.AddComponent<MeshRenderer>();
			go.AddComponent<Mierda>().Moneda = coin;
		}).gameObject;
		botones = Obj("Botones");
		flash = Obj("Flash", null, false);
		// The intro signs sit at (0.5, 0.9), the point the hatching test taps to close them.
		carteles = Gui<Carteles>(0.5f, 0.9f, s => s.Final = true).gameObject;
		carteles.SetActive(false);
		tiempo = Obj("Tiempo").AddComponent<Tiempo>();
		tiempo.CASA = true;
		tiempo.diferencia = diferencia;
		tiempo.Noche = Obj("Noche");
		tiempo.Fondo = Obj("Fondo");
		tiempo.Botones = botones;
		tiempo.Barras = Obj("Barras");
		tiempo.P = root;
		tiempo.Huevo = Obj("Huevo");
		tiempo.Flash = flash;
		tiempo.InicioCarteles = carteles;
		tiempo.Oscuridad = Obj("Oscuridad");
		tiempo.Oscuridad.AddComponent<GUITexture>();
		// Oscuridad fades its GUITexture, with Textura off and GuiTextura on.
		Desvanecer fade = tiempo.Oscuridad.AddComponent<Desvanecer>();
		fade.Textura = false;
		fade.GuiTextura = true;
		fade.numero = 1;
		tiempo.IslaJugador = Obj("IslaJugador");
		tiempo.IslaJugador.AddComponent<GUITexture>();
		tiempo.Enemigo = dropping.GetComponent<Rigidbody>();

		// The bulb sign starts hidden; the sleep tests find its TextoBombilla child by name.
		cartel = Obj("CartelBombilla", null, false);
		BotonPlayer boton = pet.AddComponent<BotonPlayer>();
		boton.Moneda = coin;
		boton.CartelBombilla = cartel;
		boton.TextoBombilla = Label("TextoBombilla", cartel);
		boton.T = tiempo.gameObject;
	}

	Esponja Tool(float x, Action<Esponja> set)
	{
		// Every tool sits on the 0.9 row; set picks which tool it is.
		return Gui<Esponja>(x, 0.9f, e => { e.x = x; e.y = 0.9f; set(e); });
	}

	[Fact]
	public void EggIsTintedWithTheRolledColourAndAClassButtonSavesItsClassAndLoadsItsScene()
	{
		Sounds();
		GameObject model = Obj("Player");
		model.AddComponent<MeshRenderer>();
		model.AddComponent<ColorPlayer>();
		GameObject egg = Obj("Huevo");
		egg.AddComponent<MeshRenderer>();
		egg.AddComponent<HuevoClase>();
		Gui<ElegirClase>(0.3f, 0.1f, b => { b.Clase = "Guerrero"; b.nivel = "Casa"; });
		Gui<ElegirClase>(0.7f, 0.1f, b => { b.Clase = "Mago"; b.nivel = "Casa"; });
		Engine.Step();
		Engine.Step();

		Color saved = new Color(PlayerPrefs.GetFloat("ColorR"), PlayerPrefs.GetFloat("ColorG"), PlayerPrefs.GetFloat("ColorB"), 1);
		Assert.True(PlayerPrefs.HasKey("ColorPlayer"));
		// Each channel must be one of 0, 0.5 or 1, and the egg's tint must equal the saved colour.
		foreach (float v in new[] { saved.r, saved.g, saved.b }) Assert.Contains(v, new[] { 0f, 0.5f, 1f });
		Color tint = egg.GetComponent<Renderer>().material.color;
		Assert.Equal((saved.r, saved.g, saved.b), (tint.r, tint.g, tint.b));

		// Tapping the Mago button saves Mago, leaves Guerrero unset and loads the Casa scene named
		// in nivel.
		Tap(At(0.7f, 0.1f));
		Assert.True(PlayerPrefs.HasKey("Mago"));
		Assert.False(PlayerPrefs.HasKey("Guerrero"));
		Assert.Equal("Casa", Engine.LastScene);
	}

	[Theory]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void SavedColourIsKeptUnlessTheGameWasLost(bool gameOver, bool kept)
	{
		PlayerPrefs.SetInt("ColorPlayer", 0);
		PlayerPrefs.SetFloat("ColorR", 0.5f);
		PlayerPrefs.SetFloat("ColorG", 0);
		PlayerPrefs.SetFloat("ColorB", 0.5f);
		// A saved GameOver is expected to replace the colour; either way the material and the
		// saved channels must agree.
		if (gameOver) PlayerPrefs.SetInt("GameOver", 0);
		GameObject model = Obj("Player");
		model.AddComponent<MeshRenderer>();
		model.AddComponent<ColorPlayer>();
		Engine.Step();

		Color c = model.GetComponent<Renderer>().material.color;
		Assert.Equal(kept, c.r == 0.5f && c.g == 0 && c.b == 0.5f);
		Assert.Equal((c.r, c.g, c.b), (PlayerPrefs.GetFloat("ColorR"), PlayerPrefs.GetFloat("ColorG"), PlayerPrefs.GetFloat("ColorB")));
	}

	[Fact]
	public void EggHatchesAfterItsTimeAndTheNewPetRollsItsClassStatsAtLevelOne()
	{
		PlayerPrefs.SetInt("Guerrero", 0);
		// diferencia 60 with the egg stamp 61 s old crosses the hatching time on the next frame.
		Home(petShown: false, diferencia: 60);
		Engine.Step();
		Assert.False(PlayerPrefs.HasKey("NG"));
		Assert.True(tiempo.Huevo.activeSelf);
		Assert.False(root.activeSelf);

		Ago("tiempo", 61);
		Engine.Step();
		Assert.True(PlayerPrefs.HasKey("NG"));
		Assert.True(PlayerPrefs.HasKey("Explicacion"));
		Assert.True(flash.activeSelf);
		Assert.True(carteles.activeSelf);
		Engine.Run(0.2f);
		// 0.2 s after hatching the egg is hidden and the pet shown at level 1 with Guerrero's
		// ranges: VidaTotal 270 to 320, matching Vida2, and Ataque 17 to 22.
		Assert.False(tiempo.Huevo.activeSelf);
		Assert.True(root.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.InRange(PlayerPrefs.GetInt("VidaTotal"), 270, 320);
		Assert.Equal(PlayerPrefs.GetInt("VidaTotal"), PlayerPrefs.GetInt("Vida2"));
		Assert.InRange(PlayerPrefs.GetInt("Ataque"), 17, 22);

		// After 1.5 s the signs take a tap at (0.5, 0.9), close, and drop Explicacion.
		Engine.Run(1.5f);
		Tap(At(0.5f, 0.9f));
		Assert.False(PlayerPrefs.HasKey("Explicacion"));
		Assert.False(carteles.activeSelf);
	}

	[Theory]
	[InlineData("Guerrero", 270, 320, 17, 22, 7, 12, 0.75f)]
	[InlineData("Mago", 130, 180, 7, 12, 17, 22, 0.4f)]
	public void EachClassRollsItsOwnStats(string clase, int vida0, int vida1, int ataque0, int ataque1, int magia0, int magia1, float defensa)
	{
		for (int seed = 0; seed < 20; seed++)
		{
			// Reset and a new seed each round, so twenty seeds are checked against the same
			// ranges; Defensa and Level must be exact.
			Engine.Reset();
			Engine.Seed(seed);
			PlayerPrefs.SetInt(clase, 0);
			Home();
			Engine.Step();
			Assert.InRange(PlayerPrefs.GetInt("VidaTotal2"), vida0, vida1);
			Assert.InRange(PlayerPrefs.GetInt("Ataque"), ataque0, ataque1);
			Assert.InRange(PlayerPrefs.GetInt("Magia"), magia0, magia1);
			Assert.Equal(defensa, PlayerPrefs.GetFloat("Defensa"));
			Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		}
	}

	[Fact]
	public void NeedsComeWithTimeAndTheDustpanAndPillPayForTheirCare()
	{
		Saved(level: 2);
		Home();
		Esponja pan = Tool(0.1f, e => e.Recogedor = true);
		Esponja pill = Tool(0.2f, e => e.Pildora = true);
		Engine.Step();
		// Stamps 301, 601 and 1201 s old, each just past 300, 600 and 1200.
		Ago("tiempo2", 301);
		Ago("tiempo3", 601);
		Ago("tiempo4", 1201);
		Engine.Step();
		GameObject mierda = GameObject.Find("Mierda1");
		Assert.NotNull(mierda);
		foreach (string k in new[] { "Mierda1", "Sucio", "Enfermo" }) Assert.True(PlayerPrefs.HasKey(k), k);

		// The dustpan dragged onto the dropping pays 20 coins once; a second drag 0.5 s later must
		// add no second coin, and 1.6 s on the dropping and its Mierda1 key are gone.
		Drag(At(0.1f, 0.9f), On(mierda));
		Engine.Run(0.5f);
		Drag(At(0.1f, 0.9f), On(mierda)); // a second click before it is gone drops no second coin
		// Coin clones are untagged, so they are searched among Untagged objects and counted by
		// name.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Moneda(Clone)");
		Engine.Run(1.6f);
		Assert.Null(GameObject.Find("Mierda1"));
		Assert.False(PlayerPrefs.HasKey("Mierda1"));
		Assert.Equal(20, PlayerPrefs.GetInt("Coins"));

		// The pill on the sick pet clears Enfermo and Pildora and pays 20 more, 40 in all.
		Drag(At(0.2f, 0.9f), On(pet));
		Engine.Run(1.6f);
		Assert.False(PlayerPrefs.HasKey("Enfermo"));
		Assert.Equal(40, PlayerPrefs.GetInt("Coins"));
		Assert.False(PlayerPrefs.HasKey("Pildora"));
	}

	[Theory]
	[InlineData(299, false, false, false)]
	[InlineData(601, true, true, false)]
	[InlineData(1201, true, true, true)]
	public void NeedTimersRunOutAfter300And600And1200Seconds(int ago, bool mierda, bool sucio, bool enfermo)
	{
		Saved();
		Home();
		Engine.Step();
		// All three stamps share one age per row: 299 s triggers nothing, 601 s the dropping and
		// Sucio, 1201 s also Enfermo.
		foreach (string k in new[] { "tiempo2", "tiempo3", "tiempo4" }) Ago(k, ago);
		Engine.Step();
		Assert.Equal(mierda, GameObject.Find("Mierda1") != null);
		Assert.Equal(mierda, PlayerPrefs.HasKey("Mierda1"));
		Assert.Equal(sucio, PlayerPrefs.HasKey("Sucio"));
		Assert.Equal(enfermo, PlayerPrefs.HasKey("Enfermo"));
	}

	[Fact]
	public void DroppingLeftInAnEarlierSessionIsBackOnceAndHoldsItsTimer()
	{
		Saved();
		// A Mierda1 key from an earlier session: after a 400 s old stamp only one tagged dropping
		// exists, named Mierda1, and tiempo2 has been stamped again later than 400 s ago.
		PlayerPrefs.SetInt("Mierda1", 0);
		Home();
		Engine.Step();
		Ago("tiempo2", 400);
		Engine.Run(0.2f);
		GameObject[] droppings = GameObject.FindGameObjectsWithTag("Mierda");
		Assert.Single(droppings);
		Assert.Equal("Mierda1", droppings[0].name);
		Assert.True(PlayerPrefs.GetInt("tiempo2") > PlayerPrefs.GetInt("TiempoIsla") - 400);
	}

	[Fact]
	public void PillOnAHealthyPetMakesItAngryAndPaysNothing()
	{
		Saved();
		Home();
		Tool(0.2f, e => e.Pildora = true);
		Engine.Step();
		Drag(At(0.2f, 0.9f), On(pet));
		// The Ojos E flag is expected set at once, and no coin comes after 1.6 s.
		Assert.True(GameObject.Find("Ojos").GetComponent<Ojos>().E);
		Engine.Run(1.6f);
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
	}

	Descansar SleepSign(bool aceptar, float x, GameObject menu)
	{
		// The sign's buttons are children of the hidden cartel; Aceptar and Cancelar are set as
		// opposites.
		return Gui<Descansar>(x, 0.3f, d => { d.Aceptar = aceptar; d.Cancelar = !aceptar; d.Cartel = cartel; d.Menu = menu; }, cartel);
	}

	[Fact]
	public void SleepHealsThePetAsTimePassesAndClearsItsKeysAtTheEnd()
	{
		Saved(level: 1, vida2: 50, vidaTotal: 100);
		Home();
		GameObject menu = Obj("Menu");
		SleepSign(true, 0.3f, menu);
		Tool(0.3f, e => e.Bombilla = true);
		Engine.Step();
		// The bulb on the pet at level 1 with 50 of 100 life opens the sign showing 00:30.
		Drag(At(0.3f, 0.9f), On(pet));
		Assert.True(cartel.activeSelf);
		Assert.Contains("00:30", cartel.transform.Find("TextoBombilla").GetComponent<GUIText>().text);

		// Accepting closes sign and menu, saves Regen and hides Botones.
		Tap(At(0.3f, 0.3f));
		Engine.Step();
		Assert.False(cartel.activeSelf);
		Assert.False(menu.activeSelf);
		Assert.True(PlayerPrefs.HasKey("Regen"));
		Assert.False(botones.activeSelf);

		// With half the 30 s gone life is expected between 70 and 80 and Dormido saved; two frames
		// run after each new stamp.
		Ago("tiempo5", 15);
		Engine.Step();
		Engine.Step();
		Assert.InRange(PlayerPrefs.GetInt("Vida2"), 70, 80);
		Assert.True(PlayerPrefs.HasKey("Dormido"));

		// Past 30 s life is full at 100, Regen, Dormido and tiempo5 are deleted and Botones come
		// back.
		Ago("tiempo5", 31);
		Engine.Step();
		Engine.Step();
		Assert.Equal(100, PlayerPrefs.GetInt("Vida2"));
		foreach (string k in new[] { "Regen", "Dormido", "tiempo5" }) Assert.False(PlayerPrefs.HasKey(k), k);
		Assert.True(botones.activeSelf);
	}

	// A potion drunk while the sign is open leaves nothing to sleep off: Aceptar keeps the health.
	[Fact]
	public void SleepAcceptedOnceAPotionHealedThePetKeepsItsHealth()
	{
		Saved(level: 1, vida2: 50, vidaTotal: 100);
		PlayerPrefs.SetInt("PN", 1);
		Home();
		SleepSign(true, 0.3f, Obj("Menu"));
		Tool(0.3f, e => e.Bombilla = true);
		Engine.Step();
		Drag(At(0.3f, 0.9f), On(pet));
		// CogidaPN marks a PN potion as held; tapping the pet with it heals 50 to 100 before the
		// sign is accepted.
		PlayerPrefs.SetInt("CogidaPN", 0);
		Tap(On(pet));
		Engine.Run(0.5f);
		Assert.Equal(100, PlayerPrefs.GetInt("Vida2"));

		Tap(At(0.3f, 0.3f));
		Engine.Run(0.5f);
		Assert.Equal(100, PlayerPrefs.GetInt("Vida2"));
	}

	/// <summary>
	/// The two shown rows both fit 0.6 s per missing point times level: 50 × 0.6 × 1 = 30 s, and 75
	/// × 0.6 × 3 = 135 s = 02:15. At full health no sign opens and the eyes' E flag is set instead.
	/// </summary>
	[Theory]
	[InlineData(50, 1, "00:30")]
	[InlineData(25, 3, "02:15")]
	[InlineData(100, 1, null)]
	public void BulbShowsTheSleepTimeForTheMissingHealthAndCancelClosesIt(int vida2, int level, string shown)
	{
		Saved(level: level, vida2: vida2, vidaTotal: 100);
		Home();
		SleepSign(false, 0.6f, Obj("Menu"));
		Tool(0.3f, e => e.Bombilla = true);
		Engine.Step();
		Drag(At(0.3f, 0.9f), On(pet));
		Assert.Equal(shown != null, cartel.activeSelf);
		if (shown == null)
		{
			Assert.True(GameObject.Find("Ojos").GetComponent<Ojos>().E);
			return;
		}
		Assert.Contains(shown, cartel.transform.Find("TextoBombilla").GetComponent<GUIText>().text);
		// Cancel closes the sign with no Regen and no CartelBombilla key.
		Tap(At(0.6f, 0.3f));
		Engine.Step();
		Assert.False(cartel.activeSelf);
		Assert.False(PlayerPrefs.HasKey("Regen"));
		Assert.False(PlayerPrefs.HasKey("CartelBombilla"));
	}

	/// <summary>
	/// The potion menu's message label, set by PotionMenu and read by the buy tests.
	/// </summary>
	GameObject aviso;

	// The potion menu: a type button (PG at 150), +, - and buy.
	void PotionMenu()
	{
		GameObject t1 = Label("total1"), t2 = Label("total2"), t3 = Label("total3"), contador = Obj("Contador", null, false);
		aviso = Label("Texto");
		Action<MenuPocionesCasa> common = m => { m.total1 = t1; m.total2 = t2; m.total3 = t3; m.Contador = contador; m.Texto = aviso; };
		Gui<MenuPocionesCasa>(0.1f, 0.9f, m => { common(m); m.Pocion = true; m.numero = 2; m.dinero = 150; m.PrefPocion = "PG"; });
		Gui<MenuPocionesCasa>(0.3f, 0.9f, m => { common(m); m.Sumar = true; });
		Gui<MenuPocionesCasa>(0.4f, 0.9f, m => { common(m); m.Restar = true; });
		Gui<MenuPocionesCasa>(0.6f, 0.9f, m => { common(m); m.Comprar = true; });
		Engine.Step();
		// The PG button is held: down, twelve Stationary frames, release, then one more frame.
		Finger(At(0.1f, 0.9f), TouchPhase.Began);
		for (int i = 0; i < 12; i++) Finger(At(0.1f, 0.9f), TouchPhase.Stationary);
		Finger(At(0.1f, 0.9f), TouchPhase.Ended);
		Engine.Step();
	}

	[Fact]
	public void PotionsAreBoughtWithCoinsAndAHeldOneHealsTheHurtPet()
	{
		Saved(vida2: 100, vidaTotal: 500, coins: 1000);
		PlayerPrefs.SetInt("PN", 2);
		Home();
		Obj("SUPERA").AddComponent<Animation>();
		Obj("NODINERO").AddComponent<Animation>();
		Gui<BotonCompra>(0.9f, 0.9f, b => { b.Prefs = "PN"; b.Precio = 50; });
		PotionMenu();
		// Three + and one - leave 2 PG to buy at 150 each: 1000 - 300 = 700.
		for (int i = 0; i < 3; i++) Tap(At(0.3f, 0.9f));
		Tap(At(0.4f, 0.9f));
		Tap(At(0.6f, 0.9f));
		Assert.Equal(2, PlayerPrefs.GetInt("PG"));
		Assert.Equal(700, PlayerPrefs.GetInt("Coins"));

		// BotonCompra adds one PN for 50: PN 3, coins 650.
		Tap(At(0.9f, 0.9f));
		Assert.Equal(3, PlayerPrefs.GetInt("PN"));
		Assert.Equal(650, PlayerPrefs.GetInt("Coins"));

		PlayerPrefs.SetInt("CogidaPN", 0);
		// With PN held, the tap on the pet heals 100 to 300 and uses one PN.
		Tap(On(pet));
		Assert.Equal(300, PlayerPrefs.GetInt("Vida2"));
		Assert.Equal(2, PlayerPrefs.GetInt("PN"));
	}

	[Theory]
	[InlineData(299, 0, 0, "No tienes suficiente dinero")]
	[InlineData(300, 0, 2, "")]
	[InlineData(1000, 98, 98, "No puedes llevar mas...")]
	public void PotionMenuBuysOnlyWhatTheCoinsPayAndUpTo99(int coins, int held, int after, string message)
	{
		Saved(coins: coins);
		PlayerPrefs.SetInt("PG", held);
		Home();
		PotionMenu();
		// Two + order 2 PG for 300 coins: 299 is refused, 300 buys both, and 98 held plus 2 would
		// pass 99, so nothing is bought.
		Tap(At(0.3f, 0.9f));
		Tap(At(0.3f, 0.9f));
		Tap(At(0.6f, 0.9f));
		Assert.Equal(after, PlayerPrefs.GetInt("PG"));
		// Coins fall by 150 for each potion actually bought, e.g. 300 - 2 × 150 = 0.
		Assert.Equal(coins - (after - held) * 150, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(message, aviso.GetComponent<GUIText>().text);
		// The label's animation plays only when there is a message.
		Assert.Equal(message != "", aviso.GetComponent<Animation>().played.Count > 0);
	}

	[Theory]
	[InlineData(40, 0, "NODINERO")]
	[InlineData(1000, 99, "SUPERA")]
	public void BuyButtonRefusesWithoutCoinsOrPast99(int coins, int held, string warning)
	{
		Saved(coins: coins);
		PlayerPrefs.SetInt("PN", held);
		Home();
		Obj("SUPERA").AddComponent<Animation>();
		Obj("NODINERO").AddComponent<Animation>();
		Gui<BotonCompra>(0.9f, 0.9f, b => { b.Prefs = "PN"; b.Precio = 50; });
		Engine.Step();
		// 40 coins cannot pay 50 and 99 held allows no more; count and coins stay and the named
		// warning plays once.
		Tap(At(0.9f, 0.9f));
		Assert.Equal(held, PlayerPrefs.GetInt("PN"));
		Assert.Equal(coins, PlayerPrefs.GetInt("Coins"));
		Assert.Single(GameObject.Find(warning).GetComponent<Animation>().played);
	}

	[Fact]
	public void HeldPotionOnAPetAtFullHealthPlaysTheWarningAndKeepsThePotion()
	{
		Saved(vida2: 500, vidaTotal: 500);
		PlayerPrefs.SetInt("PS", 3);
		PlayerPrefs.SetInt("CogidaPS", 0);
		Home();
		Engine.Step();
		// At full health the held PS is kept, life stays 500 and VIDAMAXIMO plays once.
		Tap(On(pet));
		Assert.Equal(3, PlayerPrefs.GetInt("PS"));
		Assert.Equal(500, PlayerPrefs.GetInt("Vida2"));
		Assert.Single(GameObject.Find("VIDAMAXIMO").GetComponent<Animation>().played);
	}

	// One shop's item button (x, 0.6) and buy button (x, 0.4); returns the buy button's warning.
	static GameObject Shop(GameObject tienda, string kind, int numero, int price, float x, int nivel = 1)
	{
		// Each call adds its own Contador, Total, Texto, Aviso, Imagen and Moneda under tienda, so
		// names repeat across shops and transform.Find returns the first one made.
		GameObject contador = Obj("Contador", tienda), total = Label("Total", tienda), texto = Label("Texto", tienda);
		GameObject warn = Label("Aviso", tienda), img = Obj("Imagen", tienda), moneda = Obj("Moneda", tienda);
		img.AddComponent<GUITexture>();
		if (kind == "Armas")
		{
			// Weapons take the objeto name and the Aviso label; the buy button's warning goes in
			// Aviso.
			Button(typeof(TiendaArmas), x, 0.6f, tienda, "Tocar", true, "objeto", "Arma" + numero, "numero", numero, "Valor", price,
				"Aviso", warn, "Contador", contador, "Total", total, "Imagen", img, "Moneda", moneda, "Texto", texto);
			Button(typeof(TiendaArmas), x, 0.4f, tienda, "Comprar", true, "Aviso", warn, "Contador", contador);
			return warn;
		}
		Type t = kind == "Escudos" ? typeof(TiendaEscudos) : typeof(TiendaCascos);
		// Shields and helmets take Poner, a float Valor and NivelNecesario; their buy button's
		// warning goes in Texto.
		Button(t, x, 0.6f, tienda, "Tocar", true, "Poner", kind + numero, "numero", numero, "Valor", (float)price, "NivelNecesario", nivel,
			"Contador", contador, "Total", total, "Texto", texto, "Moneda", moneda);
		Button(t, x, 0.4f, tienda, "Comprar", true, "Texto", warn, "Contador", contador);
		return warn;
	}

	[Fact]
	public void ShopOpensSellsEquipsAndUnequipsGearThatThePetTurnsIntoStatsAndCloses()
	{
		Saved(coins: 1000);
		Home();
		GameObject tienda = Obj("Tienda", null, false), gui = Obj("GUI"), anim = Obj("Animacion");
		anim.AddComponent<Animation>();
		Gui<MenuTienda>(0.9f, 0.1f, m => { m.Menu = tienda; m.Desactivar = gui; });
		Shop(tienda, "Armas", 3, 200, 0.1f);
		Shop(tienda, "Escudos", 3, 300, 0.3f);
		Shop(tienda, "Cascos", 2, 250, 0.7f);
		Gui<BotonGuiOBJETOS>(0.9f, 0.9f, b => { b.Animacion = anim; b.Activar = gui; b.Desactivar = tienda; b.Contador = Obj("Contador"); }, tienda);
		GameObject dif = Obj("DifAtaque", tienda);
		dif.AddComponent<GUIText>();
		TiendaArmas label = dif.AddComponent<TiendaArmas>();
		label.DifAtaque = true;
		label.Cantidad = 20;
		Engine.Step();
		// The shop button opens tienda and hides gui, and the DifAtaque label shows its Cantidad
		// of 20.
		Tap(At(0.9f, 0.1f));
		Assert.True(tienda.activeSelf);
		Assert.False(gui.activeSelf);
		Assert.Equal("20", dif.GetComponent<GUIText>().text);

		Tap(At(0.1f, 0.6f));
		// Total and Contador here are the weapon shop's, the first made under tienda.
		Assert.Equal("200", tienda.transform.Find("Total").GetComponent<GUIText>().text);
		Assert.True(tienda.transform.Find("Contador").gameObject.activeSelf);
		Tap(At(0.1f, 0.4f));
		foreach (float x in new[] { 0.3f, 0.7f })
		{
			Tap(At(x, 0.6f));
			Tap(At(x, 0.4f));
		}
		// Weapon 3 at 200, shield 3 at 300 and helmet 2 at 250 leave 1000 - 750 = 250 coins, with
		// Ataque2 55, Defensa2 0.72 and VidaTotal2 330; DifAtaque now shows -.
		Engine.Step();
		Assert.Equal("-", dif.GetComponent<GUIText>().text);
		Assert.Equal(250, PlayerPrefs.GetInt("Coins"));
		Assert.Equal((3, 3, 2), (PlayerPrefs.GetInt("Armas"), PlayerPrefs.GetInt("Escudos"), PlayerPrefs.GetInt("Cascos")));
		Assert.Equal(20 + 20 + 15, PlayerPrefs.GetInt("Ataque2"));
		Assert.Equal(0.72f, PlayerPrefs.GetFloat("Defensa2"), 3);
		Assert.Equal(330, PlayerPrefs.GetInt("VidaTotal2"));

		// Tapping the worn weapon takes it off (Armas 0, Ataque2 down 20 to 35); tapping again
		// puts it back with no new charge.
		Tap(At(0.1f, 0.6f));
		Engine.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("Armas"));
		Assert.Equal(35, PlayerPrefs.GetInt("Ataque2"));
		Tap(At(0.1f, 0.6f));
		Assert.Equal(3, PlayerPrefs.GetInt("Armas"));
		Assert.Equal(250, PlayerPrefs.GetInt("Coins"));

		// The close button hides tienda, shows gui and plays TiendaDown then TiendaUp.
		Tap(At(0.9f, 0.9f));
		Engine.Run(0.5f);
		Assert.False(tienda.activeSelf);
		Assert.True(gui.activeSelf);
		Assert.Equal(new[] { "TiendaDown", "TiendaUp" }, anim.GetComponent<Animation>().played);
	}

	[Theory]
	[InlineData("Armas", 199, 1)]
	[InlineData("Escudos", 299, 1)]
	[InlineData("Cascos", 249, 1)]
	[InlineData("Escudos", 1000, 3)]
	[InlineData("Cascos", 1000, 3)]
	public void ShopRefusesAnItemTooDearOrAboveThePetsLevel(string kind, int coins, int nivel)
	{
		Saved(level: 2, coins: coins);
		Home();
		GameObject tienda = Obj("Tienda");
		// The price is one coin above the funds, or 100 with 1000 coins, so those rows are stopped
		// only by NivelNecesario 3 above level 2.
		GameObject warn = Shop(tienda, kind, 2, coins == 1000 ? 100 : coins + 1, 0.1f, nivel);
		Engine.Step();
		Tap(At(0.1f, 0.6f));
		// Above the pet's level, the item tap alone is expected to leave Mini plus kind at 0.
		if (nivel > 2)
		{
			Assert.Equal(0, PlayerPrefs.GetInt("Mini" + kind));
			return;
		}
		// Otherwise the buy tap must save nothing, keep the coins and play the warning.
		Tap(At(0.1f, 0.4f));
		Assert.Equal(0, PlayerPrefs.GetInt(kind));
		Assert.Equal(coins, PlayerPrefs.GetInt("Coins"));
		Assert.NotEmpty(warn.GetComponent<Animation>().played);
	}

	// A defence label compares an item with the pet's defence in whole percent: pet 0.3 with
	// shield 9 (-0.2) equipped, item 0.25, so 5 % better.
	[Theory]
	[InlineData(typeof(TiendaArmas), "Cantidad", 25)]
	[InlineData(typeof(TiendaEscudos), "Valor", 0.25f)]
	[InlineData(typeof(TiendaCascos), "Valor", 0.25f)]
	public void DefenceLabelsShowTheDifferenceInWholePercent(Type type, string field, object value)
	{
		Saved();
		PlayerPrefs.SetFloat("Defensa", 0.3f);
		PlayerPrefs.SetInt("Escudos", 9);
		Home();
		GameObject label = Label("DifDefensa");
		Component c = label.AddComponent(type);
		type.GetField("DifDefensa").SetValue(c, true);
		type.GetField(field).SetValue(c, value);
		Engine.Run(0.1f);
		Assert.Equal("5%", label.GetComponent<GUIText>().text);
	}

	[Theory]
	[InlineData(1, 0, 0, 30, 10, 0.75f, 300)]
	[InlineData(14, 0, 0, 20, 160, 0.75f, 300)]
	[InlineData(0, 7, 0, 70, 10, 0.65f, 300)]
	[InlineData(0, 0, 8, 20, 35, 0.75f, 360)]
	[InlineData(13, 9, 9, 170, 10, 0.55f, 405)]
	public void EquippedIdsBecomeAttackMagicDefenceAndLife(int armas, int escudos, int cascos, int ataque2, int magia2, float defensa2, int vidaTotal2)
	{
		// Rows are read against Saved's base of Ataque 20, Magia 10, Defensa 0.75 and VidaTotal
		// 300: weapon 1 gives Ataque2 30, shield 7 gives 70 and Defensa2 0.65, helmet 8 gives
		// Magia2 35 and VidaTotal2 360.
		Saved();
		PlayerPrefs.SetInt("Armas", armas);
		PlayerPrefs.SetInt("Escudos", escudos);
		PlayerPrefs.SetInt("Cascos", cascos);
		Home();
		Engine.Run(0.1f);
		Assert.Equal(ataque2, PlayerPrefs.GetInt("Ataque2"));
		Assert.Equal(magia2, PlayerPrefs.GetInt("Magia2"));
		Assert.Equal(defensa2, PlayerPrefs.GetFloat("Defensa2"), 3);
		Assert.Equal(vidaTotal2, PlayerPrefs.GetInt("VidaTotal2"));
	}

	[Theory]
	[InlineData("Escudos")]
	[InlineData("Cascos")]
	public void SwitchingToGearWithoutABonusDropsTheOldOnesBonus(string kind)
	{
		Saved();
		PlayerPrefs.SetInt(kind, 3);
		// Owning 1 and 3 with 3 worn, the start must not be the bare Ataque 20; switching to 1
		// brings Ataque2 back to 20.
		PlayerPrefs.SetInt(kind + "1", 0);
		PlayerPrefs.SetInt(kind + "3", 0);
		Home();
		GameObject tienda = Obj("Tienda");
		Shop(tienda, kind, 1, 100, 0.1f);
		Engine.Run(0.1f);
		Assert.NotEqual(20, PlayerPrefs.GetInt("Ataque2"));

		Tap(At(0.1f, 0.6f));
		Engine.Run(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt(kind));
		Assert.Equal(20, PlayerPrefs.GetInt("Ataque2"));
	}
}
