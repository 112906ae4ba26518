// Stand-in for the Unity player's services: Application, Time, Screen, SystemInfo, Input,
// Debug (to standard output), Resources, AsyncOperation and the attributes the code uses.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Application
	{
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static int targetFrameRate { get; set; }

		public static void LoadLevel(int index) { Engine.RequestLevel(index); }

		public static AsyncOperation LoadLevelAsync(int index) { return Engine.RequestLevelAsync(index); }

		/// <summary>
		/// Only prints the address; no browser or other application is opened.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Engine.quitRequested = true;
		}
	}

	public class AsyncOperation
	{
		const int LoadFrames = 30;
		internal readonly int level;
		readonly int startFrame;
		bool finished;

		internal AsyncOperation(int level)
		{
			this.level = level;
			startFrame = Engine.frameCount;
			finished = level < 0;
		}

		internal bool Ready { get { return progress >= 1f; } }
		internal void Finish() { finished = true; }

		public bool isDone { get { return finished; } }
		public float progress { get { return finished ? 1f : Math.Min(1f, (Engine.frameCount - startFrame) / (float)LoadFrames); } }
	}

	public sealed class Time
	{
		static float scaledDelta;
		static bool fixedStep;

		public static float time { get; private set; }
		public static float deltaTime { get { return fixedStep ? fixedDeltaTime : scaledDelta; } }
		/// <summary>
		/// Fixed at 0.02 and read-only here, while Unity lets scripts set the fixed timestep.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float timeScale { get; set; } = 1f;

		internal static void Advance(float frame)
		{
			scaledDelta = frame * timeScale;
			time += scaledDelta;
		}

		internal static void InFixedStep(bool value) { fixedStep = value; }

		internal static void Restart()
		{
			time = 0f;
			scaledDelta = 0f;
			timeScale = 1f;
		}
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public sealed class Screen
	{
		/// <summary>
		/// Screen size is fixed at 1280 by 720 whatever the device, while Unity reports the actual
		/// screen.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; }
		public static bool showCursor { get; set; } = true;
	}

	public sealed class SystemInfo
	{
		/// <summary>The phone's GLES maximum texture size, as its Java side reports it.</summary>
		public static int maxTextureSize { get { return 4096; } }
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, X = 120, Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54,
		Alpha7 = 55, Alpha8 = 56, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, PageUp = 280, PageDown = 281
	}

	public sealed class Input
	{
		static readonly List<Touch> touchList = new List<Touch>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static bool multiTouchEnabled { get; set; }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		/// <summary>
		/// Both methods report only keys pressed for the current frame, since EndFrame clears them.
		/// Unity's GetKey stays true while a key is held, and only GetKeyDown is limited to the
		/// frame of the press.
		/// </summary>
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		/// <summary>The host's input for the next frame: a touch of finger 0.</summary>
		public static void AddTouch(float x, float y, TouchPhase phase)
		{
			touchList.Add(new Touch { fingerId = 0, position = new Vector2(x, y), phase = phase });
		}

		/// <summary>The host's input for the next frame: a key pressed.</summary>
		public static void PressKey(KeyCode key) { keys.Add(key); }

		internal static void EndFrame() { Clear(); }

		internal static void Clear()
		{
			touchList.Clear();
			keys.Clear();
		}
	}

	public sealed class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }

		internal static void LogException(Exception ex, string where)
		{
			Console.WriteLine("Exception in " + where + ": " + ex.GetType().Name + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
		}
	}

	public sealed class Resources
	{
		public static Object Load(string path) { return Engine.LoadResource(path); }

		/// <summary>
		/// Returns an operation that is already done, with nothing unloaded.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(-1); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
