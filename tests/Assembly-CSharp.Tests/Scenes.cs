using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The engine stand-in is one player: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds and runs scenes through the host's line language, as the program itself does.
public static class Scenes
{
	/// <summary>
	/// Messages logged since the last Reset, in order.
	/// </summary>
	public static List<string> log = new List<string>();

	// A fresh player on that platform: no objects, empty PlayerPrefs in a file of the test's own, the host's scenes.
	public static void Reset(RuntimePlatform __platform = RuntimePlatform.LinuxPlayer)
	{
		Engine.Reset();
		Application.platform = __platform;
		// A new file for every Reset, so no prefs pass from one test to the next.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		log.Clear();
		// Removing before adding keeps a single subscription however often Reset runs, so each
		// message is kept once.
		Application.logMessageReceived -= Keep;
		Application.logMessageReceived += Keep;
		Host.RegisterScenes(Path.Combine(AppContext.BaseDirectory, "Scenes"));
	}

	static void Keep(string __message, string __stackTrace, LogType __type)
	{
		log.Add(__message);
	}

	public static void Run(params string[] __lines)
	{
		foreach (string __line in __lines) Host.Execute(__line);
	}

	public static GameObject Get(string __name)
	{
		return Engine.objects.Find(o => o.name == __name);
	}

	// A local HTTP server on a free port: __reply answers each request
	public static HttpListener Serve(Action<HttpListenerContext> __reply, out string __address)
	{
		// Port 0 lets the system pick a free port. It is freed again so HttpListener can bind it.
		TcpListener t = new TcpListener(IPAddress.Loopback, 0);
		t.Start();
		__address = "127.0.0.1:" + ((IPEndPoint)t.LocalEndpoint).Port;
		t.Stop();
		HttpListener h = new HttpListener();
		h.Prefixes.Add("http://" + __address + "/");
		h.Start();
		Task.Run(() =>
		{
			while (h.IsListening)
			{
				HttpListenerContext c = h.GetContext();
				__reply(c);
				// The response is closed after __reply returns, so a reply only writes.
				c.Response.Close();
			}
		});
		return h;
	}

	// The splash, faded into the main menu
	public static void MainMenu(RuntimePlatform __platform = RuntimePlatform.LinuxPlayer)
	{
		Reset(__platform);
		// One second is enough for the splash to fade into the main menu.
		Run("load Splash", "wait 1");
	}
}
