using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the host does, on a fresh prefs file of the tests' own.
static class Play
{
	static Play()
	{
		Environment.SetEnvironmentVariable("BLOCKAMOK_PREFS", Path.Combine(Path.GetTempPath(), "blockamok-tests-" + Environment.ProcessId + ".prefs"));
		Engine.Levels = BuildSettings.Levels;
	}

	public static void Fresh(int level)
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Load(level);
	}

	// Loads a level again on what the prefs hold, as a new start of the game does.
	public static void Load(int level)
	{
		// A new start of the game is a new process: what lasts one run starts empty.
		foreach (System.Reflection.FieldInfo f in typeof(GameMemory).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
			if (f.IsDefined(typeof(NonSerializedAttribute), false))
				f.SetValue(null, 0);
		Engine.Reset();
		PlayerPrefs.Reload();
		Engine.LoadLevel(level);
		Engine.Frame();
	}

	public static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go != null, "no active object " + name);
		return go;
	}
}
