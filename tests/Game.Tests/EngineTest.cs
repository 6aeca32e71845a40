// Shared by the tests: the engine stand-in is one per process, so tests run one at a time, each
// on a reset engine.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest : IDisposable
{
	protected EngineTest()
	{
		Engine.Reset();
		Engine.Seed(1);
	}

	// A finger touching down at a point of the screen given in viewport units, for one frame.
	protected static void Tap(float x = 0.5f, float y = 0.5f)
	{
		Engine.Touch(new Touch { position = new Vector2(x * Screen.width, y * Screen.height), phase = TouchPhase.Began });
		Engine.Step();
	}

	public virtual void Dispose()
	{
		Engine.Reset();
	}
}
