// Stand-in for Unity's legacy animation (Animation, AnimationClip, AnimationState, WrapMode):
// named clips with a length and nothing to move; a played clip runs its time at its speed and
// stops (rewound) when its length has passed, or runs on for ever with WrapMode.Loop.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Loop = 2 }

	public sealed class AnimationClip : Object
	{
		/// <summary>A clip as the levels make it: a name and a length in seconds.</summary>
		public AnimationClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public float length { get; private set; }
	}

	public sealed class AnimationState
	{
		internal bool playing;

		internal AnimationState(AnimationClip clip) { this.clip = clip; }

		public AnimationClip clip { get; private set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }

		internal AnimationState Copy() { return new AnimationState(clip) { speed = speed, time = time, playing = playing }; }
	}

	public sealed class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationClip defaultClip;

		public WrapMode wrapMode { get; set; }

		/// <summary>The default clip; setting one also adds it under its name, as the inspector's clip is.</summary>
		public AnimationClip clip
		{
			get { return defaultClip; }
			set
			{
				defaultClip = value;
				if (value != null && !states.ContainsKey(value.name)) AddClip(value, value.name);
			}
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				return states.TryGetValue(name, out state) ? state : null;
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in states.Values) if (s.playing) return true;
				return false;
			}
		}

		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState(clip); }

		public bool Play() { return defaultClip != null && Play(defaultClip.name); }

		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState other in states.Values)
				if (other != state) Rewind(other);
			state.playing = true;
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState s in states.Values) Rewind(s);
		}

		static void Rewind(AnimationState s)
		{
			s.playing = false;
			s.time = 0f;
		}

		void Update()
		{
			foreach (AnimationState s in states.Values)
			{
				if (!s.playing) continue;
				s.time += Time.deltaTime * s.speed;
				if (wrapMode != WrapMode.Loop && (s.time >= s.clip.length || s.time < 0f)) Rewind(s);
			}
		}

		internal override void Cloned()
		{
			Dictionary<string, AnimationState> copies = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> s in states) copies[s.Key] = s.Value.Copy();
			states = copies;
		}
	}
}
