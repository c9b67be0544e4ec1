// The example program: it does Unity's part for the game's scripts. It builds the scene, then plays
// it from commands read from a file named on the command line, or from standard input.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	const string usage = "usage: dotnet run --project example -- [--prefs FILE] [--platform GOOGLEPLAY|AMAZON] [--badge TEXT] [--screen WIDTHxHEIGHT] [--seed N] [SESSION]";

	public static int Main(string[] args)
	{
		string prefs = "playerprefs.txt", badge = "", session = null;
		var platform = PlatformController.PLATFORM.GOOGLEPLAY;
		int width = 1080, height = 1920, seed = 1;
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--prefs": prefs = args[++i]; break;
				case "--platform": platform = Enum.Parse<PlatformController.PLATFORM>(args[++i], true); break;
				case "--badge": badge = args[++i]; break;
				case "--screen":
					string[] size = args[++i].Split('x');
					width = int.Parse(size[0]);
					height = int.Parse(size[1]);
					break;
				case "--seed": seed = int.Parse(args[++i]); break;
				default:
					if (args[i].StartsWith("-"))
					{
						Console.Error.WriteLine(usage);
						return 2;
					}
					session = args[i];
					break;
			}
		}

		var game = new Session(prefs, platform, badge, width, height, seed);
		TextReader input = session == null ? Console.In : File.OpenText(session);
		string line;
		while (!game.ended && (line = input.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
				continue;
			Console.WriteLine("> " + line);
			game.Run(line);
		}
		// The end of the commands closes the app: OnApplicationQuit, PlayerPrefs saved.
		PlayerLoop.Quit();
		return 0;
	}
}
