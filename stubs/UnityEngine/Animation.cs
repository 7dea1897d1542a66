// Stand-in of the Unity engine (UnityEngine): legacy Animation with named states and clips, for building and running the mod outside Unity. Not Unity's code; it animates nothing.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public sealed class AnimationClip : Object
	{
		public bool legacy { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	public sealed class AnimationState
	{
		public string name { get; set; }
		public AnimationClip clip { get; internal set; }
		public float speed { get; set; } = 1f;
		public float weight { get; set; } = 1f;
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }
		public bool enabled { get; set; }

		internal AnimationState Copy()
		{
			return (AnimationState)MemberwiseClone();
		}
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name]
		{
			get { return states.Find(s => s.name == name); }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState state = new AnimationState { name = newName, clip = clip, wrapMode = clip != null ? clip.wrapMode : WrapMode.Default };
			int index = states.FindIndex(s => s.name == newName);
			if (index >= 0)
			{
				states[index] = state;
			}
			else
			{
				states.Add(state);
			}
		}

		public void RemoveClip(string clipName)
		{
			states.RemoveAll(s => s.name == clipName);
		}

		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				return false;
			}
			// Disables every other state whatever its layer, whereas Unity's Play by default stops
			// only the states on the same layer.
			foreach (AnimationState s in states)
			{
				s.enabled = s == state;
			}
			return true;
		}

		public void CrossFade(string animation)
		{
			// Switches at once, whereas Unity's CrossFade fades in over 0.3 seconds by default.
			Play(animation);
		}

		public void Stop()
		{
			foreach (AnimationState s in states)
			{
				s.enabled = false;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.enabled;
		}

		public IEnumerator GetEnumerator()
		{
			return states.ToArray().GetEnumerator();
		}

		internal override void Cloned()
		{
			states = states.ConvertAll(s => s.Copy());
		}
	}
}
