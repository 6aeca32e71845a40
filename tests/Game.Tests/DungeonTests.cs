// J13: the "Dungeon" scene - caves (IslasScriptDungeon) unlocked by level, EntrarDungeon's enemies
// one after another (EnemigoDungeon), the fifth the boss, and each cleared cave's cooldown.
using System.Linq;
using UnityEngine;
using Xunit;

public class DungeonTests : BattleTest
{
	/// <summary>
	/// Filled by Dungeon in the order of the Isla (n) names, so caves[0] is Isla (1).
	/// </summary>
	IslasScriptDungeon[] caves;

	void Dungeon(int level, int count = 2)
	{
		Pet(level, vida2: 5000, vidaTotal: 5000, ataque: 600);
		PlayerPrefs.SetInt("Muerto", 1);
		// TiempoIsla 1000 is the clock value the cooldown checks below start from.
		PlayerPrefs.SetInt("TiempoIsla", 1000);
		Scene(typeof(EnemigoDungeon));
		GameObject cueva = Obj("Dungeon");
		cueva.SetActive(false);
		caves = new IslasScriptDungeon[count];
		// Every cave is parented to mover and has its Entrar at (0.5, 0.2), the point tapped
		// below, and all share one inactive Dungeon object.
		for (int n = 1; n <= count; n++)
		{
			GameObject go = Obj("Isla (" + n + ")", scale: 1);
			go.transform.parent = mover.transform;
			IslasScriptDungeon cave = caves[n - 1] = go.AddComponent<IslasScriptDungeon>();
			(cave.origen, cave.multi, cave.Islas, cave.Mover) = (0.5f, 1, mover, mover);
			EntrarDungeon e = (cave.Entrar = Obj("Entrar", 0.5f, 0.2f)).AddComponent<EntrarDungeon>();
			(e.Enemigo, e.Jefe, e.Mover, e.Oscuridad, e.Cueva) = (enemigo.GetComponent<Rigidbody>(), jefe.GetComponent<Rigidbody>(), mover, GameObject.Find("Oscuridad"), cueva);
			Fill(cave);
		}
		Engine.Run(1);
	}

	[Fact]
	public void EnemiesFollowOneAnotherTheFifthIsTheBossAndTheClearedCaveWaitsItsCooldown()
	{
		Dungeon(level: 5);
		Assert.Equal("Island #1\nEnemies x 5", caves[0].Texto.text);
		Tap(0.5f, 0.2f);
		Engine.Run(2.5f);
		Assert.True(GameObject.Find("Dungeon").activeSelf);
		var seen = new System.Collections.Generic.List<GameObject>();
		// At most 20 rounds, ending as soon as a silver or bronze chest clone exists; each new foe
		// is recorded once, and any foe present is struck with Golpe.
		for (int i = 0; i < 20 && GameObject.Find("CofrePlata(Clone)") == null && GameObject.Find("CofreBronce(Clone)") == null; i++)
		{
			AwaitTurn();
			if (Foe() != null && !seen.Contains(Foe())) seen.Add(Foe());
			if (Foe() != null) Send("Golpe");
			Engine.Run(4);
		}
		Assert.Equal(new[] { "Enemigo", "Enemigo", "Enemigo", "Enemigo", "Jefe" }, seen.Select(g => g.name.Replace("(Clone)", "")));
		Assert.Equal(5, PlayerPrefs.GetInt("lvlE")); // the cave's level: 5 per cave
		Tap(0.74f, 0.61f);
		Engine.Run(12);
		// GameObject.Find skips inactive objects, so null means the Dungeon object is inactive or
		// gone after the 12 s.
		Assert.Null(GameObject.Find("Dungeon"));
		Assert.True(caves[0].Terminado.activeSelf);
		// The 30 s cooldown counts in TiempoIsla: 1000 shows 00:30, 1020 shows 00:10, and 1031,
		// past the end, clears the text and brings back the label and MiniEntrar.
		Assert.Equal("00:30", caves[0].Text.GetComponent<GUIText>().text);
		PlayerPrefs.SetInt("TiempoIsla", 1020); // as the clock saves it
		Engine.Step();
		Assert.Equal("00:10", caves[0].Text.GetComponent<GUIText>().text);
		PlayerPrefs.SetInt("TiempoIsla", 1031);
		Engine.Run(0.1f);
		Assert.Equal("", caves[0].Text.GetComponent<GUIText>().text);
		Assert.Equal("Island #1\nEnemies x 5", caves[0].Texto.text);
		Assert.True(caves[0].MiniEntrar.activeSelf);
	}

	[Theory]
	[InlineData(4, false, false)]
	[InlineData(5, true, false)]
	[InlineData(10, true, true)]
	public void CavesUnlockByLevelFiveLevelsEach(int level, bool first, bool second)
	{
		// Level 4 opens nothing, 5 opens the first cave and 10 the second; the second cave's
		// colour r is near 0.5 when open and near 0 when shut, within 0.25.
		Dungeon(level);
		Assert.Equal(first, caves[0].Entrar.activeSelf);
		Assert.Equal(!first, caves[0].Prohibido.activeSelf);
		Assert.Equal(second, caves[1].MiniEntrar.activeSelf);
		Assert.Equal(!second, caves[1].MiniProhibido.activeSelf);
		Assert.Equal(second ? 0.5f : 0f, caves[1].Isla.GetComponent<GUITexture>().color.r, 0.25f);
	}
}
