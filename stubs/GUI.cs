// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUISkin, GUIStyle, Event): not Unity's
// code. Nothing is rendered: each control is recorded for the frame, and the host's queued click,
// typing and key answer the controls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		MiddleCenter = 4
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	[Serializable]
	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public sealed class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle ();
		public GUIStyle button = new GUIStyle ();
		public GUIStyle textField = new GUIStyle ();
		public GUIStyle toggle = new GUIStyle ();
	}

	public sealed class GUILayoutOption
	{
	}

	public sealed class Event
	{
		public static Event current { get; internal set; }
		public KeyCode keyCode { get; internal set; }
		public EventType type { get; internal set; }
	}

	public enum EventType
	{
		KeyDown = 4,
		Repaint = 7
	}

	/// <summary>One control drawn in a frame: its kind, rect, text (or texture name) and GUI.color alpha.</summary>
	public sealed class GuiCall
	{
		public string kind;
		public Rect rect;
		public string text;
		public float alpha;

		public override string ToString ()
		{
			return string.Format ("{0} [{1:0},{2:0} {3:0}x{4:0}] \"{5}\"{6}", kind, rect.x, rect.y, rect.width, rect.height, text,
				alpha < 1f ? string.Format (" alpha {0:0.00}", alpha) : "");
		}
	}

	public sealed class GUI
	{
		internal static GUISkin defaultSkin = new GUISkin ();
		static GUISkin current;
		internal static List<GuiCall> drawn = new List<GuiCall> ();
		internal static Vector3? click;
		internal static Vector3? typedAt;
		internal static string typed;

		public static GUISkin skin {
			get { return current ?? defaultSkin; }
			set { current = value; }
		}

		public static Color color { get; set; }

		static bool Record (string kind, Rect position, string text)
		{
			drawn.Add (new GuiCall { kind = kind, rect = position, text = text, alpha = color.a });
			if (click.HasValue && position.Contains (click.Value)) {
				click = null;
				return true;
			}
			return false;
		}

		public static bool Button (Rect position, string text)
		{
			return Record ("Button", position, text);
		}

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			// The style argument is ignored here, whereas Unity draws the button with it; the call
			// is recorded exactly like the two-argument overload.
			return Record ("Button", position, text);
		}

		public static void Label (Rect position, string text)
		{
			drawn.Add (new GuiCall { kind = "Label", rect = position, text = text, alpha = color.a });
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Label (position, text);
		}

		public static void Box (Rect position, string text)
		{
			drawn.Add (new GuiCall { kind = "Box", rect = position, text = text, alpha = color.a });
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			drawn.Add (new GuiCall { kind = "DrawTexture", rect = position, text = image == null ? null : image.name, alpha = color.a });
		}

		public static string TextField (Rect position, string text, int maxLength)
		{
			drawn.Add (new GuiCall { kind = "TextField", rect = position, text = text, alpha = color.a });
			if (typedAt.HasValue && position.Contains (typedAt.Value)) {
				typedAt = null;
				text += typed;
				if (text.Length > maxLength)
					text = text.Substring (0, maxLength);
			}
			return text;
		}

		public static string TextField (Rect position, string text, int maxLength, GUIStyle style)
		{
			return TextField (position, text, maxLength);
		}

		public static bool Toggle (Rect position, bool value, string text)
		{
			return Record ("Toggle", position, text) ? !value : value;
		}

		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue)
		{
			Vector3? at = click;
			if (Record ("HorizontalSlider", position, value.ToString ()))
				return Mathf.Lerp (leftValue, rightValue, (at.Value.x - position.x) / position.width);
			return value;
		}

		/// <summary>
		/// Empty in this stub, as is FocusControl below: no control is named and focus never moves,
		/// whereas Unity names the next control so that FocusControl can give it keyboard focus.
		/// </summary>
		public static void SetNextControlName (string name)
		{
		}

		public static void FocusControl (string name)
		{
		}
	}

	public sealed class GUILayout
	{
		public static void Label (string text, params GUILayoutOption[] options)
		{
			// Unlike Unity's layout, which sizes a label from its style and text, this stub
			// ignores the options and stacks labels in 20-pixel rows across the screen width. Each
			// row is placed by how many Label entries are already in drawn, counting GUI.Label
			// calls as well, so the third label gets y = 40.
			GUI.Label (new Rect (0, 20 * GUI.drawn.FindAll (c => c.kind == "Label").Count, Screen.width, 20), text);
		}
	}
}
