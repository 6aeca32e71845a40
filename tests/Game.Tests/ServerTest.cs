// Shared by the tests of the online jobs: the game server stand-in, started in-process on a free
// loopback port, with GAME_SERVER pointing the engine's WWW at it.
using System;
using GameServer;

public abstract class ServerTest : EngineTest
{
	protected readonly Server server = new Server();

	protected ServerTest()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + server.Start(0));
	}

	public override void Dispose()
	{
		server.Stop();
		Environment.SetEnvironmentVariable("GAME_SERVER", null);
		base.Dispose();
	}
}
