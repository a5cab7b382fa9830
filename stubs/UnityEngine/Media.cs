// Stand-in for the Unity 4 engine (UnityEngine): sound, animation and camera, with no output.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		// Não há som aqui.
		public void Play() { }
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		internal override void Copied() { states = new Dictionary<string, AnimationState>(); }

		/// <summary>
		/// This always returns true, whereas Unity's returns false when no clip of that name can be
		/// played.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation) { playing = animation; }
		public bool IsPlaying(string name) { return playing == name; }

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}
}
