// The host: plays Unity's part. It starts the game from its first scene, drives the frame loop and
// turns typed commands into input; `show` prints what the last frame drew.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Host
{
	public static void Start(string strServer, string strPrefs)
	{
		Engine.Reset();
		PlayerPrefs.path = strPrefs;
		if (strServer != null) GMain.SERVER_ADDR = strServer;
		Engine.levelLoaded += delegate(string name) { Console.WriteLine("scene: " + name); };
		FirstScene.Load();
		Engine.Frame();
	}

	static float Arg(string[] args, int i) { return float.Parse(args[i], CultureInfo.InvariantCulture); }

	// Screen pixels with the origin top-left, as Unity's mouse position (origin bottom-left).
	static void Mouse(float x, float y, bool bDown)
	{
		// Host input uses a top-left origin, but Unity's mouse position is bottom-left, so y is
		// flipped. On a 640-high screen, y 0 becomes 640.
		Input.SetMouse(x, Screen.height - y, bDown);
		Engine.Frame();
	}

	// One command; false on quit.
	public static bool Run(string line)
	{
		string[] args = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (args.Length == 0) return true;
		switch (args[0])
		{
			// A click is a press frame followed by a release frame, so scripts that check
			// button-down and button-up each see their own frame.
			case "click":
				Mouse(Arg(args, 1), Arg(args, 2), true);
				Mouse(Arg(args, 1), Arg(args, 2), false);
				break;
			case "drag":
				// i runs from 0 to 10, so there are 11 held steps from the start point to the end
				// point inclusive; the release then happens at the end point.
				for (int i = 0; i <= 10; ++i)
					Mouse(Arg(args, 1) + (Arg(args, 3) - Arg(args, 1)) * i / 10, Arg(args, 2) + (Arg(args, 4) - Arg(args, 2)) * i / 10, true);
				Mouse(Arg(args, 3), Arg(args, 4), false);
				break;
			case "key":
				Input.PressKey(args[1]);
				// Backspace is also sent as "\b" text so GUI text fields delete a character.
				if (args[1] == "backspace") GUI.Type("\b");
				Engine.Frame();
				break;
			case "type":
				// args[0] is "type", so after Trim the line starts with those four letters; what
				// follows them is typed as it stands.
				GUI.Type(line.Trim().Substring(4).Trim());
				Engine.Frame();
				break;
			case "wait":
				// Seconds become whole frames, rounded, and never fewer than one, so "wait 0"
				// still advances a frame.
				int frames = Math.Max(1, (int)Math.Round(Arg(args, 1) / Time.step));
				for (int i = 0; i < frames; ++i) Engine.Frame();
				break;
			case "load":
				Application.LoadLevel(args[1]);
				Engine.Frame();
				break;
			case "show":
				Engine.Frame();
				Console.WriteLine("scene: " + Application.loadedLevelName);
				foreach (GUI.Drawn d in GUI.drawn) Console.WriteLine(d);
				break;
			case "quit":
				Engine.Frame();
				return false;
			default:
				Console.WriteLine("unknown command: " + args[0]);
				Engine.Frame();
				break;
		}
		return true;
	}

	// A typed line; one with a missing or bad argument is reported and the session goes on.
	static bool Typed(string line)
	{
		try { return Run(line); }
		catch (FormatException) {}
		catch (IndexOutOfRangeException) {}
		Console.WriteLine("bad arguments: " + line.Trim());
		return true;
	}

	public static int Main(string[] args)
	{
		string strServer = null;
		string strPrefs = "PlayerPrefs.txt";
		// Options come in pairs. A trailing option with no value and any unknown option are
		// ignored.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--server") strServer = args[i + 1];
			else if (args[i] == "--prefs") strPrefs = args[i + 1];
		}
		Start(strServer, strPrefs);
		string line;
		if (Console.IsInputRedirected)
		{
			while ((line = Console.ReadLine()) != null && Typed(line)) {}
			return 0;
		}
		// At a terminal the game also runs in real time between commands.
		BlockingCollection<string> lines = new BlockingCollection<string>();
		// The reader is a background thread so a blocked ReadLine does not keep the process alive
		// after Main returns.
		new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
		while (!lines.IsCompleted)
		{
			// Waits at most one frame step for a line; a frame runs only when none arrived in that
			// time.
			if (!lines.TryTake(out line, (int)(Time.step * 1000))) Engine.Frame();
			else if (!Typed(line)) break;
		}
		return 0;
	}
}
