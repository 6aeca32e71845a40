// The start: plays the engine's part for the game's first scene. It makes the object that holds
// Intro, steps frames and prints each scene that the game loads.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Engine.Reset();
		Engine.SceneLoaded += scene => Console.WriteLine("After " + Time.time.ToString("0.0") + " s the game loaded \"" + scene + "\"");
		new GameObject("Intro").AddComponent<Intro>();
		while (Engine.LastScene == null && Time.time < 10)
			Engine.Step(0.1f);
	}
}
