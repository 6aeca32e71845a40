// J11: the island map of the "Batalla" scene (IslasScript, MoverIslas, TouchDragIslas, Entrar2,
// Peligro, TextoIslas) and the older pair Niveles + Entrar.
using UnityEngine;
using Xunit;

public class MapTests : BattleTest
{
	/// <summary>
	/// Islands built by Map, where island n sits at index n - 1.
	/// </summary>
	IslasScript[] islas;

	/// <summary>
	/// Saves islands 1 to cleared as finished under the keys "nE" and "n", builds the islands and
	/// both arrows, then runs the engine before any tap.
	/// </summary>
	void Map(int islands, int cleared)
	{
		for (int n = 1; n <= cleared; n++)
		{
			PlayerPrefs.SetInt(n + "E", 0);
			PlayerPrefs.SetInt("" + n, 0);
		}
		PlayerPrefs.SetInt("NivelTerminado", cleared);
		if (cleared > 0) PlayerPrefs.SetInt("Entrar", 0); // saved when the map came back after the last fight
		Scene();
		islas = new IslasScript[islands];
		for (int n = 1; n <= islands; n++) islas[n - 1] = Island(n);
		foreach (bool right in new[] { true, false })
		{
			// The right arrow sits at viewport x 0.9 and the left at 0.1, and each is wired to the
			// shared mover.
			MoverIslas arrow = Obj("Flecha", right ? 0.9f : 0.1f, 0.5f).AddComponent<MoverIslas>();
			(arrow.Islas, arrow.Derecha, arrow.Izquierda) = (mover, right, !right);
		}
		Engine.Run(1);
	}

	[Fact]
	public void IslandsUnlockInOrderShowTheirEnemiesAndEnterSpawnsTheEnemy()
	{
		Pet(level: 3, vida2: 300, vidaTotal: 300, ataque: 20);
		// Map leaves key "2" untouched here, so its value 3 is the enemy count that island 2
		// reports.
		PlayerPrefs.SetInt("2", 3);
		Map(islands: 3, cleared: 1);
		Assert.Equal("Island #1", islas[0].Texto.text);
		Assert.True(islas[0].Terminado.activeSelf);
		Assert.False(islas[0].Entrar.activeSelf);
		Assert.True(islas[2].MiniProhibido.activeSelf);
		Assert.Equal(0f, islas[2].Isla.GetComponent<GUITexture>().color.r);

		Tap(0.9f, 0.5f);
		Tap(0.9f, 0.5f); // island 3 is still locked: the arrow goes no further
		Engine.Run(1);
		Assert.Equal(-2f, mover.transform.position.x);
		Assert.Equal("Island #2\nEnemies x 3", islas[1].Texto.text);
		Assert.True(islas[1].Entrar.activeSelf);
		Assert.Null(Foe());

		// With full health, Entrar spawns the foe at once and removes the Entrar key; a step later
		// island 2 hides and lvlE holds 2.
		Tap(0.5f, 0.2f);
		Assert.NotNull(Foe());
		Assert.False(PlayerPrefs.HasKey("Entrar"));
		Engine.Step();
		Assert.False(islas[1].GetComponent<GUITexture>().enabled);
		Assert.Equal(2, PlayerPrefs.GetInt("lvlE"));
	}

	[Fact]
	public void WithLowHealthTheWarningShowsFirstCancelGoesBackAndOkSpawns()
	{
		// Health 140 of 300 makes Entrar show the warning Cartel and switch the drag off instead
		// of spawning.
		Pet(level: 3, vida2: 140, vidaTotal: 300, ataque: 20);
		Map(islands: 2, cleared: 0);
		Tap(0.5f, 0.2f);
		Assert.True(islas[0].Cartel.activeSelf);
		Assert.Null(Foe());
		Assert.False(TouchDragIslas.Activo);

		// The tap at x 0.7 cancels: the warning hides, the drag comes back and the Entrar key is
		// saved, still with no foe.
		Tap(0.7f, 0.5f);
		Assert.False(islas[0].Cartel.activeSelf);
		Assert.True(TouchDragIslas.Activo);
		Assert.True(PlayerPrefs.HasKey("Entrar"));
		Assert.Null(Foe());

		Tap(0.5f, 0.2f);
		Tap(0.3f, 0.5f);
		Assert.NotNull(Foe());
		Assert.False(islas[0].Cartel.activeSelf);
	}

