using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The stand-in's world is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the levels as the start builds them, with input as a player gives it.</summary>
public static class Play
{
	public const int FadeFrames = 310;

	/// <summary>The main menu, as the start loads it.</summary>
	public static void MainMenu()
	{
		Engine.Reset();
		Levels.Register();
		Application.LoadLevel("mainMenu");
		Frames(1);
	}

	/// <summary>The main menu, then a level by its button, played until its fade-in is over.</summary>
	public static void Level(string button)
	{
		MainMenu();
		Click(button);
		Frames(FadeFrames);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Step();
		}
	}

	public static void Press(KeyCode key)
	{
		Input.PressKey(key);
		Engine.Step();
	}

	public static void Mouse(float x, float y)
	{
		Input.SetAxis("Mouse X", x);
		Input.SetAxis("Mouse Y", y);
		Engine.Step();
	}

	public static void Click(string button)
	{
		foreach (string item in GUI.drawn)
		{
			if (item.StartsWith("button: " + button + " ["))
			{
				string[] rect = item.Substring(item.IndexOf('[') + 1).TrimEnd(']').Split(',');
				Input.Click(float.Parse(rect[0]) + 1, float.Parse(rect[1]) + 1);
			}
		}
		Frames(2);
	}

	/// <summary>Turns the player with the mouse until the named object is under the crosshair.</summary>
	public static GameObject Aim(string name)
	{
		GameObject target = GameObject.Find(name);
		Mouse(Levels.TurnTowards(target) / GameOptionsManagerScript.instance.getMouseSensitivity(), 0);
		return target;
	}

	public static GameObject Use(string name)
	{
		GameObject target = Aim(name);
		Press(KeyCode.E);
		return target;
	}

	public static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }

	public static bool Shows(string drawn) { return GUI.drawn.Contains(drawn); }

	public static List<string> Errors { get { return Debug.messages.FindAll(m => m.StartsWith("error")); } }

	/// <summary>The sounds that start while the action runs.</summary>
	public static List<string> SoundsOf(System.Action action)
	{
		int before = Engine.Sounds.Count;
		action();
		return Engine.Sounds.GetRange(before, Engine.Sounds.Count - before);
	}
}
