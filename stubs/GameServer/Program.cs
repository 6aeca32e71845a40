// Stand-in for the game's online server (not the real server).
// Starts it on the port given as the first argument and runs until the process is stopped.
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = 0;
			if (args.Length > 0 && (!int.TryParse(args[0], out port) || port < 0 || port > 65535))
			{
				Console.Error.WriteLine("usage: GameServer [port]   (0 or nothing = any free port)");
				return 1;
			}

			ManualResetEvent quit = new ManualResetEvent(false);
			Console.CancelKeyPress += (sender, e) => { e.Cancel = true; quit.Set(); };
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => quit.Set();

			using (Server server = new Server())
			{
				port = server.Start(port);
				Console.WriteLine("GameServer listening on http://127.0.0.1:" + port + "/");
				quit.WaitOne();
			}
			return 0;
		}
	}
}