	[Theory]
	[InlineData(5, "Island #5\nBOSS", "Jefe(Clone)")]
	[InlineData(4, "Island #4\nEnemies x 5", "Enemigo(Clone)")]
	public void ABossIslandShowsBossAndSpawnsTheBoss(int island, string text, string spawned)
	{
		Pet(level: 9, vida2: 300, vidaTotal: 300, ataque: 20);
		Map(islands: 5, cleared: island - 1);
		// With every earlier island cleared, island - 1 taps on the right arrow reach the target
		// island.
		for (int i = 1; i < island; i++) Tap(0.9f, 0.5f);
		Engine.Step();
		Assert.Equal(text, islas[island - 1].Texto.text);
		Tap(0.5f, 0.2f);
		Assert.Equal(spawned, Foe().name);
	}

	[Fact]
	public void TheArrowsAndTheDragMoveTheMapWithinItsLimits()
	{
		Pet(level: 9, vida2: 300, vidaTotal: 300, ataque: 20);
		Map(islands: 5, cleared: 2);
		TextoIslas texto = Obj("TextoIsla").AddComponent<TextoIslas>();
		// With two islands cleared, a left tap puts the mover at x -1 and a right tap at -2.
		Tap(0.1f, 0.5f);
		Assert.Equal(-1f, mover.transform.position.x);
		Tap(0.9f, 0.5f);
		Assert.Equal(-2f, mover.transform.position.x);
		// The island text stays hidden while the map moves and shows again after half a second.
		Assert.False(texto.GetComponent<GUIText>().enabled);
		Engine.Run(0.5f);
		Assert.True(texto.GetComponent<GUIText>().enabled);

		// A drag of 100 moves of -300 pixels each overshoots, so the final x of -5 is the map's
		// limit.
		Engine.Touch(new Touch { position = new Vector2(400, 240), phase = TouchPhase.Began });
		for (int i = 0; i < 100; i++)
		{
			Engine.Step();
			Engine.Touch(new Touch { position = new Vector2(400, 240), deltaPosition = new Vector2(-300, 0), phase = TouchPhase.Moved });
		}
		Engine.Step();
		Engine.Step();
		Assert.Equal(-5f, mover.transform.position.x);
	}

	[Theory]
	[InlineData(140, true)]
	[InlineData(300, false)]
	public void TheOlderNivelesAndEntrarDoTheSameForTheirIslands(int vida2, bool warns)
	{
		Pet(level: 3, vida2: vida2, vidaTotal: 300, ataque: 20);
		Scene();
		Niveles[] islas = new Niveles[3];
		for (int n = 1; n <= 3; n++)
		{
			// Every older island gets an Entrar at the same spot, so one tap reaches all three;
			// island 2 shows locked and lvlE ends at 1.
			islas[n - 1] = Obj("Isla (" + n + ")").AddComponent<Niveles>();
			islas[n - 1].Islas = mover;
			Entrar e = (islas[n - 1].Entrar = Obj("Entrar", 0.5f, 0.2f)).AddComponent<Entrar>();
			(e.Enemigo, e.Jefe, e.Cartel) = (enemigo.GetComponent<Rigidbody>(), jefe.GetComponent<Rigidbody>(), Obj("Cartel"));
			e.Cartel.SetActive(false);
			Fill(islas[n - 1]);
		}
		Engine.Run(1);
		Assert.Equal("Island #1\nEnemies x 3", islas[0].Texto.text);
		Assert.True(islas[1].Prohibido.activeSelf);
		Assert.Equal(0f, islas[1].Isla.GetComponent<GUITexture>().color.r);
		Tap(0.5f, 0.2f);
		Assert.Equal(warns, islas[0].Entrar.GetComponent<Entrar>().Cartel.activeSelf);
		Assert.Equal(warns, Foe() == null);
		Assert.Equal(1, PlayerPrefs.GetInt("lvlE"));
	}
}
