using System;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part. Registers the scenes, loads Splash, then reads one command a line
/// until the input ends or "quit".
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--platform" && i + 1 < args.Length)
			{
				if (!Enum.TryParse(args[i + 1], out RuntimePlatform platform))
				{
					Console.WriteLine("unknown platform: " + args[i + 1] + " (" + string.Join(", ", Enum.GetNames(typeof(RuntimePlatform))) + ")");
					return 1;
				}
				Application.platform = platform;
			}
		}

		Scenes.Register();
		Engine.LoadLevel("Splash");
		Console.WriteLine("platform " + Application.platform + "; commands: wait S, touch X Y, release, click NAME, look, quit");

		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			foreach (string answer in Commands.Run(line))
			{
				Console.WriteLine(answer);
			}
		}
		return 0;
	}
}
