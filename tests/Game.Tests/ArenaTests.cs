// J14 (online arena lobby) and J15 (online arena match) against the game server stand-in. The
// engine runs one side; the other player is played by sending the pages its game would send.
using System;
using System.IO;
using System.Net.Http;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds the scene objects it needs by hand, writes the PlayerPrefs the scripts read,
/// drives the engine and reads the outcome from Engine.LastScene, PlayerPrefs and the server's
/// Total page; server comes from ServerTest and offers Port, Stop and Start.
/// </summary>
public class ArenaTests : ServerTest
{
	/// <summary>
	/// One client shared by all tests, used for the pages sent in place of the other player and for
	/// reading Total.
	/// </summary>
	static readonly HttpClient http = new HttpClient();
	const string Id = "4321";
	/// <summary>
	/// Not a constant because one theory sets a password with reserved characters; Page and InGame
	/// both read it, so it must be set before Match or CreatorGame runs.
	/// </summary>
	string pass = "abc";

	string Page(string page, string query)
	{
		// Escapes only the password: Page("Total", "") asks for Total.php?&id=4321&password=abc,
		// and a&b c goes as a%26b%20c; the query goes as written, quotes included, and Result
		// blocks until the answer arrives.
		return http.GetStringAsync("http://127.0.0.1:" + server.Port + "/" + page + ".php?" + query + "&id=" + Id + "&password=" + Uri.EscapeDataString(pass)).Result;
	}

	// Total.php by index: 3 vidauno, 4 playerposuno, 5 escudouno, 9 vidados, 10 playerposdos,
	// 11 escudodos, 12 turno, 13 ataque, 26/27 elements, 28 imbuno, 29 imbdos.
	string[] Game()
	{
		// Split on single spaces, so the indices above hold only while no field contains a space.
		return Page("Total", "").Split(' ');
	}

	static GameObject O(string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		// A new object is already active, so true changes nothing; false leaves components added
		// later unawoken until the object is activated, since AddComponent awakes only in an
		// active hierarchy.
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, bool active = true) where T : Component
	{
		return O(name, active).AddComponent<T>();
	}

	/// <summary>
	/// ID 4321 matches Id, and the colour 0.5, 0.25, 1 equals CreatorGame's 50/25/100 in percent,
	/// which the joiner test expects on its enemy; clase is the class key set to 1, such as Mago or
	/// Guerrero.
	/// </summary>
	static void Save(string name, int element, int life, string clase)
	{
		PlayerPrefs.SetString("Nombre", name);
		PlayerPrefs.SetInt("ID", 4321);
		PlayerPrefs.SetFloat("ColorR", 0.5f);
		PlayerPrefs.SetFloat("ColorG", 0.25f);
		PlayerPrefs.SetFloat("ColorB", 1);
		PlayerPrefs.SetInt("ElementoPlayer", element);
		PlayerPrefs.SetInt("Armas", 1);
		PlayerPrefs.SetInt("Escudos", 2);
		PlayerPrefs.SetInt("VidaTotal2", life);
		PlayerPrefs.SetFloat("Defensa2", 0.8f);
		PlayerPrefs.SetInt("Ataque2", 60);
		PlayerPrefs.SetInt("Magia2", 40);
		PlayerPrefs.SetInt(clase, 1);
	}

	// ---- J14: lobby ----

	static T Button<T>(T component) where T : MonoBehaviour
	{
		// Puts the control in the middle of the screen, 0.2 by 0.1 in size, where Tap presses.
		component.transform.position = new Vector3(0.5f, 0.5f, 0);
		component.transform.localScale = new Vector3(0.2f, 0.1f, 1);
		return component;
	}

	static void Tap()
	{
		// Pixel (400, 240) is the centre of the 800 by 480 screen; the half second that follows
		// gives the press and any request it starts time to finish.
		Engine.Touch(new Touch { position = new Vector2(400, 240), phase = TouchPhase.Began });
		Engine.Run(0.5f, 0.1f);
	}

