using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part. It registers the levels, loads the main menu and runs one
/// frame for each line of input, printing what a player would see and hear.
/// </summary>
public static class Program
{
	public static int Main()
	{
		Levels.Register();
		Application.LoadLevel("mainMenu");
		Host host = new Host(Console.Out);
		host.Frames(1);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			host.Run(line);
		}
		return 0;
	}
}

/// <summary>Turns lines of input into frames, and reports each frame's news.</summary>
public class Host
{
	readonly TextWriter output;
	int soundsShown;
	int levelLoadsShown;
	string guiShown = string.Empty;

	public Host(TextWriter output) { this.output = output; }

	/// <summary>
	/// One line, one frame: key names (E, X, P, Q, M, H, Escape) pressed and released, "mouse DX DY",
	/// "move H V", "rmb" (right button held), "click X Y"; "wait N" makes it N frames, the input
	/// going to the first.
	/// </summary>
	public void Run(string line)
	{
		string[] tokens = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		for (int i = 0; i < tokens.Length; i++)
		{
			string token = tokens[i].ToLowerInvariant();
			KeyCode key;
			if (token == "mouse" && i + 2 < tokens.Length)
			{
				Input.SetAxis("Mouse X", Number(tokens[++i]));
				Input.SetAxis("Mouse Y", Number(tokens[++i]));
			}
			else if (token == "move" && i + 2 < tokens.Length)
			{
				Input.SetAxis("Horizontal", Number(tokens[++i]));
				Input.SetAxis("Vertical", Number(tokens[++i]));
			}
			else if (token == "click" && i + 2 < tokens.Length)
			{
				Input.Click(Number(tokens[++i]), Number(tokens[++i]));
			}
			else if (token == "rmb")
			{
				Input.HoldMouseButton(1);
			}
			else if (token == "wait" && i + 1 < tokens.Length)
			{
				frames = (int)Number(tokens[++i]);
			}
			else if (Enum.TryParse(tokens[i], true, out key) && !char.IsDigit(tokens[i][0]))
			{
				Input.PressKey(key);
			}
			else
			{
				output.WriteLine("? " + tokens[i]);
			}
		}
		Frames(frames);
	}

	public void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.QuitRequested; i++)
		{
			Engine.Step();
			Report();
		}
		if (Engine.QuitRequested)
		{
			output.WriteLine("quit");
		}
	}

	static float Number(string text)
	{
		float value;
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0.0f;
	}

	void Report()
	{
		if (Engine.LevelLoads != levelLoadsShown)
		{
			levelLoadsShown = Engine.LevelLoads;
			output.WriteLine("level: " + Application.loadedLevelName);
			if (GameObject.FindGameObjectWithTag("Player") != null)
			{
				ListInteractables();
			}
		}
		for (; soundsShown < Engine.Sounds.Count; soundsShown++)
		{
			output.WriteLine("sound: " + Engine.Sounds[soundsShown]);
		}
		List<string> drawn = new List<string>();
		foreach (string item in GUI.drawn)
		{
			if (item != "label: " && !drawn.Contains(item))
			{
				drawn.Add(item);
			}
		}
		string gui = string.Join(" | ", drawn);
		if (gui != guiShown)
		{
			guiShown = gui;
			output.WriteLine("gui: " + gui);
		}
	}

	/// <summary>Each interactable with the turn that faces it, and the mouse line that makes that turn.</summary>
	void ListInteractables()
	{
		float sensitivity = GameOptionsManagerScript.instance.getMouseSensitivity();
		output.WriteLine("  interactables (turn in degrees of yaw, and the line that makes it at sensitivity " + sensitivity.ToString(CultureInfo.InvariantCulture) + "):");
		foreach (GameObject thing in GameObject.FindGameObjectsWithTag("Interactable"))
		{
			InteractableObjectArchetype interactable = thing.GetComponent<InteractableObjectArchetype>();
			float turn = Levels.TurnTowards(thing);
			string caption = interactable.getInteractionType() == InteractableObjectArchetype.eInteractionType.PICKUP ? "Pickup: " : string.Empty;
			output.WriteLine(string.Format(CultureInfo.InvariantCulture, "  turn {0,4:0} (mouse {1:0.####} 0): {2}{3}", turn, turn / sensitivity, caption, interactable.interactionString));
		}
	}
}
