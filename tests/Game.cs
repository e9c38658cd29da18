/*
 * Drives the game host for the tests. Each Start makes a new PlayerPrefs path, and each Restart
 * starts the host on it and waits 3 s. Commands, drawn GUI items, the loaded scene and saved
 * values are then read back. Tests share this static state and the console, so xunit
 * parallelization is off.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game in the host, as a player would, on a fresh PlayerPrefs file.
static class Game
{
	public static string Prefs;

	public static void Start(string strServer = null)
	{
		Prefs = Path.GetTempFileName();
		// Only the name is kept; deleting the file lets the host start with no saved data.
		File.Delete(Prefs);
		Restart(strServer);
	}

	public static void Restart(string strServer = null)
	{
		Host.Start(strServer, Prefs);
		Run("wait 3");
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands) Host.Run(command);
	}

	public static string Output(params string[] commands)
	{
		// Console output is caught in a string, and the old writer is put back even if a command
		// throws.
		TextWriter old = Console.Out;
		StringWriter sw = new StringWriter();
		Console.SetOut(sw);
		try { Run(commands); }
		finally { Console.SetOut(old); }
		return sw.ToString();
	}

	// A port that nothing listens on.
	public static int FreePort()
	{
		System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		free.Start();
		int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
		// Stopping releases the port the system picked for port 0.
		free.Stop();
		return port;
	}

	public static string Scene { get { return Application.loadedLevelName; } }

	public static bool Drew(string kind, string text)
	{
		return GUI.drawn.Exists(d => d.kind == kind && d.text == text);
	}

	public static string Saved(string key)
	{
		foreach (string line in File.ReadAllLines(Prefs))
			if (line.StartsWith(key + "=")) return line.Substring(key.Length + 1);
		return null;
	}
}
