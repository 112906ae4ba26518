// The host: loads level 0 as the Unity player does on the phone, runs frames and reads one
// command a line from standard input (see README.md); between commands the game runs a frame.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

static class Program
{
	static int Main()
	{
		Console.OutputEncoding = Encoding.UTF8;
		// The invariant culture makes float.Parse read "0.5" and ToString("0.##") write a dot,
		// whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Levels = BuildSettings.Levels;
		Loads.AlterPing = "127.0.0.1";
		Loads.AlterPingMain = "127.0.0.1";
		int level = 0;
		Engine.LoadLevel(0);
		Console.WriteLine("-- level 0 --");
		// One frame runs before the first command is read, so the level's start-up code has run by
		// then.
		Engine.Frame();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "quit") break;
			// A failing command, such as a name Find cannot resolve or a missing word, prints its
			// message and the loop goes on.
			try { Command(words); }
			catch (Exception ex) { Console.WriteLine("Host: " + ex.Message); }
			// A level change caused by the command or its frame is reported once, after the
			// command.
			if (Application.loadedLevel != level)
			{
				level = Application.loadedLevel;
				Console.WriteLine("-- level " + level + " --");
			}
		}
		PlayerPrefs.Save();
		return 0;
	}

	/// <summary>
	/// wait, show and unknown words return before the closing Engine.Frame; every other command is
	/// followed by exactly one frame.
	/// </summary>
	static void Command(string[] w)
	{
		switch (w[0])
		{
			case "wait":
				Engine.Run(float.Parse(w[1]));
				return;
			case "show":
				// The rest of the line is joined back with single spaces, so object names may
				// contain spaces.
				if (w.Length > 1) Show(Find(string.Join(" ", w, 1, w.Length - 1)).transform, 0);
				else foreach (GameObject root in Engine.Roots) if (root.activeSelf) Show(root.transform, 0);
				return;
			case "tap":
				Find(w[1]).SendMessage(w[2], w.Length > 3 ? Argument(w[3]) : null);
				break;
			case "touch":
				Input.AddTouch(float.Parse(w[1]), float.Parse(w[2]), (TouchPhase)Enum.Parse(typeof(TouchPhase), w[3], true));
				break;
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
				break;
			case "hit":
				Engine.Collide(Find(w[1]), Find(w[2]));
				break;
			case "push":
				Find(w[1]).transform.position += new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4]));
				break;
			default:
				Console.WriteLine("Host: unknown command " + w[0]);
				return;
		}
		Engine.Frame();
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) throw new ArgumentException("no active object named " + name);
		return go;
	}

	/// <summary>
	/// int is tried before float: "3" gives int 3, "2.5" gives float 2.5, and anything else stays a
	/// string.
	/// </summary>
	static object Argument(string text)
	{
		int i;
		float f;
		if (int.TryParse(text, out i)) return i;
		if (float.TryParse(text, out f)) return f;
		return text;
	}

	/// <summary>
	/// Prints one line per active object, indented two spaces per level, e.g. "  Bar [bar fill=0.5
	/// w=200]". Inactive children and everything below them are skipped.
	/// </summary>
	static void Show(Transform t, int depth)
	{
		StringBuilder line = new StringBuilder(new string(' ', depth * 2)).Append(t.name);
		UILabel label = t.GetComponent<UILabel>();
		if (label != null) line.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null)
		{
			line.Append(" [").Append(sprite.spriteName);
			if (sprite.fillAmount < 1f) line.Append(" fill=").Append(sprite.fillAmount.ToString("0.##"));
			line.Append(" w=").Append(sprite.width).Append(']');
		}
		Console.WriteLine(line);
		foreach (Transform child in t)
			if (child.gameObject.activeSelf) Show(child, depth + 1);
	}
}
