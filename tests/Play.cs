using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the host does, on a fresh prefs file of the tests' own.
static class Play
{
	static Play()
	{
		// The static constructor runs before any member of Play is used, so the prefs path is set
		// before the game reads it. The process id keeps separate test processes off each other's
		// file.
		Environment.SetEnvironmentVariable("BLOCKAMOK_PREFS", Path.Combine(Path.GetTempPath(), "blockamok-tests-" + Environment.ProcessId + ".prefs"));
		Engine.Levels = BuildSettings.Levels;
		// Every writable static of the game assembly is recorded once for Load to restore. Generic
		// type definitions are skipped because their fields cannot be read without type arguments.
		// Constants and readonly fields are skipped because they cannot be set.
		foreach (Type type in typeof(GameMemory).Assembly.GetTypes())
			if (!type.IsGenericTypeDefinition)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly)
						FirstStatics.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
	}

	/// <summary>
	/// Static field initializers run before the static constructor body, so this list exists when
	/// the constructor fills it.
	/// </summary>
	static readonly List<KeyValuePair<FieldInfo, object>> FirstStatics = new List<KeyValuePair<FieldInfo, object>>();

	// Collections are copied, so what a run adds to them is not kept.
	static object Copy(object value)
	{
		// Arrays are cloned shallowly, so the elements are shared.
		if (value is Array array) return array.Clone();
		// Generic collections are rebuilt through their copy constructor. Any other object,
		// including a non-generic collection, is kept as the same reference.
		if (value is System.Collections.ICollection && value.GetType().IsGenericType) return Activator.CreateInstance(value.GetType(), value);
		return value;
	}

	public static void Fresh(int level)
	{
		Engine.Reset();
		// The prefs are emptied and saved, and Load then reloads them, so the level starts on an
		// empty save.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Load(level);
	}

	// Loads a level again on what the prefs hold, as a new start of the game does.
	public static void Load(int level)
	{
		// A new start of the game is a new process: the game's statics start again from their first values.
		foreach (KeyValuePair<FieldInfo, object> initial in FirstStatics)
			initial.Key.SetValue(null, Copy(initial.Value));
		// As the host does, the internet check asks this machine.
		Loads.AlterPing = Loads.AlterPingMain = "127.0.0.1";
		// Statics come first, then the engine and the prefs, so the level's start reads restored
		// values.
		Engine.Reset();
		PlayerPrefs.Reload();
		Engine.LoadLevel(level);
		// One frame runs the level's start before the caller looks at it.
		Engine.Frame();
	}

	public static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go != null, "no active object " + name);
		return go;
	}

	// What the game printed while it played.
	public static string Logged(Action play)
	{
		TextWriter was = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		// Console.Out is put back even when play throws.
		try { play(); }
		finally { Console.SetOut(was); }
		return log.ToString();
	}
}
