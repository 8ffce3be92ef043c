// The Player: runs the game in the console. It starts the game-server stand-in itself unless
// one already answers at the server URL, launches the boot scene, prints what is on screen after
// each input, and reads lines: tap <label>, type <text>, back, push <json>, notify <key> <value>,
// wait <seconds>, quit.
using System;
using System.Net.Sockets;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Uri server = new Uri(Config.serverURL);
		GameServer.Server own = null;
		if (!Answers(server))
		{
			own = new GameServer.Server(server.Port);
			own.Start();
			Console.WriteLine("Game server stand-in on " + own.baseURL);
		}
		Host.Launch();
		Console.WriteLine(Host.ScreenText());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			string command = line.Split(' ')[0], rest = line.Substring(command.Length).Trim();
			if (command == "quit") break;
			else if (command == "tap") { if (!Host.Tap(rest)) Console.WriteLine("(nothing on screen says \"" + rest + "\")"); }
			else if (command == "type") { if (!Host.Type(rest)) Console.WriteLine("(no keyboard is open)"); }
			else if (command == "back") Host.Back();
			else if (command == "push") { if (!Host.Push(rest)) Console.WriteLine("(the game has no notification object yet)"); }
			else if (command == "notify") { string[] kv = rest.Split(' '); Host.Notify(kv[0], kv.Length > 1 ? kv[1] : string.Empty); }
			else if (command == "wait") Host.Wait(float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float s) ? s : 1f);
			else if (command.Length > 0) { Console.WriteLine("commands: tap <label>, type <text>, back, push <json>, notify <key> <value>, wait <seconds>, quit"); continue; }
			Console.WriteLine(Host.ScreenText());
		}
		if (own != null) own.Dispose();
		return 0;
	}

	static bool Answers(Uri server)
	{
		try
		{
			using (TcpClient client = new TcpClient())
			{
				return client.ConnectAsync(server.Host, server.Port).Wait(300) && client.Connected;
			}
		}
		catch (Exception)
		{
			return false;
		}
	}
}
