// J2 language, J3 story slides, J22 interstitial ads, J23 scene navigation, J24 settings and reset.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
	/// <summary>
	/// Captures Console output so the ad tests can read the ad log lines and Dispose can check for
	/// exceptions.
	/// </summary>
	readonly StringWriter console = new StringWriter();
	readonly TextWriter consoleBefore = Console.Out;
	/// <summary>
	/// Source on the SONIDOS object; button tests count its played list to check that a click
	/// sounded once or not at all.
	/// </summary>
	readonly AudioSource sounds;

	public MenuTests()
	{
		// A new run of the game: no ad loaded, nothing waiting to show one.
		GoogleMobileAdsDemoScript.interstitial = null;
		global::Anuncio.contar = false;
		Console.SetOut(console);
		GameObject go = new GameObject("SONIDOS");
		sounds = go.AddComponent<AudioSource>();
		go.AddComponent<Sonidos>().Boton = new AudioClip();
	}

	/// <summary>
	/// Puts the console back before the assertion, so a failing assertion still leaves Console.Out
	/// restored for later tests.
	/// </summary>
	public override void Dispose()
	{
		Console.SetOut(consoleBefore);
		base.Dispose();
		Assert.DoesNotContain("Exception", console.ToString()); // the engine logs what a script throws
	}

	// A GUITexture button covering a fifth of the screen around (x, y) in viewport units.
	static Component Button(Type kind, float x = 0.5f, float y = 0.5f)
	{
		GameObject go = new GameObject(kind.Name);
		go.AddComponent<GUITexture>();
		go.transform.position = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(0.2f, 0.2f, 1);
		return go.AddComponent(kind);
	}

	static T Button<T>(float x = 0.5f, float y = 0.5f) where T : Component
	{
		return (T)Button(typeof(T), x, y);
	}

	/// <summary>
	/// Starts inactive so a test can see the script under test turn it on.
	/// </summary>
	static GameObject Inactive(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static Idioma Lines()
	{
		Idioma idioma = new GameObject("Texto").AddComponent<Idioma>();
		idioma.gameObject.AddComponent<GUIText>().text = "none";
		idioma.Espanol1 = "Hola";
		idioma.Espanol6 = "Adios";
		idioma.Ingles1 = "Hello";
		idioma.Ingles6 = "Bye";
		return idioma;
	}

	// J2
	[Theory]
	[InlineData(0.3f, "Espanol", "Ingles", "Hola\n\n\n\n\nAdios")]
	[InlineData(0.7f, "Ingles", "Espanol", "Hello\n\n\n\n\nBye")]
	public void ATapOnALanguageSavesItLoadsTheStoryAndTheTextsFollowIt(float x, string key, string other, string text)
	{
		// Spanish button at x 0.3 and English at 0.7, each covering 0.2 of the screen around its
		// centre.
		Button<ElegirIdioma>(0.3f).Espanol = true;
		Button<ElegirIdioma>(0.7f).Ingles = true;
		Engine.Step();

		Tap(0.5f, 0.9f); // between and above the buttons: nothing
		Assert.False(PlayerPrefs.HasKey(key));
		Assert.Null(Engine.LastScene);

		// Tapping a language saves only that key, loads the Historia scene and plays one click.
		Tap(x);
		Assert.True(PlayerPrefs.HasKey(key));
		Assert.False(PlayerPrefs.HasKey(other));
		Assert.Equal("Historia", Engine.LastScene);
		Assert.Single(sounds.played);

		Idioma idioma = Lines();
		Engine.Step();
		Assert.Equal(text, idioma.GetComponent<GUIText>().text);
	}

	[Theory]
	[InlineData(new[] { "Espanol", "Ingles" }, "Hola\n\n\n\n\nAdios")]
	[InlineData(new string[0], "none")]
	public void IdiomaPrefersSpanishAndLeavesTheTextWithoutALanguage(string[] keys, string text)
	{
		foreach (string key in keys) PlayerPrefs.SetInt(key, 0);
		Idioma idioma = Lines();
		Engine.Step();
		Assert.Equal(text, idioma.GetComponent<GUIText>().text);
	}

	// J3
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheSlideFadesInAndShowsNextAfterItsTime(bool otro)
	{
		// The slide starts transparent; tiempo 1 and tiempoSiguiente 2 time the fade and the
		// Siguiente object.
		Historia slide = new GameObject("Slide").AddComponent<Historia>();
		slide.gameObject.AddComponent<GUITexture>().color = new Color(1, 1, 1, 0);
		slide.Siguiente = Inactive("Siguiente");
		slide.extra = Inactive("Extra");
		slide.tiempo = 1;
		slide.tiempoSiguiente = 2;
		slide.otro = otro;

		// After 1.75 seconds the fade has reached alpha 0.18 (checked to 3 decimals), Siguiente is
		// still off, and extra is on only when otro is set.
		Engine.Run(1.75f, 0.1f);
		Assert.Equal(0.18f, slide.GetComponent<GUITexture>().color.a, 3);
		Assert.False(slide.Siguiente.activeSelf);
		Assert.Equal(otro, slide.extra.activeSelf);

		// By 2.15 seconds, past tiempoSiguiente, Siguiente is on; eight more seconds take alpha to
		// at least 1.
		Engine.Run(0.4f, 0.1f);
		Assert.True(slide.Siguiente.activeSelf);
		Engine.Run(8, 0.1f);
		Assert.True(slide.GetComponent<GUITexture>().color.a >= 1);
	}

	// J22
	static GameObject Ads()
	{
		// Puts the interstitial script and Anuncio on one object, the object the ad test later
		// checks survives a scene load.
		GameObject go = new GameObject("Anuncio");
		go.AddComponent<GoogleMobileAdsDemoScript>();
		go.AddComponent<global::Anuncio>();
		return go;
	}

	[Fact]
	public void AnAdLoadsAndAButtonWithTheAdFlagShowsItThreeSecondsLaterThenANewOneLoads()
	{
		GameObject ads = Ads();
		BotonGui boton = Button<BotonGui>();
		boton.nivel = "Casa";
		boton.Anuncio = true;
		// Runs 6.2 seconds so an interstitial is loaded before the tap.
		Engine.Run(6.2f, 0.1f);
		object first = GoogleMobileAdsDemoScript.interstitial;
		Assert.NotNull(first);

		Engine.Seed(3); // seed 3 rolls at least 20
		Tap();
		Assert.Equal("Casa", Engine.LastScene);
		Assert.False(ads == null); // kept across the scene load
		// The ad shows between 2.8 and 3.2 seconds after the tap; after that a different
		// interstitial is loaded and contar is cleared.
		Engine.Run(2.8f, 0.1f);
		Assert.DoesNotContain("Interstitial ad shown", console.ToString());
		Engine.Run(0.4f, 0.1f);

		Assert.Contains("Interstitial ad shown", console.ToString());
		Assert.NotNull(GoogleMobileAdsDemoScript.interstitial);
		Assert.NotSame(first, GoogleMobileAdsDemoScript.interstitial);
		Assert.False(global::Anuncio.contar);
		Assert.True(ads.GetComponent<global::Anuncio>().Activo);
	}

	[Fact]
	public void ATriggerWithNoAdLoadedLoadsOneInstead()
	{
		Ads();
		Engine.Step();
		// contar is raised directly while no ad has been loaded: after 3.2 seconds nothing is
		// shown, one is loaded and contar is cleared.
		global::Anuncio.contar = true;
		Engine.Run(3.2f, 0.1f);
		Assert.NotNull(GoogleMobileAdsDemoScript.interstitial);
		Assert.False(global::Anuncio.contar);
		Assert.DoesNotContain("Interstitial ad shown", console.ToString());
	}

	[Theory]
	[InlineData(typeof(AnuncioShow), 50)]
	[InlineData(typeof(BotonGui), 20)]
	[InlineData(typeof(BotonMapa), 20)]
	public void ATapTriggersAnAdWhenItsRollReachesTheThreshold(Type kind, int threshold)
	{
		// For each seed 1 to 20 the test draws Range(1, 101), which gives 1 to 100, then reseeds
		// so the button draws the same value; for BotonGui a roll of 20 must set contar and 19
		// must not.
		int hits = 0;
		for (int seed = 1; seed <= 20; seed++)
		{
			Component button = Button(kind);
			kind.GetField("Anuncio")?.SetValue(button, true);
			Engine.Seed(seed);
			int roll = UnityEngine.Random.Range(1, 101);
			Engine.Seed(seed);
			global::Anuncio.contar = false;
			Tap();
			Assert.Equal(roll >= threshold, global::Anuncio.contar);
			if (roll >= threshold) hits++;
			UnityEngine.Object.Destroy(button.gameObject);
			Engine.Step();
		}
		// At least one hit and one miss, so both outcomes were exercised.
		Assert.InRange(hits, 1, 19);
	}

	// J23
	[Theory]
	[InlineData(typeof(BotonGui), "Islas")]
	[InlineData(typeof(BotonGuiCasa), "Islas")]
	[InlineData(typeof(BotonGuiExit), "Menu")]
	[InlineData(typeof(BotonGuiRanking), "Islas")]
	public void ATapOnAGuiButtonLoadsItsScene(Type kind, string scene)
	{
		// Pantalla and CartelBombilla are set so the tap can be seen clearing them; CartelBombilla
		// is skipped for BotonGuiCasa because it blocks that button.
		PlayerPrefs.SetInt("CM", 0);
		PlayerPrefs.SetInt("Pantalla", 1);
		if (kind != typeof(BotonGuiCasa)) PlayerPrefs.SetInt("CartelBombilla", 0);
		Component button = Button(kind);
		// Only types with a nivel field get the scene name; BotonGuiExit loads Menu whatever is
		// set.
		kind.GetField("nivel")?.SetValue(button, "Islas");
		Engine.Step();
		// A tap at (0.1, 0.1) lies outside the button, which spans 0.4 to 0.6, and loads nothing.
		Tap(0.1f, 0.1f);
		Assert.Null(Engine.LastScene);

		Tap();
		Assert.Equal(scene, Engine.LastScene);
		Assert.True(PlayerPrefs.HasKey("Entrar"));
		Assert.False(PlayerPrefs.HasKey("Pantalla"));
		Assert.False(PlayerPrefs.HasKey("CartelBombilla"));
		Assert.False(global::Anuncio.contar);
		Assert.Single(sounds.played);
	}

	[Theory]
	[InlineData(typeof(BotonGui), "Explicacion")]
	[InlineData(typeof(BotonMapa), "Explicacion")]
	[InlineData(typeof(BotonMapa), "Regen")]
	[InlineData(typeof(BotonJuego), "Explicacion")]
	[InlineData(typeof(BotonJuego), "Regen")]
	[InlineData(typeof(BotonGuiCasa), "Tienda")]
	[InlineData(typeof(BotonGuiCasa), "CartelBombilla")]
	[InlineData(typeof(BotonGuiCasa), "Regen")]
	public void ButtonsDoNothingWhileTheirBlockingKeyIsSaved(Type kind, string key)
	{
		// Each case saves one blocking key; every field a type has is filled through reflection,
		// so only that key stops it.
		PlayerPrefs.SetInt("CM", 0);
		PlayerPrefs.SetInt(key, 0);
		Component button = Button(kind);
		button.GetComponent<GUITexture>().color = new Color(1, 1, 1, 0.2f);
		kind.GetField("nivel")?.SetValue(button, "Islas");
		kind.GetField("nivelHistoria")?.SetValue(button, "Islas");
		kind.GetField("Historia")?.SetValue(button, true);
		kind.GetField("numero")?.SetValue(button, 0.5f);
		Engine.Step();
		Tap();
		Engine.Step();
		Assert.Null(Engine.LastScene);
		Assert.Empty(sounds.played);
		// BotonGuiCasa, when blocked by any key but Tienda, ends with texture alpha 0.5 instead of
		// the 0.2 set above.
		if (kind == typeof(BotonGuiCasa) && key != "Tienda") Assert.Equal(0.5f, button.GetComponent<GUITexture>().color.a);
	}

	[Theory]
	[InlineData(typeof(BotonNivel), 0, true, "Batalla")]
	[InlineData(typeof(BotonRanking), 0, true, "Batalla")]
	[InlineData(typeof(BotonNivel), 3, true, null)]
	[InlineData(typeof(BotonRanking), 0, false, null)]
	public void AClickOverALevelButtonsColliderLoadsItsScene(Type kind, float x, bool click, string scene)
	{
		// A camera at z -10 faces a 1-unit box collider at the origin: a click over x 0 hits it,
		// over x 3 misses, and an unpressed mouse loads nothing.
		GameObject camera = new GameObject("Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		GameObject button = new GameObject("Nivel");
		button.AddComponent<BoxCollider>();
		kind.GetField("Nivel").SetValue(button.AddComponent(kind), "Batalla");
		Engine.Step();

		Vector3 over = camera.GetComponent<Camera>().WorldToScreenPoint(new Vector3(x, 0, 0));
		Engine.Mouse(over, click);
		Engine.Step();
		Engine.Step();
		Assert.Equal(scene, Engine.LastScene);
	}

	[Theory]
	[InlineData("Dungeon", 4, null)]
	[InlineData("Dungeon", 5, "Cueva")]
	[InlineData("Arena", 4, null)]
	[InlineData("Arena", 5, "Lobby")]
	public void TheMapKeepsDungeonAndArenaLockedBelowLevelFive(string mode, int level, string scene)
	{
		// Below level 5 the Lock shows and the tap does nothing, keeping Pantalla; at 5 the mode's
		// scene loads, its key is saved, the drag is turned on and Pantalla is cleared.
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("Pantalla", 0);
		BotonMapa mapa = Button<BotonMapa>();
		mapa.Lock = new GameObject("Lock");
		mapa.nivelDungeon = "Cueva";
		mapa.nivelArena = "Lobby";
		typeof(BotonMapa).GetField(mode).SetValue(mapa, true);
		TouchDragIslas.Activo = false;

		Engine.Step();
		Assert.Equal(scene == null, mapa.Lock.activeSelf);
		Tap();
		Assert.Equal(scene, Engine.LastScene);
		Assert.Equal(scene != null, PlayerPrefs.HasKey(mode));
		Assert.Equal(scene != null, TouchDragIslas.Activo);
		Assert.Equal(scene == null, PlayerPrefs.HasKey("Pantalla"));
	}

	[Fact]
	public void TheMapsStoryButtonEndsTheFirstVisitAndItsMapButtonOpensTheMenu()
	{
		PlayerPrefs.SetInt("PrimeraVez", 0);
		BotonMapa historia = Button<BotonMapa>(0.3f);
		historia.Historia = true;
		historia.nivelHistoria = "Islas";
		BotonJuego mapa = Button<BotonJuego>(0.7f);
		mapa.Mapa = true;
		mapa.Menu = Inactive("Menu");
		Engine.Step();

		// The map button opens the inactive Menu and saves Tienda without loading a scene.
		Tap(0.7f);
		Assert.True(mapa.Menu.activeSelf);
		Assert.True(PlayerPrefs.HasKey("Tienda"));
		Assert.Null(Engine.LastScene);

		// The story button then loads nivelHistoria, saves Explicacion2 and removes PrimeraVez.
		Tap(0.3f);
		Assert.Equal("Islas", Engine.LastScene);
		Assert.True(PlayerPrefs.HasKey("Explicacion2"));
		Assert.False(PlayerPrefs.HasKey("PrimeraVez"));
	}

	[Theory]
	[InlineData("Islas", "Mar")]
	[InlineData("Arena", "Lobby")]
	[InlineData("Dungeon", "Cueva")]
	[InlineData("Historia", "Cuento")]
	public void TheGameMenusButtonsLoadTheirScenesAtAnyLevel(string mode, string scene)
	{
		// Each case sets one mode flag, and its matching field names the scene that must load; no
		// Level key is saved at all.
		BotonJuego juego = Button<BotonJuego>();
		juego.nivelIslas = "Mar";
		juego.nivelArena = "Lobby";
		juego.nivelDungeon = "Cueva";
		juego.nivelHistoria = "Cuento";
		typeof(BotonJuego).GetField(mode).SetValue(juego, true);
		Engine.Step();
		Tap();
		Assert.Equal(scene, Engine.LastScene);
		Assert.True(PlayerPrefs.HasKey("Entrar"));
	}

	// J24
	[Fact]
	public void ASettingsButtonSetsAndClearsItsKeysAndSwapsPanels()
	{
		// Spanish is saved first; the button must swap it for English and flip the two panels.
		PlayerPrefs.SetInt("Espanol", 0);
		BotonMenuAjustes ajuste = Button<BotonMenuAjustes>();
		ajuste.PonerPrefs = "Ingles";
		ajuste.QuitarPrefs = "Espanol";
		ajuste.Activar = Inactive("Ingles activo");
		ajuste.DesActivar = new GameObject("Espanol activo");
		Idioma idioma = Lines();
		Engine.Step();
		Assert.Equal("Hola\n\n\n\n\nAdios", idioma.GetComponent<GUIText>().text);

		// Idioma has already drawn Spanish, and one step after the tap it shows English, so it
		// picks up a language change made after it started.
		Tap();
		Engine.Step();
		Assert.True(PlayerPrefs.HasKey("Ingles"));
		Assert.False(PlayerPrefs.HasKey("Espanol"));
		Assert.True(ajuste.Activar.activeSelf);
		Assert.False(ajuste.DesActivar.activeSelf);
		Assert.Equal("Hello\n\n\n\n\nBye", idioma.GetComponent<GUIText>().text);
	}

	[Theory]
	[InlineData("Espanol", 0)]
	[InlineData("Ingles", 4211)]
	public void BorrarWipesTheSaveButTheLanguageAndOnlineIdsAndLoadsTheMenu(string language, int online)
	{
		// The language key, ID and Online, when set, survive; with no Online key GetInt returns 0,
		// which matches online 0.
		PlayerPrefs.SetInt(language, 0);
		if (online > 0) PlayerPrefs.SetInt("Online", online);
		PlayerPrefs.SetInt("ID", 4211);
		PlayerPrefs.SetInt("Coins", 500);
		PlayerPrefs.SetString("Nombre", "Pepe");
		PlayerPrefs.SetInt("NG", 0);
		Button<Borrar>();
		Engine.Step();
		Tap();

		Assert.Equal("Menu", Engine.LastScene);
		Assert.True(PlayerPrefs.HasKey(language));
		Assert.Equal(4211, PlayerPrefs.GetInt("ID"));
		Assert.Equal(online > 0, PlayerPrefs.HasKey("Online"));
		Assert.Equal(online, PlayerPrefs.GetInt("Online"));
		foreach (string key in new[] { "Coins", "Nombre", "NG" }) Assert.False(PlayerPrefs.HasKey(key));
	}

	[Fact]
	public void TheCheatButtonsClearTheFightKeysAndAddCoinsOrKillTheEnemy()
	{
		// By the first step Arena and TipoEnemigo are already deleted.
		PlayerPrefs.SetInt("Arena", 0);
		PlayerPrefs.SetInt("TipoEnemigo", 2);
		Player.Coins = 30;
		Enemigo.VidaE = 120;
		EnemigoDungeon.VidaE = 80;
		Button<BorrarDinero>(0.3f);
		Button<BorrarInstaKill>(0.7f);
		Engine.Step();
		Assert.False(PlayerPrefs.HasKey("Arena"));
		Assert.False(PlayerPrefs.HasKey("TipoEnemigo"));

		// BorrarDinero adds 1000 coins (30 to 1030) and leaves the enemy alone; BorrarInstaKill
		// then drops both enemy healths to zero or below without touching coins.
		Tap(0.3f);
		Assert.Equal(1030, Player.Coins);
		Assert.Equal(120, Enemigo.VidaE);
		Tap(0.7f);
		Assert.Equal(1030, Player.Coins);
		Assert.True(Enemigo.VidaE <= 0 && EnemigoDungeon.VidaE <= 0);
	}
}
