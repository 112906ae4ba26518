// Stand-in for Unity's audio (AudioSource, AudioClip, AudioListener, AudioLowPassFilter) with no
// sound: a source keeps its clip, volume and time, and plays its clip for the clip's length (round again while it loops).
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		/// <summary>A clip as the levels make it: a name and a length in seconds.</summary>
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public float length { get; private set; }
	}

	public sealed class AudioSource : Behaviour
	{
		AudioClip current;
		float position;

		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public AudioClip clip
		{
			get { return current; }
			set
			{
				if (value == current) return;
				current = value;
				isPlaying = false;
				position = 0f;
			}
		}

		public float time
		{
			get { return position; }
			set { position = current == null ? 0f : Mathf.Clamp(value, 0f, current.length); }
		}

		public void Play()
		{
			if (current == null || !enabled || !gameObject.activeInHierarchy) return;
			if (position >= current.length) position = 0f;
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
			position = 0f;
		}

		// Sound runs in real time: the time scale does not slow it.
		void Update()
		{
			if (!isPlaying) return;
			position += Engine.FrameTime;
			if (position < current.length) return;
			if (loop) position %= current.length;
			else Stop();
		}

		void OnDisable() { Stop(); }
	}

	public sealed class AudioListener : Behaviour
	{
		/// <summary>The volume of all the game's sound: 0 silent, 1 full.</summary>
		public static float volume { get; set; } = 1f;
	}

	public sealed class AudioLowPassFilter : Behaviour
	{
	}
}
