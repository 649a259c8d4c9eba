// Stand-in for Unity's static services (Time, Screen, Input, Application, PlayerPrefs, Resources,
// Debug, Gizmos, QualitySettings): not Unity's code, written for the scripts that call these members.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; }
	}

	public struct Resolution
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public sealed class Screen
	{
		internal static bool fullScreen;
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static bool showCursor { get; set; }

		/// <summary>
		/// Returns the same three fixed modes every time in this stub, whereas Unity lists the
		/// modes the display supports.
		/// </summary>
		public static Resolution[] resolutions {
			get {
				return new Resolution[] {
					new Resolution { width = 800, height = 600 },
					new Resolution { width = 1280, height = 720 },
					new Resolution { width = 1920, height = 1080 }
				};
			}
		}

		public static void SetResolution (int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public enum KeyCode
	{
		None = 0,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		X = 120,
		KeypadEnter = 271,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		LeftControl = 306
	}

	public sealed class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> (), down = new HashSet<KeyCode> ();
		internal static bool mouseHeld, mouseDown;

		public static Vector3 mousePosition { get; internal set; }

		internal static KeyCode Named (string name)
		{
			switch (name) {
			case "tab": return KeyCode.Tab;
			case "return": return KeyCode.Return;
			case "escape": return KeyCode.Escape;
			case "space": return KeyCode.Space;
			case "x": return KeyCode.X;
			case "enter": return KeyCode.KeypadEnter;
			case "up": return KeyCode.UpArrow;
			case "down": return KeyCode.DownArrow;
			case "right": return KeyCode.RightArrow;
			case "left": return KeyCode.LeftArrow;
			case "left ctrl": return KeyCode.LeftControl;
			}
			throw new ArgumentException ("Input Key named: " + name + " is unknown");
		}

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key);
		}

		public static bool GetKeyDown (string name)
		{
			return GetKeyDown (Named (name));
		}

		public static float GetAxis (string axisName)
		{
			if (axisName == "Horizontal")
				return (GetKey (KeyCode.RightArrow) ? 1f : 0f) - (GetKey (KeyCode.LeftArrow) ? 1f : 0f);
			if (axisName == "Vertical")
				return (GetKey (KeyCode.UpArrow) ? 1f : 0f) - (GetKey (KeyCode.DownArrow) ? 1f : 0f);
			throw new ArgumentException ("Input Axis " + axisName + " is not setup.");
		}

		/// <summary>
		/// Only button 0 is tracked in this stub, whereas Unity also reports the other mouse
		/// buttons.
		/// </summary>
		public static bool GetMouseButton (int button)
		{
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && mouseDown;
		}
	}

	public sealed class Application
	{
		internal static string requested;

		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (int index)
		{
			LoadLevel (Engine.levels [index]);
		}

		/// <summary>
		/// Only stores the requested name in this stub, whereas Unity goes on to load the scene.
		/// </summary>
		public static void LoadLevel (string name)
		{
			requested = name;
		}

		public static void Quit ()
		{
			Engine.Record ("quit");
		}

		public static void OpenURL (string url)
		{
			Engine.Record ("open " + url);
		}
	}

	public sealed class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object> ();

		/// <summary>
		/// Values live only in this in-memory dictionary, and each change is also recorded as an
		/// event, whereas Unity persists preferences between runs.
		/// </summary>
		static void Set (string key, object value)
		{
			object old;
			if (values.TryGetValue (key, out old) && old.Equals (value))
				return;
			values [key] = value;
			Engine.Record ("pref " + key + "=" + value);
		}

		static T Get<T> (string key, T missing)
		{
			object v;
			return values.TryGetValue (key, out v) && v is T ? (T)v : missing;
		}

		public static void SetString (string key, string value)
		{
			Set (key, value);
		}

		public static string GetString (string key)
		{
			return Get (key, "");
		}

		public static void SetInt (string key, int value)
		{
			Set (key, value);
		}

		public static int GetInt (string key)
		{
			return Get (key, 0);
		}

		public static void SetFloat (string key, float value)
		{
			Set (key, value);
		}

		public static float GetFloat (string key, float defaultValue = 0f)
		{
			return Get (key, defaultValue);
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}
	}

	public sealed class Resources
	{
		/// <summary>
		/// Never null in this stub: any path gives a new Texture2D named after the path, whereas
		/// Unity returns null when nothing is found at the path.
		/// </summary>
		public static Object Load (string path)
		{
			return new Texture2D { name = path };
		}
	}

	public sealed class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void DrawLine (Vector3 start, Vector3 end)
		{
			Engine.gizmos.Add ("line " + start + " " + end);
		}
	}

	public sealed class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawLine (Vector3 from, Vector3 to)
		{
			Engine.gizmos.Add ("line " + from + " " + to);
		}

		public static void DrawWireSphere (Vector3 center, float radius)
		{
			Engine.gizmos.Add ("sphere " + center + " " + radius);
		}
	}

	public enum QualityLevel
	{
		Fastest,
		Fast,
		Simple,
		Good,
		Beautiful,
		Fantastic
	}

	public sealed class QualitySettings : Object
	{
		public static QualityLevel currentLevel { get; set; }
	}
}
