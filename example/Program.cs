// The start: plays Unity's part. It builds the scenes "MenuScene" and "1Room" on the stand-in engine,
// reads one command a line from standard input, runs frames and prints what the player would see and
// hear.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	static string screen = "";

	public static void Main()
	{
		Scenes.Register();
		Engine.Load("MenuScene");
		Step();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			try { Command(words); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
	}

	static void Command(string[] w)
	{
		switch (w[0])
		{
			case "wait":
				for (int i = 0; i < Math.Round(Number(w[1]) / 0.02f) && !Engine.quit; i++) Step();
				break;
			case "press":
				Input.held.Add(w[1]);
				Step();
				Input.held.Remove(w[1]);
				Step();
				break;
			case "hold": Input.held.Add(w[1]); break;
			case "release": Input.held.Remove(w[1]); break;
			case "axis": Input.axes[w[1]] = Number(w[2]); break;
			case "mouse": Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0); break;
			case "click":
				GUI.click = new Vector2(Number(w[1]), Number(w[2]));
				Step();
				break;
			case "touch":
				TouchPhase phase = Enum.Parse<TouchPhase>(w[3], true);
				Input.touches.Clear();
				Input.touches.Add(new Touch { position = new Vector2(Number(w[1]), Number(w[2])), phase = phase });
				Step();
				if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled) Input.touches.Clear();
				break;
			case "turn": Turn(Number(w[1])); break;
			case "show": Show(Find(w[1])); break;
			case "set": Set(Find(w[1]), w[2], string.Join(" ", w.Skip(3))); break;
			case "send": Find(w[1]).SendMessage(w[2]); break;
			default: Console.WriteLine("commands: wait S, press NAME, hold NAME, release NAME, axis NAME VALUE, mouse X Y, click X Y, touch X Y PHASE, turn DEGREES, show NAME, set NAME Component.field VALUE, send NAME Method"); break;
		}
	}

	/// <summary>Runs one frame and prints the screen if what is drawn has changed.</summary>
	static void Step()
	{
		Engine.Frame();
		string now = string.Concat(GUI.drawn.Select(d => "\n  " + d));
		if (now == screen) return;
		screen = now;
		Console.WriteLine("screen at " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "s:" + (now.Length == 0 ? " nothing drawn" : now));
	}

	/// <summary>The player's mouse turning the player round, while the player's MouseLook is on.</summary>
	static void Turn(float degrees)
	{
		GameObject player = Find("Player");
		if (!((Behaviour)player.GetComponent("MouseLook")).enabled) Console.WriteLine("mouse look is off");
		else player.transform.localEulerAngles += new Vector3(0, degrees, 0);
	}

	static void Show(GameObject o)
	{
		Console.WriteLine(o.name + " at " + o.transform.position + ", turned " + o.transform.rotation.eulerAngles + ", tag " + o.tag + ", layer " + o.layer);
		foreach (Component c in o.GetComponents(typeof(Component)).Where(c => !(c is Transform)))
		{
			string fields = string.Join(", ", c.GetType().GetFields().Where(f => f.Name != "name").Select(f => f.Name + " " + Text(f.GetValue(c))));
			Console.WriteLine("  " + c.GetType().Name + (c is AudioSource a && a.isPlaying ? " (playing)" : "") + ": " + fields);
		}
	}

	static string Text(object value)
	{
		if (value is Array items) return "[" + string.Join(", ", items.Cast<object>().Select(Text)) + "]";
		if (value is GUIStyle style) return style.name;
		if (value is string s) return "\"" + s + "\"";
		return value == null ? "none" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	/// <summary>What Unity's inspector would do: a field takes a number, true or false, a text or, for
	/// an object, the name of one.</summary>
	static void Set(GameObject o, string path, string value)
	{
		string[] parts = path.Split('.');
		Component c = o.GetComponent(parts[0]);
		FieldInfo f = c.GetType().GetField(parts[1]);
		f.SetValue(c, f.FieldType == typeof(GameObject) ? Find(value)
			: f.FieldType == typeof(string) ? value
			: Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture));
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? throw new ArgumentException("no object named " + name);
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
}
