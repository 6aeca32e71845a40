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

	public virtual void Dispose()
	{
		Engine.Reset();
	}
}
