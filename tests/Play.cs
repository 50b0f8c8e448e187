// Plays the example's scenes through the stand-in as a player would: input, then frames.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static StringWriter heard;

	public static void Load(string level)
	{
		Scenes.Register();
		Time.timeScale = 1;
		Input.held.Clear();
		Input.axes.Clear();
		Input.touches.Clear();
		Input.mousePosition = Vector3.zero;
		Engine.Out = heard = new StringWriter();
		Engine.Load(level);
		Engine.Frame();
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Engine.Frame();
	}

	/// <summary>Holds a button or key for the seconds, then releases it for one frame.</summary>
	public static void Hold(string name, float seconds)
	{
		Input.held.Add(name);
		Wait(seconds);
		Input.held.Remove(name);
		Engine.Frame();
	}

	public static void Press(string name) { Hold(name, 0.02f); }

	public static void Click(float x, float y)
	{
		GUI.click = new Vector2(x, y);
		Engine.Frame();
	}

	public static bool Shows(string text) { return GUI.drawn.Any(d => d.EndsWith(" " + text)); }

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>1Room through the titles and the wake-up, up to the question being asked.</summary>
	public static void WakeUp()
	{
		Load("1Room");
		Wait(8.5f);
		Press("e");
		Wait(5.1f);
	}

	/// <summary>Opens the interaction menu on what is at the screen centre.</summary>
	public static void OpenMenu()
	{
		Press("Fire2");
		Engine.Frame();
	}

	public static void Walk(float seconds)
	{
		Input.axes["Vertical"] = 1;
		Wait(seconds);
		Input.axes["Vertical"] = 0;
		Engine.Frame();
	}

	/// <summary>After the opening, walks to the gun-test stand once the gun room has played.</summary>
	public static void ToStand()
	{
		WakeUp();
		GameObject.Find("Player").transform.localEulerAngles = new Vector3(0, -90, 0);
		Walk(4.5f);
		Wait(3);
	}

	/// <summary>Takes the gun with the Hand action and stands up to aim.</summary>
	public static void TakeGunAndAim()
	{
		ToStand();
		OpenMenu();
		Click(1502, 590);
		Wait(0.1f);
		Input.held.Add("Fire2");
		Wait(0.6f);
	}
}
