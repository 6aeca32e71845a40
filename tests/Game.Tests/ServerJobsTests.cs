// J4 (new game with a registered name) and J16 (ranking), against the game server stand-in.
using System.Net.Http;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServerJobsTests : ServerTest
{
	/// <summary>
	/// Static, so one client serves every test in the class.
	/// </summary>
	static readonly HttpClient http = new HttpClient();

	// What another phone already stored on the server (a player with that name, level and stats).
	void Stored(string nombre, int id, int nivel)
	{
		// Stores the player through the server's add endpoint on loopback before the scene runs.
		// Wait() blocks until the request is done, so "Pepe" is already taken when the refusal
		// tests tap.
		http.GetStringAsync("http://127.0.0.1:" + server.Port + "/agregarpuntos.php?nombre=" + nombre + "&nivel=" + nivel + "&id=" + id + "&vida=1&ataque=1&magia=1").Wait();
	}

	string Names()
	{
		// An empty reply means no player has been stored.
		return http.GetStringAsync("http://127.0.0.1:" + server.Port + "/vernombre.php").Result;
	}

	/// <summary>
	/// The buttons run with a SONIDOS object carrying Sonidos in the scene.
	/// </summary>
	static void Sounds()
	{
		GameObject s = new GameObject("SONIDOS");
		s.AddComponent<AudioSource>();
		s.AddComponent<Sonidos>();
	}

	// ---- J4: the menu scene as it holds BotonMenu: Jugar on the menu, Aceptar on the name panel ----

	BotonMenu jugar, aceptar;
	GameObject menu, panel;
	Text texto;
	GameObject aviso;

	void MenuScene()
	{
		Sounds();
		menu = new GameObject("Menu");
		panel = new GameObject("PanelNombre");
		panel.SetActive(false);
		// Jugar spans viewport x 0.15 to 0.35 and Aceptar 0.65 to 0.85, so a tap on one never
		// lands on the other.
		jugar = Button(menu, 0.25f);
		jugar.Jugar = true;
		jugar.Activar = panel;
		jugar.Desactivar = menu;
		aceptar = Button(panel, 0.75f);
		aceptar.Aceptar = true;
		texto = new GameObject("Texto").AddComponent<Text>();
		texto.transform.SetParent(panel.transform);
		aviso = new GameObject("Aviso");
		aviso.AddComponent<GUIText>();
		aviso.AddComponent<Animation>();
		aceptar.Texto = texto;
		aceptar.Aviso = aviso;
	}

	static BotonMenu Button(GameObject parent, float x)
	{
		GameObject go = new GameObject("Boton");
		go.transform.SetParent(parent.transform);
		go.transform.position = new Vector3(x, 0.5f, 0);
		go.transform.localScale = new Vector3(0.2f, 0.2f, 1);
		go.AddComponent<GUITexture>();
		return go.AddComponent<BotonMenu>();
	}

	static void Tap(BotonMenu button)
	{
		Vector3 p = button.transform.position;
		// Converts the button's viewport centre to pixels with the current screen size.
		Engine.Touch(new Touch { position = new Vector2(p.x * Screen.width, p.y * Screen.height), phase = TouchPhase.Began });
		Engine.Step();
	}

	[Fact]
	public void NewGameChecksTheNameOnTheServerResetsTheSaveAndLoadsHuevo()
	{
		PlayerPrefs.SetInt("Espanol", 1);
		PlayerPrefs.SetInt("Monedas", 500);
		Stored("Otro", 7, 3);
		MenuScene();
		// One frame before the first tap lets the scene's components start.
		Engine.Step();

		Tap(jugar);
		Engine.Step();
		Assert.True(panel.activeSelf);
		Assert.False(menu.activeSelf);

		// Two letters: the warning, and no request (a free name sent would load "Huevo").
		texto.text = "Al";
		Tap(aceptar);
		Engine.Run(2);
		Assert.Equal("El nombre es muy corto...", aviso.GetComponent<GUIText>().text);
		Assert.Single(aviso.GetComponent<Animation>().played);
		Assert.Null(Engine.LastScene);

		texto.text = "Pepe";
		Tap(aceptar);
		// Right after the tap, the warning reads the loading text while the request is pending.
		Assert.Equal("Cargando...", aviso.GetComponent<GUIText>().text);
		Engine.Run(1.5f);
		Assert.Equal("Huevo", Engine.LastScene);
		Assert.Equal("Pepe", PlayerPrefs.GetString("Nombre"));
		// A new game keeps the language key but clears other saved data such as Monedas.
		Assert.True(PlayerPrefs.HasKey("Espanol"));
		Assert.False(PlayerPrefs.HasKey("Monedas"));
		Assert.Equal(3, PlayerPrefs.GetInt("PN"));
	}

	[Fact]
	public void ANameOverNineLettersIsWarnedAndNotSent()
	{
		MenuScene();
		panel.SetActive(true);
		Engine.Step();
		texto.text = "Maximiliano";
		Tap(aceptar);
		Engine.Run(2);
		Assert.Equal("El nombre es muy largo...", aviso.GetComponent<GUIText>().text);
		Assert.True(BotonMenu.Activo);
		Assert.Null(Engine.LastScene);
	}

	[Theory]
	[InlineData("Espanol", true, "Este nombre ya esta siendo\nusado, elige otro...")]
	[InlineData("Ingles", false, "The Connection to Internet\nis not avaible")]
	public void ATakenNameOrNoServerIsRefusedAndTheSaveKept(string language, bool serverUp, string refusal)
	{
		PlayerPrefs.SetInt(language, 1);
		PlayerPrefs.SetInt("Monedas", 500);
		Stored("Pepe", 7, 3);
		// With the server stopped, the English connection text is shown instead of the name
		// refusal.
		if (!serverUp) server.Stop();
		MenuScene();
		panel.SetActive(true);
		Engine.Step();
		texto.text = "Pepe";
		Tap(aceptar);
		// Activo drops while the request is out and returns to true once the refusal is shown.
		Assert.False(BotonMenu.Activo);
		Engine.Run(1.5f);
		Assert.Equal(refusal, aviso.GetComponent<GUIText>().text);
		Assert.NotEmpty(aviso.GetComponent<Animation>().played);
		Assert.True(BotonMenu.Activo);
		Assert.Null(Engine.LastScene);
		Assert.Equal(500, PlayerPrefs.GetInt("Monedas"));
	}

	[Theory]
	[InlineData("NG", "Casa")]
	[InlineData("NG Combate", "Batalla")]
	[InlineData("NG Combate2", "Dungeon")]
	[InlineData("NG GameOver", null)]
	public void JugarWithAGameGoesOnWhereItWasLeft(string keys, string scene)
	{
		// Each space-separated key is set to 1. A saved game loads its scene and removes Pildora;
		// with GameOver it opens the name panel and keeps Pildora.
		foreach (string key in keys.Split(' ')) PlayerPrefs.SetInt(key, 1);
		PlayerPrefs.SetInt("Pildora", 1);
		MenuScene();
		Engine.Step();
		Tap(jugar);
		Engine.Step();
		Assert.Equal(scene, Engine.LastScene);
		Assert.Equal(scene == null, panel.activeSelf);
		Assert.Equal(scene == null, PlayerPrefs.HasKey("Pildora"));
	}

	// ---- J4, the older forms: clicked with the mouse through the main camera ----

	static T Clicked<T>(string name) where T : MonoBehaviour
	{
		// The camera sits at z = -10 facing the default-size collider at the origin, so a click at
		// the screen centre hits it.
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		GameObject go = new GameObject(name);
		go.AddComponent<BoxCollider>();
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<T>();
	}

	static void Click()
	{
		// Mouse down and mouse up each get their own frame, making one full click.
		Vector3 centre = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Engine.Mouse(centre, true);
		Engine.Step();
		Engine.Mouse(centre, false);
		Engine.Step();
	}

	[Theory]
	[InlineData("Ana", "Huevo", "Loading...")]
	[InlineData("Pepe", null, "The name is in use, choose other...")]
	public void BotonOkChecksTheNameOnTheServer(string name, string scene, string shown)
	{
		PlayerPrefs.SetInt("Ingles", 1);
		Stored("Pepe", 7, 3);
		Sounds();
		BotonOk ok = Clicked<BotonOk>("Ok");
		ok.Ok = true;
		ok.Texto = new GameObject("Texto").AddComponent<Text>();
		ok.Texto.text = name;
		ok.Aviso = new GameObject("Aviso");
		GUIText aviso = ok.Aviso.AddComponent<GUIText>();
		Engine.Step();
		Click();
		Engine.Run(1.5f);
		Assert.Equal(scene, Engine.LastScene);
		// GetString returns "" for a missing key, so a refused name leaves Nombre unset.
		Assert.Equal(scene == null ? "" : name, PlayerPrefs.GetString("Nombre"));
		Assert.True(PlayerPrefs.HasKey("Ingles"));
		Assert.Equal(shown, aviso.text);
	}

	[Theory]
	[InlineData(true, "Casa")]
	[InlineData(false, null)]
	public void BotonJugarGoesHomeOrOpensTheNamePanel(bool newGame, string scene)
	{
		if (newGame) PlayerPrefs.SetInt("NG", 1);
		Sounds();
		Boton boton = Clicked<Boton>("Jugar");
		boton.Jugar = true;
		boton.Activar = new GameObject("PanelNombre");
		boton.Activar.SetActive(false);
		boton.Desactivar = new GameObject("Menu");
		Engine.Step();
		Click();
		Assert.Equal(scene, Engine.LastScene);
		if (scene == null) Assert.True(boton.Activar.activeSelf);
	}

	// ---- J16: the pet's stats go up; the ranking scene reads them back ----

	static void Pet(string nombre, int id, int level, int vida, int ataque, int magia)
	{
		PlayerPrefs.SetInt("NG", 0);
		PlayerPrefs.SetString("Nombre", nombre);
		PlayerPrefs.SetInt("ID", id);
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("VidaTotal2", vida);
		PlayerPrefs.SetInt("Ataque", ataque);
		PlayerPrefs.SetInt("Magia", magia);
	}

	/// <summary>
	/// 0.2 seconds are enough for MandarDato to send its request.
	/// </summary>
	static MandarDato Upload()
	{
		MandarDato m = new GameObject("Datos").AddComponent<MandarDato>();
		Engine.Run(0.2f);
		return m;
	}

	static readonly string[] Columns = { "TablaNivel", "TablaNombre", "TablaVida", "TablaAtaque", "TablaMagia" };

	// The ranking scene: the component and its five tables and loading text; returns them in
	// Columns order, then Cargando.
	static GUIText[] Ranking<T>() where T : MonoBehaviour
	{
		GameObject go = new GameObject("Ranking");
		GUIText[] texts = new GUIText[6];
		T component = go.AddComponent<T>();
		for (int i = 0; i < 6; i++)
		{
			GameObject table = new GameObject(i < 5 ? Columns[i] : "Cargando");
			texts[i] = table.AddComponent<GUIText>();
			// Reflection sets the component field named after each object. The five table fields
			// and Cargando must exist on T with exactly these names.
			typeof(T).GetField(table.name).SetValue(component, table);
		}
		return texts;
	}

	[Fact]
	public void MandarDatoAddsThenUpdatesAndRecibirDatoShowsTheColumns()
	{
		Pet("Ana", 111, 2, 40, 6, 3);
		MandarDato first = Upload();
		// The first upload adds the player and saves IDKEY; with IDKEY present, the second sends
		// only an update.
		Assert.Contains("agregarpuntos.php", first.poner.url);
		Assert.Equal(111, PlayerPrefs.GetInt("IDKEY"));
		PlayerPrefs.SetInt("Level", 5);
		PlayerPrefs.SetInt("VidaTotal2", 55);
		MandarDato second = Upload();
		Assert.Null(second.poner);
		Assert.Contains("updatepuntos.php", second.datos.url);

		// Reset clears the scene, but the server keeps every upload, so the ranking later sees
		// both players.
		Engine.Reset();
		Pet("Beto Sol", 222, 3, 30, 9, 8);
		Upload();

		Engine.Reset();
		GUIText[] shown = Ranking<RecibirDato>();
		Engine.Run(1);
		Assert.Equal("LOADING RANKING...", shown[5].text);
		Engine.Run(10);
		Assert.Equal("", shown[5].text);
		// Rows come highest level first, each column joined by newlines: Ana at 5 above Beto Sol
		// at 3. [..5] leaves out Cargando.
		Assert.Equal(new[] { "5\n3", "Ana\nBeto Sol", "55\n30", "6\n9", "3\n8" }, System.Array.ConvertAll(shown, t => t.text)[..5]);
	}

	[Fact]
	public void TiempoUploadsTheStatsAndRecibirDatoArenaShowsThem()
	{
		foreach (var (nombre, id, level) in new[] { ("Ana", 111, 2), ("Beto", 222, 4) })
		{
			Engine.Reset();
			Pet(nombre, id, level, 10 * level, level + 1, level + 2);
			Tiempo tiempo = new GameObject("Tiempo").AddComponent<Tiempo>();
			Engine.Step();
			// Waits up to 5000 ms of real time for the upload to finish.
			Assert.True(SpinWait.SpinUntil(() => tiempo.datos.isDone, 5000));
			Assert.Null(tiempo.datos.error);
		}

		Engine.Reset();
		GUIText[] shown = Ranking<RecibirDatoArena>();
		Engine.Run(11);
		// Worked values: Beto at level 4 has 40, 5, 6 and Ana at level 2 has 20, 3, 4, with the
		// higher level listed first.
		Assert.Equal(new[] { "4\n2", "Beto\nAna", "40\n20", "5\n3", "6\n4", "" }, System.Array.ConvertAll(shown, t => t.text));
	}

	[Theory]
	[InlineData(false, false)]
	[InlineData(true, true)]
	public void MandarDatoUploadsNothingBeforeHatchingOrAfterGameOver(bool newGame, bool gameOver)
	{
		Pet("Ana", 111, 2, 40, 6, 3);
		// Without NG, or with GameOver set, MandarDato uploads nothing and no IDKEY is saved.
		if (!newGame) PlayerPrefs.DeleteKey("NG");
		if (gameOver) PlayerPrefs.SetInt("GameOver", 1);
		Upload();
		Assert.False(PlayerPrefs.HasKey("IDKEY"));
		Assert.Equal("", Names());
	}

	[Fact]
	public void RecibirDatoShowsTheRetryTextWhenTheServerIsDown()
	{
		server.Stop();
		GUIText[] shown = Ranking<RecibirDato>();
		Engine.Run(1);
		Assert.Equal("FAILD TO CONNECT...", shown[5].text);
		Assert.Equal("", shown[1].text);
	}
}
