// Stand-in for the game's online server (not the real server).
// Serves the game's PHP pages over plain HTTP GET on 127.0.0.1, keeping everything in memory:
// what the client sends is stored, and what the client reads comes from what was stored.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
	public class Server : IDisposable
	{
		// Total.php answers these values, in this order, separated by single spaces.
		static readonly string[] TotalOrder = {
			"nombreuno", "defensauno", "vidatotaluno", "vidauno", "playerposuno", "escudouno",
			"nombredos", "defensados", "vidatotaldos", "vidados", "playerposdos", "escudodos",
			"turno", "ataque",
			"unor", "unog", "unob", "dosr", "dosg", "dosb",
			"armuno", "escuno", "casuno", "armdos", "escdos", "casdos",
			"eleuno", "eledos", "imbuno", "imbdos"
		};

		readonly object gate = new object();
		// Players in the order they were first added; each one is its columns by name.
		readonly List<Dictionary<string, string>> players = new List<Dictionary<string, string>>();
		// Arena games by id; each one is its values by name, plus its password.
		readonly Dictionary<string, Dictionary<string, string>> games = new Dictionary<string, Dictionary<string, string>>();

		TcpListener listener;
		Thread acceptThread;

		public int Port { get; private set; }

		/// Listens on 127.0.0.1 at the given port (0 = any free port) and returns the port.
		public int Start(int port)
		{
			if (listener != null)
				throw new InvalidOperationException("The server is already started.");
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			acceptThread = new Thread(AcceptLoop);
			acceptThread.IsBackground = true;
			acceptThread.Name = "GameServer";
			acceptThread.Start();
			return Port;
		}

		public void Stop()
		{
			TcpListener l = listener;
			if (l == null)
				return;
			listener = null;
			l.Stop();
			if (acceptThread != null && acceptThread != Thread.CurrentThread)
				acceptThread.Join(5000);
			acceptThread = null;
		}

		public void Dispose()
		{
			Stop();
		}

		void AcceptLoop()
		{
			TcpListener l = listener;
			while (true)
			{
				TcpClient client;
				try
				{
					client = l.AcceptTcpClient();
				}
				catch (SocketException) { return; }
				catch (ObjectDisposedException) { return; }
				catch (InvalidOperationException) { return; }
				ThreadPool.QueueUserWorkItem(_ => Serve(client));
			}
		}

		// Minimal HTTP/1.x: one request per connection, answered and closed.
		void Serve(TcpClient client)
		{
			try
			{
				using (client)
				using (NetworkStream stream = client.GetStream())
				{
					client.ReceiveTimeout = 10000;
					client.SendTimeout = 10000;
					StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
					string requestLine = reader.ReadLine();
					if (string.IsNullOrEmpty(requestLine))
						return;
					string header;
					while (!string.IsNullOrEmpty(header = reader.ReadLine()))
					{
					}

					int status;
					string body;
					// "GET target HTTP/1.1"; the target is taken up to the last space, so a raw
					// unescaped space in a value does not cut it short.
					int first = requestLine.IndexOf(' ');
					int last = requestLine.LastIndexOf(' ');
					if (first <= 0)
					{
						status = 400;
						body = "Bad Request";
					}
					else if (requestLine.Substring(0, first) != "GET")
					{
						status = 405;
						body = "Method Not Allowed";
					}
					else
					{
						string target = last > first && requestLine.Substring(last + 1).StartsWith("HTTP/", StringComparison.Ordinal)
							? requestLine.Substring(first + 1, last - first - 1)
							: requestLine.Substring(first + 1);
						body = Answer(target, out status);
					}
					Write(stream, status, body);
				}
			}
			catch (IOException) { }
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		static void Write(Stream stream, int status, string body)
		{
			string reason = status == 200 ? "OK" : status == 404 ? "Not Found" : status == 405 ? "Method Not Allowed" : "Bad Request";
			byte[] content = Encoding.UTF8.GetBytes(body);
			string head = "HTTP/1.1 " + status + " " + reason + "\r\n"
				+ "Content-Type: text/plain; charset=utf-8\r\n"
				+ "Content-Length: " + content.Length + "\r\n"
				+ "Connection: close\r\n\r\n";
			byte[] headBytes = Encoding.ASCII.GetBytes(head);
			stream.Write(headBytes, 0, headBytes.Length);
			stream.Write(content, 0, content.Length);
			stream.Flush();
		}

		// target is the request target: "/page.php?a=1&b=2" or a whole "http://host/page.php?...".
		string Answer(string target, out int status)
		{
			int hash = target.IndexOf('#');
			if (hash >= 0)
				target = target.Substring(0, hash);
			if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				int slash = target.IndexOf('/', target.IndexOf("//", StringComparison.Ordinal) + 2);
				target = slash >= 0 ? target.Substring(slash) : "/";
			}
			int question = target.IndexOf('?');
			string path = question >= 0 ? target.Substring(0, question) : target;
			string query = question >= 0 ? target.Substring(question + 1) : "";
			string page = WebUtility.UrlDecode(path.Substring(path.LastIndexOf('/') + 1)).ToLowerInvariant();
			Dictionary<string, string> q = ParseQuery(query);

			status = 200;
			lock (gate)
			{
				switch (page)
				{
					case "agregarpuntos.php": return AgregarPuntos(q);
					case "updatepuntos.php": return UpdatePuntos(q);
					case "comprobar.php": return Comprobar(q);
					case "vernivel.php": return Column("nivel");
					case "vernombre.php": return Column("nombre");
					case "vervida.php": return Column("vida");
					case "verataque.php": return Column("ataque");
					case "vermagia.php": return Column("magia");
					case "crearjuego.php": return CrearJuego(q);
					case "updatejuego.php": return UpdateJuego(q);
					case "unirsejuego.php": return UnirseJuego(q);
					case "total.php": return Total(q);
					case "updateescudo.php":
					case "updateataque.php":
					case "updatemagia.php":
						return UpdateValues(q);
				}
			}
			status = 404;
			return "Not Found";
		}

		// Values are URL-unescaped ('+' is a space) and a pair of wrapping single quotes is taken off.
		static Dictionary<string, string> ParseQuery(string query)
		{
			Dictionary<string, string> q = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (string pair in query.Split('&'))
			{
				if (pair.Length == 0)
					continue;
				int eq = pair.IndexOf('=');
				string key = WebUtility.UrlDecode(eq >= 0 ? pair.Substring(0, eq) : pair);
				string value = eq >= 0 ? WebUtility.UrlDecode(pair.Substring(eq + 1)) : "";
				if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
					value = value.Substring(1, value.Length - 2);
				q[key] = value;
			}
			return q;
		}

		static string Get(Dictionary<string, string> q, string key)
		{
			string value;
			return q.TryGetValue(key, out value) ? value : "";
		}

		// ---- Players ----

		static readonly string[] PlayerColumns = { "nombre", "nivel", "id", "vida", "ataque", "magia" };

		int FindPlayer(string id)
		{
			return players.FindIndex(p => p["id"] == id);
		}

		string AgregarPuntos(Dictionary<string, string> q)
		{
			Dictionary<string, string> player = new Dictionary<string, string>();
			foreach (string column in PlayerColumns)
				player[column] = Get(q, column);
			int index = FindPlayer(player["id"]);
			if (index >= 0)
				players[index] = player;
			else
				players.Add(player);
			return "Correcto";
		}

		string UpdatePuntos(Dictionary<string, string> q)
		{
			int index = FindPlayer(Get(q, "id"));
			if (index < 0)
				return "Incorrecto";
			foreach (string column in PlayerColumns)
			{
				if (q.ContainsKey(column))
					players[index][column] = q[column];
			}
			return "Correcto";
		}

		string Comprobar(Dictionary<string, string> q)
		{
			string nombre = Get(q, "nombre");
			return players.Any(p => p["nombre"] == nombre) ? "1" : "0";
		}

		static double Level(Dictionary<string, string> player)
		{
			double level;
			return double.TryParse(player["nivel"], NumberStyles.Float, CultureInfo.InvariantCulture, out level) ? level : 0;
		}

		// That column of every player, best level first (ties keep the order they were added in).
		string Column(string column)
		{
			return string.Join("\n", players.OrderByDescending(Level).Select(p => p[column]));
		}

		// ---- Arena games ----

		Dictionary<string, string> FindGame(Dictionary<string, string> q, bool checkPassword)
		{
			Dictionary<string, string> game;
			if (!games.TryGetValue(Get(q, "id"), out game))
				return null;
			if (checkPassword && game["password"] != Get(q, "password"))
				return null;
			return game;
		}

		// Copies every parameter but id and password into the game, under its own name.
		static void Store(Dictionary<string, string> game, Dictionary<string, string> q)
		{
			foreach (KeyValuePair<string, string> pair in q)
			{
				string key = pair.Key.ToLowerInvariant();
				if (key != "id" && key != "password")
					game[key] = pair.Value;
			}
		}

		// A new game: side one from the parameters, vidauno also its total, turno 0.
		Dictionary<string, string> NewGame(Dictionary<string, string> q)
		{
			Dictionary<string, string> game = new Dictionary<string, string>();
			game["password"] = Get(q, "password");
			Store(game, q);
			game["vidatotaluno"] = Get(q, "vidauno");
			game["turno"] = "0";
			return game;
		}

		string CrearJuego(Dictionary<string, string> q)
		{
			games[Get(q, "id")] = NewGame(q);
			return "Correcto";
		}

		string UpdateJuego(Dictionary<string, string> q)
		{
			if (FindGame(q, false) == null)
				return "Incorrecto";
			games[Get(q, "id")] = NewGame(q);
			return "Correcto";
		}

		string UnirseJuego(Dictionary<string, string> q)
		{
			Dictionary<string, string> game = FindGame(q, true);
			if (game == null)
				return "Incorrecto";
			Store(game, q);
			game["vidatotaldos"] = Get(q, "vidados");
			return "Correcto";
		}

		string Total(Dictionary<string, string> q)
		{
			Dictionary<string, string> game = FindGame(q, true);
			if (game == null)
				return "Incorrecto";
			// The game reads all but the names and colours as whole numbers (integer columns): a
			// decimal sent, such as a damage, is answered rounded, as an integer column holds it.
			return string.Join(" ", TotalOrder.Select((key, index) => {
				string value;
				double number;
				if (!game.TryGetValue(key, out value) || value.Length == 0)
					return "0";
				if (index != 0 && index != 6 && (index < 14 || index > 19) && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
					return Math.Round(number, MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture);
				return value;
			}));
		}

		string UpdateValues(Dictionary<string, string> q)
		{
			Dictionary<string, string> game = FindGame(q, true);
			if (game == null)
				return "Incorrecto";
			Store(game, q);
			return "Correcto";
		}
	}
}
