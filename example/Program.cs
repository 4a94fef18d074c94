// The host's part, which Unity's player would do: builds the level, then takes one command a line from standard
// input and runs frames of 1/30 s.
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Each Frame call advances Time.time by this, so 30 frames make about one second of game time.
	/// </summary>
	const float FrameTime = 1f / 30;

	public static void Main()
	{
		Level level = Level.Build();
		// One frame runs first, so scripts on active objects are awoken and, if enabled, started
		// before the first command.
		Engine.Frame(FrameTime);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				// A blank line gives the empty string and so lands in default.
				switch (words.Length > 0 ? words[0] : "")
				{
				case "wait":
					// The duration is parsed again on each pass; frames run until their summed
					// time reaches it, so "wait 0" runs none and "wait 1" about 30.
					for (float waited = 0; waited < float.Parse(words[1]); waited += FrameTime)
					{
						Engine.Frame(FrameTime);
					}
					break;
				case "mouse":
					// No frame runs here; the new position counts at the next click.
					Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
					break;
				case "click":
					// The press is seen by the frame run next and cleared at that frame's end, so
					// each click hits once.
					Input.PressLeftButton();
					Engine.Frame(FrameTime);
					break;
				case "key":
					// The axis stays at this value for every later frame until another key command
					// changes it.
					Input.SetAxis(words[1], float.Parse(words[2]));
					break;
				case "show":
					Console.Write(Show(level));
					break;
				default:
					Console.WriteLine("Unknown command: " + line);
					break;
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				// A missing word or a number that won't parse lands here; any other exception ends
				// the program.
				Console.WriteLine("Can't read: " + line);
			}
		}
	}

	// What the screen shows, as text.
	public static string Show(Level level)
	{
		StringBuilder screen = new StringBuilder();
		Vector3 view = level.cameraRig.transform.position;
		foreach (Worrier worrier in level.worriers)
		{
			GUIWorrier gui = worrier.myWorrier;
			screen.Append(gui.name.leadText.text + ": worry " + gui.healthBar.currentHealth.ToString("0.00"));
			if (gui.speechBubble.gameObject.activeInHierarchy)
			{
				screen.Append(", says \"" + gui.speechBubble.speechText.text + "\"");
			}
			screen.AppendLine();
		}
		screen.Append("Cursor: " + level.cursor.hand.sprite.name);
		foreach (Text text in new Text[] { level.cursor.itemName, level.cursor.drop, level.cursor.use, level.cursor.cantUse })
		{
			if (text.gameObject.activeInHierarchy)
			{
				screen.Append(" | " + text.text);
			}
		}
		screen.AppendLine();
		foreach (Problem problem in level.problems)
		{
			// Solved is checked first, so a problem with both objects active counts as solved.
			string state = problem.problemSolved.activeInHierarchy ? "solved" : problem.problemOn.activeInHierarchy ? "on" : "off";
			screen.AppendLine(problem.name + ": " + state + " at " + OnScreen(problem.transform.position - view));
		}
		foreach (PickupableObject item in level.items)
		{
			// Items parented to another transform are left out.
			if (item.gameObject.activeInHierarchy && item.transform.parent == null)
			{
				screen.AppendLine(item.name + " at " + OnScreen(item.transform.position - view));
			}
		}
		screen.AppendLine("TV: " + level.tv.GetComponent<MeshRenderer>().material.mainTexture.name);
		if (level.endScreen.gameObject.activeInHierarchy)
		{
			foreach (Text text in new Text[] { level.endScreen.charA, level.endScreen.charB, level.endScreen.charC, level.endScreen.charD })
			{
				screen.AppendLine(text.name + ": " + text.text);
			}
		}
		return screen.ToString();
	}

	static string OnScreen(Vector3 offset)
	{
		// Keeps x and z and drops height; an offset of (1.5, 4, -3) gives "(1.5, -3)".
		return "(" + offset.x.ToString("0.#") + ", " + offset.z.ToString("0.#") + ")";
	}
}