	/// <summary>
	/// Builds the data object, a create or join button pointing at it, the name and password fields
	/// and a fading warning text, taps the button once and returns the warning for checking.
	/// </summary>
	GUIText Lobby(bool crear, string juego, string pass, bool borrar = true)
	{
		MandarDatoArena datos = Add<MandarDatoArena>("Datos");
		datos.borrar = borrar;
		GameObject b = O("Boton");
		b.AddComponent<GUITexture>();
		BotonGUIMenu menu = Button(b.AddComponent<BotonGUIMenu>());
		menu.Objeto = datos.gameObject;
		menu.CrearJuegoOk = crear;
		menu.UnirseJuegoOk = !crear;
		menu.TextoNombre = Add<Text>("TextoNombre");
		menu.TextoNombre.text = juego;
		menu.TextoPass = Add<Text>("TextoPass");
		menu.TextoPass.text = pass;
		GUIText aviso = Add<GUIText>("Aviso");
		Desvanecer fade = aviso.gameObject.AddComponent<Desvanecer>();
		fade.Textura = false;
		fade.Texto = true;
		fade.numero = 1;
		menu.Aviso = aviso.gameObject;
		Engine.Step(0.1f);
		Tap();
		return aviso;
	}

	void CreatorGame(string eleuno = "2", string vidauno = "100")
	{
		// Uploads side one directly as Ana with colour 50/25/100, weapon 1, shield 2, helmet 0 and
		// defence 80, so a test can join or play without driving a second lobby.
		Page("CrearJuego", "nombreuno=Ana&unor=50&unog=25&unob=100&eleuno=" + eleuno + "&armuno=1&escuno=2&casuno=0&vidauno=" + vidauno + "&defensauno=80");
	}

	[Fact]
	public void CreatingAGameStoresItAndLoadsTorneo()
	{
		Save("Ana", 3, 100, "Mago");
		Lobby(true, "", "abc");

		Assert.Equal("Torneo", Engine.LastScene);
		Assert.Equal(1, PlayerPrefs.GetInt("Status"));
		Assert.Equal("4321", PlayerPrefs.GetString("NombreID"));
		Assert.Equal("abc", PlayerPrefs.GetString("Password"));
		Assert.Equal(4321, PlayerPrefs.GetInt("Online"));
		// The first four fields hold the name, the defence 0.8 as 80 and the life twice; 12 and 13
		// hold turn and attack, both 0 before any move, 14 to 16 the colour, 20 to 22 the set 1,
		// 2, 0, and 26 the element 3.
		string[] game = Game();
		Assert.Equal(new[] { "Ana", "80", "100", "100" }, game[..4]);
		Assert.Equal(new[] { "0", "0", "50", "25", "100" }, game[12..17]);
		Assert.Equal(new[] { "1", "2", "0" }, game[20..23]);
		Assert.Equal("3", game[26]);
	}

	[Fact]
	public void ReturningCreatorUpdatesItsUploadedGame()
	{
		CreatorGame();
		Save("Ana", 3, 150, "Mago");
		// With Online already holding the ID and borrar false, the test expects the new life 150
		// to replace 100 in both life fields.
		PlayerPrefs.SetInt("Online", 4321);
		Lobby(true, "", "abc", false);

		Assert.Equal("Torneo", Engine.LastScene);
		Assert.Equal(new[] { "Ana", "80", "150", "150" }, Game()[..4]);
	}

	[Fact]
	public void EjecutarRetriesAJoinOnceTheGameExists()
	{
		Save("Bea", 4, 120, "Guerrero");
		Lobby(false, Id, "abc");
		// The game does not exist yet, so the first join loads no scene.
		Assert.Null(Engine.LastScene);

		CreatorGame();
		GameObject b = O("Unirse");
		b.AddComponent<GUITexture>();
		Ejecutar ejecutar = Button(b.AddComponent<Ejecutar>());
		// Reuses the Datos object Lobby built, so the retry works from the same data object.
		ejecutar.Objeto = GameObject.Find("Datos");
		ejecutar.UnirseJuego = true;
		Engine.Step(0.1f);
		Tap();

		Assert.Equal("Torneo", Engine.LastScene);
		Assert.Equal(2, PlayerPrefs.GetInt("Status"));
		// Side two's fields start at index 6, name first.
		Assert.Equal("Bea", Game()[6]);
	}

	[Fact]
	public void JoiningWithTheRightPasswordFillsSideTwo()
	{
		CreatorGame();
		Save("Bea", 4, 120, "Guerrero");
		Lobby(false, Id, "abc");

		Assert.Equal("Torneo", Engine.LastScene);
		Assert.Equal(2, PlayerPrefs.GetInt("Status"));
		Assert.Equal(Id, PlayerPrefs.GetString("NombreID"));
		string[] game = Game();
		Assert.Equal(new[] { "Bea", "80", "120", "120" }, game[6..10]);
		// Either side may get the first turn, so both values pass.
		Assert.Contains(game[12], new[] { "1", "2" });
		Assert.Equal("4", game[27]);
	}

