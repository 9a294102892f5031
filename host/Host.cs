// The start: does the Unity player's part. It loads scene 0 from the build list (Scenes), then reads one
// command a line from standard input and turns it into presses, movement and time (see README.md).
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Drives the engine from text. Each input line becomes one command, and Engine.Flush runs after
/// each one.
/// </summary>
public static class Host
{
	static void Main()
	{
		// The languages of the game's localization data.
		Localization.knownLanguages = new[] { "English", "Deutsch", "Espanol" };
		// Start loads scene 0, and only then are lines read, until standard input ends.
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>A clean engine with the build list, then scene 0.</summary>
	public static void Start()
	{
		// Reset clears objects, coroutines, timers, prefs and ad state before the build list is
		// set.
		Engine.Reset();
		Engine.buildList = Scenes.BuildList();
		// Scene 0 goes through the same command path, so "Loaded scene 0" is printed.
		Run("load 0");
	}

	public static void Run(string line)
	{
		// With null separators the split is on any whitespace, and empty entries are dropped, so "
		// wait   1 " gives ["wait", "1"].
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			// "wait s" runs round(s / 0.02) frames, so "wait 1" is 50 frames. "prefs" alone lists
			// every pref, and "prefs key n" sets an int. Any other line of two or more words is
			// "object method [argument]" and becomes a press.
			if (w.Length == 0)
				return;
			else if (w[0] == "wait")
				for (int i = (int)Math.Round(float.Parse(w[1]) / 0.02f); i > 0; i--)
					Engine.Step();
			else if (w[0] == "show" && w.Length == 1)
				Tree(null, "");
			else if (w[0] == "show")
				Show(string.Join(" ", w.Skip(1)));
			else if (w[0] == "prefs" && w.Length == 1)
				foreach (var p in PlayerPrefs.All)
					Console.WriteLine(p.Key + " = " + p.Value);
			else if (w[0] == "prefs")
				PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
			else if (w[0] == "load")
				Application.LoadLevel(int.Parse(w[1]));
			else if (w[0] == "move" || w[0] == "push")
				Move(w[0] == "push", w[1], new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4])));
			else if (w.Length >= 2)
				Press(w[0], w[1], string.Join(" ", w.Skip(2)));
			else
				Console.WriteLine("Unknown command: " + line);
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			// Only bad numbers and missing words are caught here. Other exceptions are not.
			Console.WriteLine("Bad command: " + line);
		}
		// Flush runs after every command, bad ones included, so a pending scene load and any new
		// Starts happen before the next line.
		Engine.Flush();
	}

	static void Press(string name, string method, string text)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
		{
			Console.WriteLine("No active object " + name);
			return;
		}
		int number;
		// The argument is null for empty text, an int if the text parses as one, otherwise the
		// object found by that name, or else the text itself. For example, "X Y 2" sends 2.
		object arg = text == "" ? null : int.TryParse(text, out number) ? number : (object)GameObject.Find(text) ?? text;
		target.SendMessage(method, arg);
	}

	static void Move(bool push, string name, Vector3 v)
	{
		// "move" sets the position outright. "push" sets the Rigidbody's velocity and needs a
		// Rigidbody.
		GameObject go = GameObject.Find(name);
		if (go == null)
			Console.WriteLine("No active object " + name);
		else if (!push)
			go.transform.position = v;
		else if (go.GetComponent<Rigidbody>() == null)
			Console.WriteLine(name + " has no Rigidbody");
		else
			go.GetComponent<Rigidbody>().velocity = v;
	}

	static void Tree(Transform parent, string indent)
	{
		// Listing starts from root objects, indenting two spaces per level. An inactive object is
		// not printed and its children are not visited.
		foreach (GameObject go in Engine.Objects.Where(g => g.transform.parent == parent && g.activeSelf))
		{
			Console.WriteLine(indent + go.name);
			Tree(go.transform, indent + "  ");
		}
	}

	static void Show(string name)
	{
		// If Find gives nothing, the engine's whole object list is searched by name, so inactive
		// objects can still be shown.
		GameObject go = GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(g => g.name == name);
		if (go == null)
		{
			Console.WriteLine("No object " + name);
			return;
		}
		Console.WriteLine(name + ": active " + go.activeInHierarchy + ", position " + go.transform.position
			+ ", rotation " + go.transform.rotation + ", scale " + go.transform.localScale);
		foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			// Public fields except gameObject are listed, plus properties declared on Component
			// subclasses, which leaves out those of Component and Object themselves. Indexers are
			// skipped because GetValue without an index would fail on them.
			var values = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.Name != "gameObject")
				.Select(f => f.Name + " = " + Format(f.GetValue(c)))
				.Concat(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
					.Where(p => p.DeclaringType.IsSubclassOf(typeof(Component)) && p.GetIndexParameters().Length == 0)
					.Select(p => p.Name + " = " + Format(p.GetValue(c))));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values));
		}
	}

	static string Format(object v)
	{
		// Unity objects print by name. The bool test counts a destroyed object as false, so it
		// prints "null".
		if (v is UnityEngine.Object)
			return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "null";
		if (v == null)
			return "null";
		if (v is string)
			return "\"" + v + "\"";
		// Floats print with at most three decimals: 1.23456 gives "1.235".
		if (v is float)
			return ((float)v).ToString("0.###");
		// Strings are caught earlier and so never reach this branch. Collections print
		// recursively, such as ["a", 2].
		if (v is IEnumerable)
			return "[" + string.Join(", ", ((IEnumerable)v).Cast<object>().Select(Format)) + "]";
		return v.ToString();
	}
}
