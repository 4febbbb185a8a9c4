// A person's input, one command a line, in place of Unity's touches and physics.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Commands
{
	public const float Step = 0.02f;

	public static void Run (string line)
	{
		// Empty entries are dropped, so a blank line has no first word and does nothing.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault ()) {
		case "wait":
			// Seconds round to whole frames of Step, so "wait 2.9" runs 145 frames. Parsing
			// ignores the machine's culture, and the loop stops early once the game has quit.
			for (int frames = (int)Math.Round (float.Parse (words [1], CultureInfo.InvariantCulture) / Step); frames > 0 && !Engine.HasQuit; frames--)
				Engine.Frame (Step);
			break;
		case "tap" when words.Length == 3:
			Tap (words [1], words [2]);
			break;
		case "hit" when words.Length > 1:
			// A tag may hold spaces; the words are joined back with single spaces.
			Hit (string.Join (' ', words.Skip (1)));
			break;
		case "show":
			Show ();
			break;
		case null:
			break;
		default:
			Console.WriteLine ("Commands: wait SECONDS | tap SCRIPT METHOD | hit TAG | show");
			break;
		}
	}

	/// <summary>
	/// Matches on type name, and only on an enabled behaviour whose own object is active.
	/// </summary>
	static Component Active (string script) => Engine.Objects.Where (o => o.activeSelf)
		.SelectMany (o => o.GetComponents<Behaviour> ()).FirstOrDefault (c => c.enabled && c.GetType ().Name == script);

	/// <summary>
	/// A button press: only a public method can be tapped, as in Unity.
	/// </summary>
	static void Tap (string script, string method)
	{
		var target = Active (script);
		// Only a public instance method with no parameters matches. A script that can't be found
		// also leaves press null.
		var press = target?.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
		if (press == null) {
			Console.WriteLine ("Nothing to tap: " + script + " " + method);
			return;
		}
		// Exceptions from the pressed method reach the caller as thrown, not wrapped in a
		// TargetInvocationException.
		press.Invoke (target, BindingFlags.DoNotWrapExceptions, null, null, null);
		Engine.EndFrame ();
	}

	/// <summary>
	/// The vehicle runs into a new object with the given tag.
	/// </summary>
	static void Hit (string tag)
	{
		var player = Active ("Player");
		if (player == null) {
			Console.WriteLine ("No vehicle to hit with");
			return;
		}
		Engine.Call (player, "OnCollisionEnter", new Collision (new GameObject (tag) { tag = tag }));
		Engine.EndFrame ();
	}

	static void Show ()
	{
		Console.WriteLine ("Scene " + SceneManager.GetActiveScene ().buildIndex);
		foreach (var o in Engine.Objects.Where (o => o.activeSelf)) {
			var states = o.GetComponents<Component> ().Select (c => c switch {
				Text t => (t.enabled ? "" : "hidden ") + "\"" + t.text.Replace ("\n", "\\n") + "\"",
				Button b => b.interactable ? "button on" : "button off",
				Canvas v => v.enabled ? "canvas on" : "canvas off",
				AudioSource a => "volume " + a.volume,
				_ => null
			}).Where (s => s != null);
			Console.WriteLine ("  " + string.Join (" ", states.Prepend (o.name)));
		}
		Console.WriteLine ("PlayerPrefs: " + string.Join (", ", PlayerPrefs.All.Select (p => p.Key + "=" + p.Value)));
	}
}
