// J12 (island battle), and the "Batalla" scene that J11-J13 share: the objects the scripts look up by
// name or tag, the pet, the map ("Mover") with its islands, the enemy, boss and chest prefabs.
using System.Linq;
using UnityEngine;
using Xunit;

public abstract class BattleTest : EngineTest
{
	protected static readonly AudioClip Boton = new AudioClip(), Moneda = new AudioClip();
	protected GameObject mover, enemigo, jefe, monedas;
	protected GameObject[] cofres;

	protected BattleTest()
	{
		TouchDragIslas.Activo = true; // the game's statics as a fresh launch has them
		TouchDragIslas.counter = 0;
	}

	// A scene object that can be shown, tinted, animated and tapped (at viewport x, y).
	protected static GameObject Obj(string name, float x = 0, float y = 0, float scale = 0.1f)
	{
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
		foreach (var f in typeof(T).GetFields())
			if (f.GetValue(c) == null && f.FieldType == typeof(GameObject)) f.SetValue(c, Obj(f.Name));
			else if (f.GetValue(c) == null && f.FieldType == typeof(GUIText)) f.SetValue(c, Obj(f.Name).GetComponent<GUIText>());
		return c;
	}

	protected static void Tap(float x, float y)
	{
		Engine.Touch(new Touch { position = new Vector2(x * Screen.width, y * Screen.height), phase = TouchPhase.Began });
		Engine.Step();
	}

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
		foreach (var (k, v) in new[] { ("Nuevo", 0), ("Level", level), ("Vida", vidaTotal), ("VidaTotal", vidaTotal), ("Vida2", vida2),
			("VidaTotal2", vidaTotal), ("Ataque", ataque), ("Magia", ataque), ("curXP", curXp), ("maxXP", maxXp), ("Coins", 100) })
			PlayerPrefs.SetInt(k, v);
		PlayerPrefs.SetFloat("Defensa", 0.75f);
	}

	// The saved enemy of a fight left open ("Muerto" unset), or none: a new enemy is rolled.
	protected static void Foe(int vida, int ataque, int tipo = 1)
	{
		PlayerPrefs.SetInt("VidaE", vida);
		PlayerPrefs.SetInt("VidaETotal", vida);
		PlayerPrefs.SetInt("AtaqueE", ataque);
		PlayerPrefs.SetInt("TipoEnemigo", tipo);
	}

	protected void Scene(System.Type enemyClass = null)
	{
		GameObject sonidos = Obj("SONIDOS");
		sonidos.AddComponent<AudioSource>();
		Sonidos s = sonidos.AddComponent<Sonidos>();
		s.Boton = Boton;
		s.Moneda = Moneda;
		foreach (string n in new[] { "Ojos", "ESCUDO", "CURACION", "FALLO", "RAGE", "ACIERTO", "Default", "1F", "EFECTOS",
			"BOTONES", "MONEDA", "Final", "Sucio", "Veneno", "Oscuridad" })
			Obj(n);
		monedas = Obj("Monedas");
		GameObject player = Obj("Player");
		player.tag = "Player";
		Fill(player.AddComponent<Player>());
		mover = Obj("Mover", scale: 20);
		TouchDragIslas drag = mover.AddComponent<TouchDragIslas>();
		drag.posicion = drag.mayor = -1;
		drag.menor = -5;

		GameObject model = Engine.MakePrefab(Obj("Modelo"));
		Texturas t = model.AddComponent<Texturas>();
		t.clase = "1F";
		t.frames = new[] { new Texture() };
		cofres = new[] { "CofreBronce", "CofrePlata", "CofreOro", "CofrePlatino" }.Select(Chest).ToArray();
		enemigo = Enemy("Enemigo", model, enemyClass);
		jefe = Enemy("Jefe", model, enemyClass);
	}

	GameObject Enemy(string name, GameObject model, System.Type enemyClass)
	{
		GameObject e = Engine.MakePrefab(Obj(name, scale: 1));
		e.tag = "Enemigo";
		e.AddComponent<Rigidbody>().useGravity = false;
		Component c = e.AddComponent(enemyClass ?? typeof(Enemigo));
		c.GetType().GetField("box").SetValue(c, Enumerable.Repeat(model, 52).ToArray());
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
		GameObject go = Obj("Isla (" + n + ")", scale: 1);
		go.transform.parent = mover.transform;
		IslasScript isla = go.AddComponent<IslasScript>();
		isla.origen = 0.5f;
		isla.multi = 1;
		isla.Islas = isla.Mover = mover;
		isla.Cartel = Obj("Cartel", scale: 1);
		isla.Entrar = Enter(isla.Cartel);
		isla.Peligro = Enter(isla.Cartel);
		foreach (bool ok in new[] { true, false })
		{
			GameObject b = Obj(ok ? "OK" : "Cancel", ok ? 0.3f : 0.7f, 0.5f);
			b.transform.parent = isla.Cartel.transform;
			Peligro p = b.AddComponent<Peligro>();
			(p.ok, p.cancel, p.Enemigo, p.Jefe, p.Cartel) = (ok, !ok, enemigo.GetComponent<Rigidbody>(), jefe.GetComponent<Rigidbody>(), isla.Cartel);
		}
		isla.Cartel.SetActive(false);
		return Fill(isla);
	}

	GameObject Enter(GameObject cartel)
	{
		GameObject b = Obj("Entrar", 0.5f, 0.2f);
		Entrar2 e = b.AddComponent<Entrar2>();
		(e.Enemigo, e.Jefe, e.Cartel, e.Mover) = (enemigo.GetComponent<Rigidbody>(), jefe.GetComponent<Rigidbody>(), cartel, mover);
		return b;
	}

	protected static GameObject Foe()
	{
		return GameObject.FindGameObjectWithTag("Enemigo");
	}
}

public class BattleTests : BattleTest
{
	[Fact]
	public void AWonFightPaysCoinsAndXpAndTheLastEnemyDropsAChestThatPays()
	{
		Pet(level: 1, vida2: 300, vidaTotal: 300, ataque: 60, curXp: 4, maxXp: 5);
		PlayerPrefs.SetInt("Muerto", 1);
		Scene();
		Island(1);
		PlayerPrefs.SetInt("1", 1); // the island's last enemy
		Island(2);
		Engine.Run(1);
		Tap(0.5f, 0.2f);
		Assert.NotNull(Foe());
		Engine.Run(6);
		for (int i = 0; i < 20 && Foe() != null; i++)
		{
			GameObject.Find("Player").SendMessage("Golpe"); // the attack button
			Engine.Run(5);
		}
		Assert.Null(Foe());
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.True(PlayerPrefs.GetInt("Coins") > 100);
		Assert.True(PlayerPrefs.HasKey("1E"));
		Cofre cofre = GameObject.FindGameObjectsWithTag("Untagged").First(g => g.name.StartsWith("Cofre")).GetComponent<Cofre>();
		int coins = PlayerPrefs.GetInt("Coins");
		Tap(0.74f, 0.61f);
		Engine.Run(10);
		int potions = PlayerPrefs.GetInt("PN");
		Assert.InRange(potions, 0, cofre.Cant);
		Assert.Equal(potions < cofre.Cant, PlayerPrefs.GetInt("Coins") > coins);
		Assert.True(cofre == null);
		Assert.True(PlayerPrefs.HasKey("Entrar")); // back on the map
	}
}
