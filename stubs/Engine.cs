// Stand-in for the Unity engine: the scene, the frame loop, levels and what the player hears and sees
// printed. Engine is the stand-in's own entry, for the host that plays Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		public static TextWriter Out = Console.Out;
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string level;
		internal static Component current;
		internal static double time;
		static int frame;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double wake;
			public int after;
			public bool Due => wake >= 0 ? time + 1e-6 >= wake : frame > after;
		}

		/// <summary>Registers the builder of a level, for Load and Application.LoadLevel.</summary>
		public static void Scene(string name, Action build) { scenes[name] = build; }

		/// <summary>A template outside the scene: Find does not see it and its scripts do not run.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		public static void Load(string name)
		{
			foreach (GameObject o in objects) o.inScene = false;
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			Physics.pairs.Clear();
			Print("level " + name + " loads");
			scenes[name]();
		}

		/// <summary>One frame of 0.02 s game time times Time.timeScale.</summary>
		public static void Frame()
		{
			List<Component> fresh = Live().Where(c => !c.mained).ToList();
			foreach (Component c in fresh) { c.mained = true; Call(c, "Main", null); }
			// Awake runs here, in the first Frame after the object is made and after every new
			// component's Main; Unity calls Awake as soon as the object is loaded or instantiated.
			foreach (Component c in fresh) Call(c, "Awake", null);
			foreach (Behaviour b in Live().OfType<Behaviour>().Where(b => b.mained && !b.started && b.enabled).ToList())
			{
				b.started = true;
				Call(b, "Start", null);
			}
			Input.Step();
			// FixedUpdate runs exactly once per frame here, whereas Unity runs it zero or more
			// times per frame on its own fixed timestep.
			Broadcast("FixedUpdate");
			Physics.Step();
			Broadcast("Update");
			foreach (Routine r in routines.ToList())
				if (!r.owner.gameObject.inScene) routines.Remove(r);
				else if (r.Due) Resume(r);
			float dt = Time.deltaTime;
			foreach (Component c in Live())
			{
				(c as Animation)?.Advance(dt);
				(c as AudioSource)?.Advance(dt);
			}
			GUI.Begin();
			Broadcast("OnGUI");
			GUI.click = null;
			foreach (var d in doomed.Where(d => d.Value <= time + 1e-6).ToList())
			{
				doomed.Remove(d);
				Remove(d.Key);
			}
			if (level != null)
			{
				string next = level;
				level = null;
				Load(next);
			}
			time += dt;
			frame++;
		}

		public static void Print(string line) { Out.WriteLine(line); }

		internal static List<Component> Live() { return objects.SelectMany(o => o.components).ToList(); }

		static void Broadcast(string message)
		{
			foreach (GameObject o in objects.ToList()) Send(o, message, null, true);
		}

		/// <summary>Calls the message on each component that has it, public or not, as Unity does.</summary>
		internal static void Send(GameObject o, string message, object arg, bool enabledOnly)
		{
			foreach (Component c in o.components.ToList())
				if (!enabledOnly || !(c is Behaviour b) || b.enabled) Call(c, message, arg);
		}

		internal static void Call(Component c, string message, object arg)
		{
			Type type = c.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo m))
				methods[(type, message)] = m = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					.FirstOrDefault(x => x.Name == message);
			if (m == null) return;
			current = c;
			object result = null;
			try { result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			if (result is IEnumerator steps) Run((MonoBehaviour)c, steps);
		}

		/// <summary>Runs a coroutine at once up to its first yield.</summary>
		internal static void Run(MonoBehaviour owner, IEnumerator steps) { Resume(new Routine { owner = owner, steps = steps }); }

		static void Resume(Routine r)
		{
			current = r.owner;
			routines.Remove(r);
			if (!r.steps.MoveNext()) return;
			r.wake = r.steps.Current is WaitForSeconds w ? time + w.seconds : -1;
			r.after = frame;
			routines.Add(r);
		}

		internal static void Doom(Object o, float seconds) { doomed.Add(new KeyValuePair<Object, double>(o, time + seconds)); }

		static void Remove(Object o)
		{
			// Only GameObjects can be destroyed here, since a component throws
			// InvalidCastException; Unity removes just that component.
			GameObject g = (GameObject)o;
			g.inScene = false;
			objects.Remove(g);
			foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Every frame lasts exactly 0.02 s times timeScale here, unlike Unity, where deltaTime is
		/// the measured length of the last frame.
		/// </summary>
		public static float deltaTime => 0.02f * timeScale;
		public static float time => (float)Engine.time;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.level = name; }

		public static void Quit()
		{
			Engine.Print("game quits");
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log " + Engine.current?.gameObject.name + ": " + message); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1920 by 1080 here; Unity reports the real size of the game view.
		/// </summary>
		public const int width = 1920;
		public const int height = 1080;
		public static bool showCursor = true;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Held buttons and keys share one set of names; the host sets what is held, the axes, the
	/// mouse and the touches.</summary>
	public static class Input
	{
		public static readonly HashSet<string> held = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static Vector3 mousePosition;
		static HashSet<string> now = new HashSet<string>(), last = new HashSet<string>();

		internal static void Step()
		{
			last = now;
			now = new HashSet<string>(held);
		}

		public static bool GetButton(string name) { return now.Contains(name); }
		public static bool GetButtonUp(string name) { return last.Contains(name) && !now.Contains(name); }
		public static bool GetKey(string name) { return GetButton(name); }
		public static bool GetKeyUp(KeyCode key) { return GetButtonUp(key.ToString().ToLowerInvariant()); }
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) { return touches[index]; }
	}
}
