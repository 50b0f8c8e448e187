// Stand-in for the Unity engine: sounds, animation clips, renderers, materials and textures. A sound
// or clip that starts prints a line, and so does a sound that stops.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public readonly float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Plays its clip until Stop or until the clip's length has passed.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float played;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			played = 0;
			Engine.Print("sound " + gameObject.name + " starts " + clip?.name);
		}

		public void Stop()
		{
			if (!isPlaying) return;
			isPlaying = false;
			Engine.Print("sound " + gameObject.name + " stops");
		}

		internal void Advance(float dt)
		{
			if (isPlaying && (played += dt) >= (clip?.length ?? 0) - 1e-4f) Stop();
		}
	}

	public class AnimationClip : Object
	{
		public readonly float length;
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>A clip's playing state: it plays while enabled, its time moving by speed.</summary>
	public class AnimationState
	{
		public float speed = 1, time;
		public int layer;
		public bool enabled;
		public readonly float length;
		internal AnimationState(float length) { this.length = length; }

		public float normalizedTime
		{
			get => time / length;
			set => time = value * length;
		}
	}

	public class Animation : Behaviour
	{
		/// <summary>The default clip, which Play() with no name plays.</summary>
		public AnimationClip clip;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;

		public void AddClip(AnimationClip added)
		{
			states[added.name] = new AnimationState(added.length);
			clip = clip ?? added;
		}

		public bool Play() { return Play(clip.name); }

		/// <summary>Plays the clip from its state's time, stopping the others on its layer; a clip that
		/// is playing goes on.</summary>
		public bool Play(string animation)
		{
			AnimationState s = states[animation];
			foreach (AnimationState other in states.Values)
				if (other.layer == s.layer && other != s) other.enabled = false;
			if (s.enabled) return true;
			s.enabled = true;
			Engine.Print("clip " + gameObject.name + " plays " + animation + (s.speed < 0 ? " backward" : ""));
			return true;
		}

		public void CrossFade(string animation) { Play(animation); }

		/// <summary>A state stops, back at time 0, when its time leaves [0, length].</summary>
		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Values)
			{
				if (!s.enabled) continue;
				s.time += s.speed * dt;
				if (s.time < 0 || s.time > s.length) { s.enabled = false; s.time = 0; }
			}
		}
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material(string name) { this.name = name; }
		public override string ToString() { return name + string.Concat(colors.Select(c => " " + c.Key + " " + c.Value)) + (mainTexture == null ? "" : " showing " + mainTexture); }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { return colors[propertyName]; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material("Default-Material") };

		public Material material
		{
			get => materials[0];
			set => materials[0] = value;
		}
	}
}
