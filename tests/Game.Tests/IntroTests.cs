/*
 * Checks that Intro loads nothing before six seconds, then the language choice scene, or the menu
 * when a language key is saved.
 */
using UnityEngine;
using Xunit;

public class IntroTests : EngineTest
{
	[Theory]
	[InlineData(null, "Choose")]
	[InlineData("Espanol", "Menu")]
	[InlineData("Ingles", "Menu")]
	public void LoadsTheLanguageChoiceOrTheMenuAfterSixSeconds(string language, string scene)
	{
		if (language != null) PlayerPrefs.SetInt(language, 1);
		new GameObject("Intro").AddComponent<Intro>();

		Engine.Run(5.9f, 0.1f);
		Assert.Null(Engine.LastScene);
		Engine.Run(0.2f, 0.1f);
		Assert.Equal(scene, Engine.LastScene);
	}
}
