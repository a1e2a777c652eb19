// The example: starts the web server stand-in and the game, then plays typed commands, one a line.
using System;
using System.Globalization;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		string prefs = "game.prefs";
		int port = 0;
		// Arguments are read in flag–value pairs, so a trailing flag with no value is ignored, and
		// unknown flags are skipped along with their value. A bad number for --port or --seed
		// makes int.Parse throw before anything starts.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--prefs")
				prefs = args[i + 1];
			else if (args[i] == "--port")
				port = int.Parse(args[i + 1]);
			else if (args[i] == "--seed")
				UnityEngine.Random.seed = int.Parse(args[i + 1]);
		}
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("en-US");
		GameServer server = new GameServer(port, Path.Combine(AppContext.BaseDirectory, "server-config.txt"));
		Host.Start(server.url, prefs);
		// Start already ran one second, so the first screen printed shows the scene two seconds
		// in.
		Host.Wait(1);
		Console.Write(Host.Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped without being echoed or followed
			// by a screen.
			if (w.Length == 0 || w[0].StartsWith("#"))
				continue;
			Console.WriteLine("> " + line.Trim());
			try
			{
				if (w[0] == "quit")
					break;
				else if (w[0] == "tap" && w.Length == 3)
					Host.Tap(w[1], w[2]);
				else if (w[0] == "swipe" && w.Length == 2)
					Host.Swipe(w[1]);
				else if (w[0] == "tilt" && w.Length == 2)
					Host.Tilt(float.Parse(w[1], CultureInfo.InvariantCulture));
				else if (w[0] == "type" && w.Length > 1)
					Host.Type(line.Trim().Substring(5).Trim());
				else if (w[0] == "wait" && w.Length == 2)
					Host.Wait(float.Parse(w[1], CultureInfo.InvariantCulture));
				else if (w[0] != "show")
					Console.WriteLine("commands: tap OBJECT MESSAGE | swipe up|down|left|right | tilt X | type TEXT | wait SECONDS | show | quit");
			}
			catch (ArgumentException e)
			{
				Console.WriteLine(e.Message);
			}
			Console.Write(Host.Screen());
		}
		// Reached on quit or at the end of input.
		server.Stop();
		return 0;
	}
}