	/// <summary>
	/// The two-character and eleven-character passwords are refused with a warning; xyz has a valid
	/// length but is wrong for the existing game, so the join is tried and fails.
	/// </summary>
	[Theory]
	[InlineData(true, "ab", "The Password is too short")]
	[InlineData(false, "ab", "The Password is too short")]
	[InlineData(true, "abcdefghijk", "The Password is too long")]
	[InlineData(false, "xyz", "Loading...")]
	public void BadPasswordsAreRefused(bool crear, string pass, string aviso)
	{
		if (!crear) CreatorGame();
		Save("Bea", 4, 120, "Guerrero");
		// Captures console output to read what the game logs, restored in finally so a failing
		// assertion does not leave later tests writing into this buffer.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			Assert.Equal(aviso, Lobby(crear, Id, pass).text);
		}
		finally
		{
			Console.SetOut(console);
		}

		Assert.Null(Engine.LastScene);
		Assert.False(PlayerPrefs.HasKey("Status"));
		// A length outside 3 to 10 stops before any form is saved; otherwise the request is made
		// and the log holds the refusal.
		if (pass.Length < 3 || pass.Length > 10)
			Assert.False(PlayerPrefs.HasKey(crear ? "FormularioCrear" : "FormularioUnirse"));
		else
			Assert.Contains("The ID o Password in wrong...", log.ToString());
		// A refused create leaves no game, so Total's first word is Incorrecto; a refused join
		// leaves side two's field at index 8 at 0.
		Assert.Equal(crear ? "Incorrecto" : "0", Game()[crear ? 0 : 8]);
	}

	// ---- J15: match ----

	PlayerArena player;
	GameObject skills, enemigo, cartelEsperando, escudoEnemigo, imbuido;
	GUIText vida, vidaEnemigo, acierto;
	Renderer colorEnemigo;
	ParticleSystem particulas;
	GUITexture barraEnemigo;

	static GameObject With<T>(string name, bool active = true) where T : Component
	{
		return Add<T>(name, active).gameObject;
	}

	// The arena scene: the player with PlayerArena, its eyes, the enemy, bars, texts, effects.
	void Arena()
	{
		Add<GUIText>("TEXTOARENA");
		// Unprefixed names are this side's set and 2-prefixed ones the opponent's; all start
		// disabled so a test can check which ones the match turns on, such as 2Arma1 for an
		// opponent with weapon 1.
		foreach (string item in new[] { "Arma1", "Escudo2", "Casco0", "2Arma1", "2Escudo2", "2Casco0", "Arma3", "Escudo1", "Casco2", "2Arma3", "2Escudo1", "2Casco2" })
			Add<Renderer>(item).enabled = false;
		player = Add<PlayerArena>("Player");
		player.gameObject.AddComponent<Animation>();
		player.Ojos = Eyes("Ojos", true);
		player.OjosEnemigo = Eyes("OjosEnemigo", false);
		// Skills, the enemy, its shadow and its bar start inactive; the match tests check that
		// they get switched on.
		player.Skills = skills = O("Skills", false);
		player.Enemigo = enemigo = With<Animation>("Enemigo", false);
		colorEnemigo = enemigo.AddComponent<Renderer>();
		enemigo.AddComponent<ColorEnemigo>();
		player.SombraEnemigo = O("SombraEnemigo", false);
		player.BarraEnemigo = Bar("BarraEnemigo", false, false);
		barraEnemigo = player.BarraEnemigo.GetComponent<GUITexture>();
		Bar("BarraPlayer", true, true);
		player.Curar = With<GUIText>("Curar");
		player.Acierto = With<GUIText>("Acierto");
		acierto = player.Acierto.GetComponent<GUIText>();
		player.Fallo = With<GUIText>("Fallo");
		foreach (GameObject g in new[] { player.Curar, player.Acierto, player.Fallo }) g.AddComponent<Animation>();
		player.EscudoPlayer = O("EscudoPlayer", false);
		player.EscudoEnemigo = escudoEnemigo = O("EscudoEnemigo", false);
		player.EfectosPlayer = O("EfectosPlayer");
		player.EfectosEnemigo = O("EfectosEnemigo");
		player.MagiaFuego = With<Animation>("MagiaFuego");
		player.MagiaHielo = With<Animation>("MagiaHielo");
		player.MagiaRayo = With<Animation>("MagiaRayo");
		player.MagiaTierra = With<Animation>("MagiaTierra");
		player.imbuido = imbuido = O("imbuido", false);
		player.imbuido2 = O("imbuido2", false);
		player.CartelFinal = With<Animation>("CartelFinal");
		player.Reloj = With<GUIText>("Reloj");
		player.Reloj2 = With<GUIText>("Reloj2");
		player.CartelEsperando = cartelEsperando = O("CartelEsperando");
		player.moneda = With<Animation>("Moneda");
		// A prefab is never active in the hierarchy, and its copies are not marked as prefabs, so
		// FindGameObjectsWithTag counts only spawned chests; all four chest slots share this one
		// Rigidbody.
		GameObject cofre = Engine.MakePrefab(O("Cofre"));
		cofre.tag = "Cofre";
		player.Cofre1 = player.Cofre2 = player.Cofre3 = player.Cofre4 = cofre.AddComponent<Rigidbody>();
		particulas = Add<ParticleSystem>("Particulas");
		particulas.gameObject.AddComponent<ColorParticulas>().Player = true;
		vida = Add<GUIText>("Vida");
		vida.gameObject.AddComponent<CogerInt>().VidaArena = true;
		vidaEnemigo = Add<GUIText>("VidaEnemigo");
		vidaEnemigo.gameObject.AddComponent<CogerInt>().VidaArenaEnemigo = true;
	}

	static GameObject Eyes(string name, bool isPlayer)
	{
		// Each eye object gets its own inactive Sangre object; Player and Enemigo are set
		// opposite, one eye object per side.
		GameObject eyes = With<Renderer>(name);
		OjosArena ojos = eyes.AddComponent<OjosArena>();
		ojos.Sangre = O(name + "Sangre", false);
		ojos.Player = isPlayer;
		ojos.Enemigo = !isPlayer;
		return eyes;
	}

	static GameObject Bar(string name, bool isPlayer, bool active)
	{
		GameObject bar = With<GUITexture>(name, active);
		BarraVidaArena barra = bar.AddComponent<BarraVidaArena>();
		barra.P = isPlayer;
		barra.vida = true;
		barra.escala_x = 0.5f;
		return bar;
	}

	// What the lobby saves on entering the game as creator (1) or joiner (2).
	void InGame(int status)
	{
		PlayerPrefs.SetInt("Status", status);
		PlayerPrefs.SetString("NombreID", Id);
		PlayerPrefs.SetString("Password", pass);
	}

	void Wait(float seconds)
	{
		Engine.Run(seconds, 0.1f);
	}

	[Fact]
	public void CreatorPlaysAMatchAndWinsAChest()
	{
		// Side one is uploaded with element 0 while the local profile holds 2; the imbue check
		// below expects the local 2.
		CreatorGame("0");
		Save("Ana", 2, 100, "Guerrero");
		InGame(1);
		Arena();
		Wait(2);
		Assert.True(cartelEsperando.activeSelf);

		// The second player joins with its colour, set and element; the creator has the first turn.
		Page("UnirseJuego", "nombredos='Bea'&dosr=10&dosg=20&dosb=30&eledos='1'&armdos=1&escdos=2&casdos=0&vidados='120'&turno=1&defensados=50");
		// turno=1 gives the creator the first move, so the coin ends on MonedaCara and the skills
		// open.
		Wait(8);
		Assert.False(cartelEsperando.activeSelf);
		Assert.True(enemigo.activeSelf);
		Assert.Equal("MonedaCara", player.moneda.GetComponent<Animation>().played[^1]);
		Assert.True(skills.activeSelf);
		Assert.Equal("100 / 100", vida.text);
		Assert.Equal("120 / 120", vidaEnemigo.text);
		// The opponent's 10/20/30 in percent becomes the colour 0.1, 0.2, 0.3.
		Assert.Equal(new Color(0.1f, 0.2f, 0.3f), colorEnemigo.material.color);
		Assert.True(GameObject.Find("2Arma1").GetComponent<Renderer>().enabled);

		// Attack: the hit lowers side two's life on the server and hands the turn over.
		player.StartCoroutine(player.Atq());
		Wait(4);
		string[] game = Game();
		Assert.Equal("2", game[12]);
		int hit = int.Parse(game[13]);
		// Worked case: a hit of 50 leaves 70 at index 9, 70 / 120 on screen and a bar of 0.5 × 800
		// × 70 / 120 ≈ 233.33 pixels, checked to two decimals.
		Assert.InRange(hit, 45, 60);
		Assert.Equal((120 - hit).ToString(), game[9]);
		Assert.False(skills.activeSelf);
		Assert.Equal(hit.ToString(), acierto.text);
		Assert.Equal((120 - hit) + " / 120", vidaEnemigo.text);
		Assert.Equal(0.5f * 800 * (120 - hit) / 120, barraEnemigo.pixelInset.width, 2);

		// The opponent raises its shield: the creator sees it and gets the turn back.
		Page("UpdateEscudo", "escudouno='0'&escudodos='1'&playerpos='0'&turno='1'");
		Wait(4);
		Assert.True(escudoEnemigo.activeSelf);
		Assert.True(skills.activeSelf);

		// A warrior's magic imbues its weapon with its element (2, ice).
		player.StartCoroutine(player.Mag());
		Wait(4);
		game = Game();
		// Index 4 is side one's position code, 7 after the imbue, and 28 its imbue element.
		Assert.Equal(new[] { "7", "2" }, new[] { game[4], game[28] });
		Assert.True(imbuido.activeSelf);
		Assert.True(particulas.enableEmission);
		Assert.Equal(new Color(0, 0.5f, 1), particulas.startColor);

		// The opponent hits back.
		Page("UpdateAtaque", "playerposuno='0'&imbuno='2'&imbdos='0'&playerposdos='1'&vidauno='70'&vidados='" + (120 - hit) + "'&ataque='30'&turno='1'&escudouno='0'&escudodos='1'");
		Wait(5);
		Assert.Equal("70 / 100", vida.text);
		Assert.True(skills.activeSelf);

		// The imbued ice attack on a fire pet (5-6 x attack, halved by the shield) ends the match.
		player.StartCoroutine(player.Atq());
		// Position 8 marks the finishing attack; exactly one chest must appear and no scene is
		// loaded.
		Wait(10);
		game = Game();
		Assert.Equal("8", game[4]);
		Assert.True(int.Parse(game[9]) <= 0);
		Assert.Single(GameObject.FindGameObjectsWithTag("Cofre"));
		Assert.Null(Engine.LastScene);
		Assert.False(skills.activeSelf);
	}

	[Fact]
	public void JoinerPlaysAMatchAndLoses()
	{
		// The creator is uploaded with element 4, and this side joins as a mage of element 3 with
		// set 3/1/2 against the creator's 1/2/0.
		CreatorGame("4");
		Save("Bea", 3, 120, "Mago");
		InGame(2);
		Page("UnirseJuego", "nombredos='Bea'&dosr=10&dosg=20&dosb=30&eledos='3'&armdos=3&escdos=1&casdos=2&vidados='120'&turno=1&defensados=50");
		Arena();
		Wait(8);
		Assert.True(enemigo.activeSelf);
		// Turn 1 belongs to the creator, so this side sees MonedaCruz and its skills stay closed.
		Assert.Equal("MonedaCruz", player.moneda.GetComponent<Animation>().played[^1]);
		Assert.False(skills.activeSelf);
		Assert.Equal("120 / 120", vida.text);
		Assert.Equal("100 / 100", vidaEnemigo.text);
		// The enemy is the creator, whose 50/25/100 becomes 0.5, 0.25, 1.
		Assert.Equal(new Color(0.5f, 0.25f, 1), colorEnemigo.material.color);
		Assert.True(GameObject.Find("Arma3").GetComponent<Renderer>().enabled);
		Assert.True(GameObject.Find("2Escudo2").GetComponent<Renderer>().enabled);

		// The creator attacks first; the hit shows and the turn comes over.
		Page("UpdateAtaque", "playerposuno='1'&imbuno='0'&imbdos='0'&playerposdos='0'&vidauno='100'&vidados='80'&ataque='40'&turno='2'&escudouno='0'&escudodos='0'");
		Wait(5);
		Assert.Equal("80 / 120", vida.text);
		Assert.Equal("40", acierto.text);
		Assert.True(skills.activeSelf);

		// A mage's magic casts its element (3, lightning; weak on earth: 1.5-2 x magic).
		player.StartCoroutine(player.Mag());
		Wait(5);
		string[] game = Game();
		Assert.Equal(new[] { "5", "1" }, new[] { game[10], game[12] });
		int left = int.Parse(game[3]);
		// 40 magic × 1.5 to 2 × the creator's defence 0.8 is 48 to 64, so side one keeps 36 to 52;
		// index 10 is this side's position, 5 for a mage of element 3, and the turn goes back to
		// 1.
		Assert.InRange(left, 100 - 64, 100 - 48);
		Assert.Equal(left + " / 100", vidaEnemigo.text);
		Assert.Equal("Magia", player.MagiaRayo.GetComponent<Animation>().played[^1]);
		Assert.False(skills.activeSelf);

		// The creator's earth magic brings this side to 0: its Final loads "GameOver", no chest.
		Animation tierra = player.MagiaTierra.GetComponent<Animation>();
		// vidados -5 puts this side below zero, and the enemy's earth magic plays as MagiaEnemigo.
		Page("UpdateMagia", "playerposuno='6'&playerposdos='0'&vidauno='" + left + "'&vidados='-5'&ataque='85.5'&imbuno='0'&imbdos='0'&turno='2'&escudouno='0'&escudodos='0'");
		Wait(10);
		Assert.Equal("MagiaEnemigo", tierra.played[^1]);
		Assert.Equal("GameOver", Engine.LastScene);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Cofre"));
	}

	// ---- the rules behind J15, from the creator's side once it has the turn ----

	// Bea (element eledos, 120 life, defence 50) joins; with shield she opens with her shield.
	void Match(string clase, int elemento, string eledos, bool shield = false)
	{
		CreatorGame();
		Save("Ana", elemento, 100, clase);
		InGame(1);
		// turno 2 lets Bea open when she shields; the UpdateEscudo below then gives the turn back
		// to 1.
		Page("UnirseJuego", "nombredos='Bea'&dosr=10&dosg=20&dosb=30&eledos='" + eledos + "'&armdos=1&escdos=2&casdos=0&vidados='120'&turno=" + (shield ? 2 : 1) + "&defensados=50");
		Arena();
		Wait(1);
		if (shield) Page("UpdateEscudo", "escudouno='0'&escudodos='1'&playerpos='0'&turno='1'");
		Wait(8);
		Assert.True(skills.activeSelf);
	}

	[Theory]
	[InlineData(1, false, 45, 60)]
	[InlineData(1, true, 22, 30)]
	[InlineData(16, false, 0, 0)]
	[InlineData(16, true, 0, 0)]
	public void AttackHitsHalvedByTheShieldOrMisses(int seed, bool shield, int min, int max)
	{
		Match("Guerrero", 2, "1", shield);
		// Seeded once the match is running, so the attack's roll depends on it: 1 gives a hit and
		// 16 a miss, as the rows expect.
		Engine.Seed(seed);
		player.StartCoroutine(player.Atq());
		Wait(5);

		string[] game = Game();
		int hit = int.Parse(game[13]);
		// A shield halves 45 to 60 into 22 to 30, fractions dropped (45 / 2 = 22.5 becomes 22).
		Assert.InRange(hit, min, max);
		Assert.Equal((120 - hit).ToString(), game[9]);
		// The shield stays up only when the attack misses.
		Assert.Equal(shield && hit == 0 ? "1" : "0", game[11]);
		Assert.Equal("2", game[12]);
		if (hit == 0) Assert.Equal("EnemigoFallo", player.Fallo.GetComponent<Animation>().played[^1]);
	}

	/// <summary>
	/// Rows give this side's element, Bea's element and the factor range, negative for a heal;
	/// element 1 against 0 (3 to 5) takes 60 to 100 and leaves 20 to 60.
	/// </summary>
	[Theory]
	[InlineData(1, "0", 3, 5)]
	[InlineData(1, "4", 4, 5)]
	[InlineData(1, "3", 2.5f, 3)]
	[InlineData(1, "2", 1.5f, 2)]
	[InlineData(4, "3", 4, 5)]
	[InlineData(2, "2", -2, -1.5f)]
	public void MagicFollowsTheElementTableAndHealsUpToTotalLife(int elemento, string eledos, float min, float max)
	{
		Match("Mago", elemento, eledos);
		player.StartCoroutine(player.Mag());
		Wait(5);

		// 40 magic x the element's factor x Bea's defence 50 %; a heal stops at her 120.
		string[] game = Game();
		// The position code is the element plus 2, so 5 for element 3.
		Assert.Equal((elemento + 2).ToString(), game[4]);
		int life = int.Parse(game[9]);
		// Bea is already at her full 120, so a heal must leave her there.
		if (min < 0) Assert.Equal(120, life);
		else Assert.InRange(life, 120 - (int)(20 * max), 120 - (int)(20 * min));
	}

	// A password with characters that a URL reserves reaches the server whole with every move.
	[Theory]
	[InlineData("Atq")]
	[InlineData("Def")]
	[InlineData("Mag")]
	public void EveryMoveSendsAPasswordWithReservedCharactersWhole(string move)
	{
		// Page escapes the password when the game is created, so the server holds a&b c; the turn
		// passes to 2 only if the move sends it unchanged.
		pass = "a&b c";
		Match("Mago", 3, "0");
		player.StartCoroutine(move == "Atq" ? player.Atq() : move == "Def" ? player.Def() : player.Mag());
		Wait(5);

		Assert.Equal("2", Game()[12]);
	}

	// Damage that truncates to 0 (1 attack or magic, element factor 1.5-2, defence 50 %) heals
	// nothing and kills nothing.
	[Theory]
	[InlineData("Guerrero")]
	[InlineData("Mago")]
	public void DamageThatTruncatesToZeroLeavesTheLifeAsItIs(string clase)
	{
		Match(clase, 1, "2");
		// Lowered after the match is set up; 1 × 1.5 × 0.5 = 0.75 truncates to 0.
		PlayerPrefs.SetInt(clase == "Mago" ? "Magia2" : "Ataque2", 1);
		player.StartCoroutine(player.Mag());
		Wait(4);
		// A warrior's magic only imbues, so the turn has to come back and an attack has to follow
		// to deal the damage.
		if (clase == "Guerrero")
		{
			Page("UpdateEscudo", "escudouno='0'&escudodos='1'&playerpos='0'&turno='1'");
			Wait(4);
			player.StartCoroutine(player.Atq());
			Wait(4);
		}

		Assert.Equal("120", Game()[9]);
	}

	[Fact]
	public void WarriorsImbuedAttackOnItsOwnElementHealsUpToTotalLife()
	{
		// Ice (2) against element 2 heals; Bea is full, so the test expects position 8, life 120
		// and the imbue field back at 0.
		Match("Guerrero", 2, "2");
		player.StartCoroutine(player.Mag());
		Wait(4);
		Page("UpdateEscudo", "escudouno='0'&escudodos='1'&playerpos='0'&turno='1'");
		Wait(4);
		Engine.Seed(1);
		player.StartCoroutine(player.Atq());
		Wait(4);

		string[] game = Game();
		Assert.Equal(new[] { "8", "120", "0" }, new[] { game[4], game[9], game[28] });
	}

	[Fact]
	public void AFailedMagicRequestIsSentAgainAsMagic()
	{
		Match("Mago", 3, "0");
		// The move made while the server is down fails; restarting on the same port lets the
		// resend arrive, and the test expects it as magic (position 5) with the turn passed to 2.
		int port = server.Port;
		server.Stop();
		player.StartCoroutine(player.Mag());
		Wait(1);
		server.Start(port);
		Wait(5);

		Assert.Equal(new[] { "5", "2" }, new[] { Game()[4], Game()[12] });
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ARunOutClockEndsTheMatch(bool mine)
	{
		Match("Guerrero", 2, "1");
		// Mine runs out this side's own clock, and the other case the opponent's.
		if (mine)
		{
			// This side's 60 s ran out (the wall clock the game reads): it loses.
			PlayerPrefs.SetInt("TiempoPlayerArena", PlayerPrefs.GetInt("TiempoArena") - 1);
			Wait(8);
			Assert.Equal("GameOver", Engine.LastScene);
			return;
		}
		// After its move this side waits; once its own clock has been off 60 s and the other's
		// 90 s are out, it wins.
		player.StartCoroutine(player.Atq());
		// 61 s covers this side's own 60; no chest yet, since the opponent's time has not been run
		// out.
		Wait(61);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Cofre"));
		PlayerPrefs.SetInt("TiempoEnemigoArena", PlayerPrefs.GetInt("TiempoArena") - 1);
		Wait(5);
		Assert.Single(GameObject.FindGameObjectsWithTag("Cofre"));
		Assert.Null(Engine.LastScene);
	}
}
