// Plays the host's part: builds a scene holding the scripts named on the command line, runs
// frames, takes input lines from standard input and prints what the GUI drew and what happened.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using UnityEngine;

static class Program
{
	static int printed;

	static void Main (string[] args)
	{
		if (args.Length == 0) {
			Console.WriteLine ("usage: dotnet run --project example -- SCRIPT [SCRIPT | NAME:COMPONENT ...]  (input: click X Y | type X Y TEXT | key NAME | wait SECONDS | quit)");
			return;
		}
		System.Reflection.Assembly.Load ("Game");
		Engine.Reset (args [0]);
		if (!Build (args))
			return;
		Engine.Step ();
		Print ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] w = line.Trim ().Split (new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
				continue;
			if (w [0] == "quit")
				break;
			string level = Application.loadedLevelName;
			switch (w [0]) {
			case "click":
				Engine.Click (Number (w [1]), Number (w [2]));
				Engine.Step ();
				break;
			case "type":
				Engine.Type (Number (w [1]), Number (w [2]), w.Length > 3 ? w [3] : "");
				Engine.Step ();
				break;
			case "key":
				Engine.Key (w [1]);
				Engine.Step ();
				break;
			case "wait":
				for (float left = Number (w [1]); left > 0f; left -= 0.5f) {
					Engine.Run (Math.Min (left, 0.5f));
					if (left > 0.5f)
						Print ();
				}
				break;
			default:
				Console.WriteLine ("unknown input: " + line);
				continue;
			}
			Print ();
			if (Application.loadedLevelName != level) {
				if (!Build (new[] { Application.loadedLevelName }))
					return;
				Engine.Step ();
				Print ();
			}
		}
	}

	static float Number (string text)
	{
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// One object per name, holding the script of that name, or for "name:Type" an object of that
	/// name holding that component. Unassigned object fields of the scripts take the object named
	/// after the field, as a scene's inspector links would.
	/// </summary>
	static bool Build (string[] names)
	{
		foreach (string name in names)
			if (Engine.TypeNamed (name.Substring (name.IndexOf (':') + 1)) == null) {
				Console.WriteLine ("scene " + name + " is not in this build");
				return false;
			}
		GameObject cam = new GameObject ("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		List<Component> added = new List<Component> ();
		foreach (string name in names) {
			string[] parts = name.Split (':');
			added.Add (new GameObject (parts [0]).AddComponent (parts [parts.Length - 1]));
		}
		foreach (Component c in added)
			foreach (FieldInfo f in c.GetType ().GetFields ())
				if (typeof(UnityEngine.Object).IsAssignableFrom (f.FieldType) && f.GetValue (c) as UnityEngine.Object == null) {
					GameObject go = GameObject.Find (f.Name);
					if (go != null)
						f.SetValue (c, f.FieldType == typeof(GameObject) ? go : (object)go.GetComponent (f.FieldType.Name));
				}
		Console.WriteLine ("== scene " + Application.loadedLevelName + ": " + string.Join (", ", names));
		return true;
	}

	static void Print ()
	{
		Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "-- t={0:0.00}s, screen {1}x{2}", Time.time, Screen.width, Screen.height));
		foreach (GuiCall c in Engine.Gui)
			Console.WriteLine ("  " + c);
		for (; printed < Engine.Events.Count; printed++)
			Console.WriteLine ("  * " + Engine.Events [printed]);
	}
}
