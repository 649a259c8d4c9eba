using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Builds scenes in the stand-in and reads back what the GUI drew.</summary>
static class Scene
{
	public static void New (string level = "")
	{
		Engine.Reset (level);
		Engine.ClearPrefs ();
	}

	public static T Add<T> (string name = null) where T : Component
	{
		return new GameObject (name ?? typeof(T).Name).AddComponent<T> ();
	}

	public static GuiCall[] Drawn (string kind)
	{
		return Engine.Gui.Where (c => c.kind == kind).ToArray ();
	}

	public static GuiCall Label (string text)
	{
		return Engine.Gui.FirstOrDefault (c => c.kind == "Label" && c.text == text);
	}

	public static void Click (GuiCall control)
	{
		Engine.Click (control.rect.x + control.rect.width / 2, control.rect.y + control.rect.height / 2);
		Engine.Step ();
	}

	public static void Type (GuiCall field, string text)
	{
		Engine.Type (field.rect.x + 1, field.rect.y + 1, text);
		Engine.Step ();
	}
}
