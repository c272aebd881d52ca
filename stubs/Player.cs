// Stand-in for the Unity player, not the player itself: it does the engine's part and no more. It sets a phone's
// screen, creates FrontEnd with blank placeholders in its inspector fields as the scene would, calls Start, and runs
// frames of 0.05 s (Update, LateUpdate, OnGUI) from typed commands, printing what the last frame drew.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class Player
{
	const float FrameTime = 0.05f;

	FrontEnd frontEnd = new FrontEnd ();

	public Player ()
	{
		Screen.width = 1080;
		Screen.height = 1920;
		Time.time = 0;
		Time.deltaTime = FrameTime;
		PlayerPrefs.Unload ();
		FrontEnd.Session = null;

		frontEnd.Background = new Texture2D ();
		frontEnd.Title = new Texture2D ();
		frontEnd.Skin = NewSkin (Enum.GetNames (typeof (SGUI.Style)));
		List<string> icons = new List<string> (Enum.GetNames (typeof (QTimer.TimerType)));
		icons.Add ("GreenCheck");
		icons.Add ("YellowCheck");
		icons.Add ("RedCheck");
		frontEnd.Icons = NewSkin (icons.ToArray ());

		Send ("Start");
		Frame ();
	}

	static GUISkin NewSkin (string[] customStyles)
	{
		GUISkin skin = new GUISkin ();
		skin.button = NewStyle ("button");
		skin.label = NewStyle ("label");
		skin.box = NewStyle ("box");
		skin.customStyles = new GUIStyle[customStyles.Length];
		for (int i = 0; i < customStyles.Length; i++)
		{
			skin.customStyles[i] = NewStyle (customStyles[i]);
		}
		return skin;
	}

	static GUIStyle NewStyle (string name)
	{
		GUIStyle style = new GUIStyle ();
		style.name = name;
		return style;
	}

	// Calls one of FrontEnd's messages by name, as the engine does
	void Send (string message)
	{
		typeof (FrontEnd).GetMethod (message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke (frontEnd, null);
	}

	void Frame ()
	{
		Time.time += FrameTime;
		Send ("Update");
		Send ("LateUpdate");
		GUI.Drawn.Clear ();
		Send ("OnGUI");
		GUI.MouseReleased = false;
	}

	void Frames (float seconds)
	{
		int frames = (int)Math.Round (seconds / FrameTime);
		for (int i = 0; i < frames; i++)
		{
			Frame ();
		}
	}

	// What the last frame drew, a line a control
	public string Screenshot ()
	{
		string lines = string.Empty;
		foreach (DrawnControl control in GUI.Drawn)
		{
			lines += control + "\n";
		}
		return lines;
	}

	// Runs one command (click LABEL, hold LABEL SECONDS, wait SECONDS), then a quarter of a second of frames
	public string Run (string command)
	{
		string[] words = command.Trim ().Split (' ', 2);
		float seconds = 0;
		string label = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0])
		{
		case "click":
			break;
		case "hold":
			int split = label.LastIndexOf (' ');
			if (split < 0 || !float.TryParse (label.Substring (split + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			{
				return "Usage: hold LABEL SECONDS\n";
			}
			label = label.Substring (0, split);
			break;
		case "wait":
			if (!float.TryParse (label, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			{
				return "Usage: wait SECONDS\n";
			}
			Frames (seconds);
			label = null;
			break;
		default:
			return "Unknown command: " + command + " (click LABEL, hold LABEL SECONDS, wait SECONDS)\n";
		}

		if (label != null)
		{
			DrawnControl target = null;
			foreach (DrawnControl control in GUI.Drawn)
			{
				if (control.Text == label || control.Style == label)
				{
					target = control;
					break;
				}
			}
			if (target == null)
			{
				return "Not on the screen: " + label + "\n";
			}
			GUI.MousePosition = new Vector2 (target.Position.x + target.Position.width / 2, target.Position.y + target.Position.height / 2);
			GUI.MouseDown = true;
			Frame ();
			Frames (seconds);
			GUI.MouseDown = false;
			GUI.MouseReleased = true;
			Frame ();
		}
		Frames (0.25f);
		return Screenshot ();
	}

	public static void Main ()
	{
		Player player = new Player ();
		Console.Write (player.Screenshot ());
		string command;
		while ((command = Console.ReadLine ()) != null)
		{
			Console.WriteLine ("> " + command);
			Console.Write (player.Run (command));
		}
	}
}
