// The host's start: registers the scenes, loads Splash, then runs the lines of the given files and of standard input.
using System;
using System.IO;
using UnityEngine;

Host.RegisterScenes(Path.Combine(AppContext.BaseDirectory, "Scenes"));
Screen.width = 1024;
Screen.height = 768;
Application.LoadLevel("Splash");
Engine.Run(0.1f);
foreach (string file in args)
	foreach (string line in File.ReadAllLines(file))
	{
		if (line.Trim() == "quit")
			return;
		Host.Execute(line);
	}
for (string line; (line = Console.ReadLine()) != null;)
{
	if (Console.IsInputRedirected)
		Console.WriteLine("> " + line);
	if (line.Trim() == "quit")
		return;
	Host.Execute(line);
}
