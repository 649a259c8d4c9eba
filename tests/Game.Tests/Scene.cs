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

static class Make
{
	public static GameObject Object (string name, bool active = true, Vector3 at = default(Vector3))
	{
		GameObject go = new GameObject (name);
		go.transform.position = at;
		go.SetActive (active);
		return go;
	}

	public static GameObject Player (Vector3 at = default(Vector3))
	{
		GameObject player = Object ("Player", true, at);
		player.tag = "Player";
		player.AddComponent<Animator> ();
		player.AddComponent<BotControlScript> ();
		player.AddComponent<CharacterController> ();
		return player;
	}

	public static Camera MainCamera ()
	{
		GameObject cam = Object ("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<ThirdPersonCameraP> ();
		return cam.AddComponent<Camera> ();
	}

	public static Collider Trigger (GameObject go)
	{
		Collider c = go.AddComponent<Collider> ();
		c.isTrigger = true;
		return c;
	}

	public static T Texture<T> (T script, params string[] fields)
	{
		foreach (string f in fields)
			typeof(T).GetField (f).SetValue (script, Resources.Load (f));
		return script;
	}
}
