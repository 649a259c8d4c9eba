/*
 * Provides the helpers every test builds on. Scene resets the engine and prefs, filters the
 * recorded GUI calls by kind or text, and turns clicks and typing into screen coordinates followed
 * by one engine step. Make creates game objects with fixed names, tags and components, and fills a
 * script's public fields by reflection. Test parallelization is disabled for the whole assembly,
 * so tests run one at a time against the shared static engine state these helpers change.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Builds scenes in the stand-in and reads back what the GUI drew.</summary>
static class Scene
{
	/// <summary>
	/// Resets the engine to the given level and clears every saved pref, so keys such as Volumen or
	/// From never carry over between tests.
	/// </summary>
	public static void New (string level = "")
	{
		Engine.Reset (level);
		Engine.ClearPrefs ();
	}

	public static T Add<T> (string name = null) where T : Component
	{
		// With no name, the object takes the component's type name. For example, Add<config>()
		// creates an object named config.
		return new GameObject (name ?? typeof(T).Name).AddComponent<T> ();
	}

	public static GuiCall[] Drawn (string kind)
	{
		// The Where filter keeps the recorded order, which is why tests index buttons by their
		// drawing position.
		return Engine.Gui.Where (c => c.kind == kind).ToArray ();
	}

	public static GuiCall Button (string text)
	{
		// Throws unless exactly one button carries that text, so duplicate labels fail the test.
		return Engine.Gui.Single (c => c.kind == "Button" && c.text == text);
	}

	public static GuiCall Label (string text)
	{
		// Returns null when no label matches. Tests check this with NotNull to confirm a text was
		// shown.
		return Engine.Gui.FirstOrDefault (c => c.kind == "Label" && c.text == text);
	}

	public static void Click (GuiCall control)
	{
		// Clicks the centre of the control's rect, then steps once so the click is handled before
		// the caller asserts. For example, a rect at (100, 50) of size 200×40 is clicked at (200,
		// 70).
		Engine.Click (control.rect.x + control.rect.width / 2, control.rect.y + control.rect.height / 2);
		Engine.Step ();
	}

	public static void Type (GuiCall field, string text)
	{
		// Aims one pixel inside the field's top-left corner, then steps so the typed text is taken
		// in.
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
		// The Player tag and the BotControlScript and CharacterController components are what the
		// tests later read to see whether control was taken away.
		player.tag = "Player";
		player.AddComponent<Animator> ();
		player.AddComponent<BotControlScript> ();
		player.AddComponent<CharacterController> ();
		return player;
	}

	public static GameManager Manager (int energy)
	{
		GameManager manager = Object ("GameManager").AddComponent<GameManager> ();
		manager.energy = energy;
		return manager;
	}

	/// <summary>A vessel piece that shows the "hint" caption when taken.</summary>
	public static takeV Piece (Vector3 at)
	{
		Object ("hint").AddComponent<messageS> ().enabled = false;
		takeV piece = Object ("piece", true, at).AddComponent<takeV> ();
		Trigger (piece.gameObject);
		piece.GtoF = "hint";
		piece.newPos = Object ("away", true, new Vector3 (0, -100, 0)).transform;
		piece.particle1 = Object ("p1");
		piece.particle1.AddComponent<ParticleEmitter> ();
		piece.particle2 = Object ("p2");
		piece.particle2.AddComponent<ParticleEmitter> ();
		return piece;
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

	/// <summary>
	/// Loads the resource named after each listed field and stores it in that public field. A name
	/// with no matching field makes GetField return null, and the SetValue call then throws.
	/// </summary>
	public static T Texture<T> (T script, params string[] fields)
	{
		foreach (string f in fields)
			typeof(T).GetField (f).SetValue (script, Resources.Load (f));
		return script;
	}

	/// <summary>
	/// The common scene around the story scripts: the player, the main camera with its
	/// controllers, the camera anchors and the panels that the scripts hand on to.
	/// </summary>
	public static GameObject Stage ()
	{
		GameObject player = Player ();
		Camera cam = MainCamera ();
		cam.gameObject.AddComponent<ThirdPersonCamera> ();
		cameraRot rot = cam.gameObject.AddComponent<cameraRot> ();
		rot.enabled = false;
		rot.tlaloc = Object ("tlaloc0").transform;
		Object ("viewBackPos");
		Object ("CamPos");
		Object ("ins1").AddComponent<desLibro> ().enabled = false;
		Object ("d3").AddComponent<messageC> ().enabled = false;
		Object ("d4").AddComponent<messageC> ().enabled = false;
		Object ("Aguila").AddComponent<FlightSim> ();
		Object ("ship", false).AddComponent<shipControl> ().enabled = false;
		return player;
	}

	/// <summary>
	/// Adds the script on its own object (with an AudioSource and a trigger), and fills its
	/// unassigned inspector fields as a scene would: the camera, the object named after the field
	/// or a new one, two subtitle lines, placeholder textures.
	/// </summary>
	public static MonoBehaviour Script (string name)
	{
		GameObject go = Object (name);
		go.AddComponent<AudioSource> ();
		Trigger (go);
		MonoBehaviour s = (MonoBehaviour)go.AddComponent (name);
		foreach (FieldInfo f in s.GetType ().GetFields ()) {
			// An existing object named after the field is looked up first. A field such as CamPos
			// therefore reuses the object Stage created instead of getting a new one.
			GameObject named = Engine.objects.Find (o => o.name == f.Name);
			// A Transform field named cam always receives the main camera's transform, even when
			// it is already set.
			if (f.Name == "cam" && f.FieldType == typeof(Transform))
				f.SetValue (s, Camera.main.transform);
			else if (f.FieldType == typeof(Transform) && f.GetValue (s) == null) {
				named = named ?? Object (f.Name);
				if (named.GetComponent<Animator> () == null)
					named.AddComponent<Animator> ();
				f.SetValue (s, named.transform);
			} else if (f.FieldType == typeof(GameObject) && f.GetValue (s) == null)
				f.SetValue (s, named ?? Object (f.Name, false));
			else if (f.FieldType == typeof(Texture2D))
				f.SetValue (s, Resources.Load (f.Name));
			else if (f.FieldType == typeof(string[]) && ((string[])f.GetValue (s)).Length == 0)
				f.SetValue (s, new[] { "uno", "dos" });
			else if (f.FieldType == typeof(string) && (string)f.GetValue (s) == "")
				f.SetValue (s, f.Name);
		}
		return s;
	}
}
