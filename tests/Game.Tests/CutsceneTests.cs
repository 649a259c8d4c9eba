/*
 * Runs cutscene scripts on a stage from Make.Stage and checks that the player is frozen, subtitles
 * appear, and the scene ends in a dialog or a level load. The theory steps frame by frame until an
 * accept button is drawn or a level name is set, answering Si wherever it is offered. The facts
 * check single details: the camera anchor, refusing the medallion, the shaman hand-over and the
 * orbiting camera.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CutsceneTests
{
	public CutsceneTests ()
	{
		Scene.New ();
	}

	static GuiCall Accept ()
	{
		// The accept button has empty text or reads Aceptar; the result is null when neither is
		// drawn.
		return Scene.Drawn ("Button").FirstOrDefault (b => b.text == "" || b.text == "Aceptar");
	}

	/// <summary>
	/// load is the level the scene must end on (empty when it ends in a dialog), and win is the
	/// expected Win preference.
	/// </summary>
	[Theory]
	[InlineData ("Sula", "", "")]
	[InlineData ("SulaBien", "", "")]
	[InlineData ("SulaMal", "Cargando2", "no")]
	[InlineData ("levelMessageSibu", "", "")]
	[InlineData ("levelMessageSibu2", "level", "")]
	[InlineData ("sibu7", "", "")]
	[InlineData ("room2", "cargandoD", "")]
	[InlineData ("desAgain", "", "")]
	[InlineData ("medallon2", "", "")]
	public void CutsceneFreezesThePlayerThenItsDialogGivesControlBack (string script, string load, string win)
	{
		BotControlScript control = Make.Stage ().GetComponent<BotControlScript> ();
		Make.Script (script);
		bool frozen = false, subtitles = false;
		// At most 7200 steps, ending early once an accept button is drawn or a level name is set.
		for (int frame = 0; frame < 60 * 120 && Accept () == null && Application.loadedLevelName == ""; frame++) {
			Engine.Step ();
			frozen |= !control.enabled;
			// Subtitles count only when the label uno sits one sixth of the screen height above
			// the bottom; for example, a height of 600 gives y 500, using integer division.
			subtitles |= Scene.Label ("uno") != null && Scene.Label ("uno").rect.y == Screen.height - Screen.height / 6;
			GuiCall si = Scene.Drawn ("Button").FirstOrDefault (b => b.text == "Si");
			if (si != null)
				Scene.Click (si);
		}
		Assert.True (frozen);
		Assert.True (subtitles);
		// When the scene ends in a dialog, control must stay off until the dialog is accepted.
		if (Accept () != null) {
			Assert.False (control.enabled);
			Scene.Click (Accept ());
			Assert.True (control.enabled);
		}
		Assert.Equal (load, Application.loadedLevelName);
		Assert.Equal (win, PlayerPrefs.GetString ("Win"));
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void PriestessSceneLeavesTheCameraAnchorWhereItWas ()
	{
		GameObject player = Make.Stage ();
		Transform anchor = GameObject.Find ("CamPos").transform;
		// The anchor is a child of the player at (0, 2, -4); after desAgain's 53 s it must be back
		// at that local position within 0.001.
		anchor.parent = player.transform;
		anchor.localPosition = new Vector3 (0, 2, -4);
		desAgain scene = (desAgain)Make.Script ("desAgain");
		scene.newPos.rotation = Quaternion.AngleAxis (90, Vector3.up);
		Engine.Run (53f);
		Assert.NotNull (Accept ());
		Assert.InRange (Vector3.Distance (new Vector3 (0, 2, -4), anchor.localPosition), 0f, 1e-3f);
	}

	[Fact]
	public void MedallionRefusedGivesControlBackAtOnce ()
	{
		BotControlScript control = Make.Stage ().GetComponent<BotControlScript> ();
		medallon2 m = (medallon2)Make.Script ("medallon2");
		Engine.Step ();
		Assert.False (control.enabled);
		// Refusing gives control back within the click and hides Medallon, and by the next frame
		// no button is drawn.
		Scene.Click (Scene.Button ("No"));
		Assert.True (control.enabled);
		Assert.False (m.Medallon.activeSelf);
		Engine.Step ();
		Assert.Empty (Scene.Drawn ("Button"));
	}

	[Fact]
	public void ShamanHandsOverToTheVesselHunt ()
	{
		Make.Stage ();
		foreach (string name in new[] { "LookAtPos", "Appear", "Front", "Exit" })
			Make.Object (name);
		// Backsound starts at volume 1, so its drop to 0 within the first second can be seen.
		Make.Object ("Backsound").AddComponent<AudioSource> ().volume = 1f;
		Make.Object ("Backsound2").AddComponent<AudioSource> ();
		GameObject.Find ("ins1").AddComponent<messageS> ().enabled = false;
		Make.Object ("ins2").AddComponent<insRun> ().enabled = false;
		GameManager manager = Make.Object ("GameManager").AddComponent<GameManager> ();
		manager.enabled = false;
		vasijas1 hunt = Make.Object ("vasijas", false).AddComponent<vasijas1> ();
		// Only the length of texV is set up; all eight entries are null.
		hunt.texV = new Texture2D[8];
		shaman1 shaman = (shaman1)Make.Script ("shaman1");
		shaman.vasijas = hunt.gameObject;
		Engine.Run (1f);
		Assert.True (shaman.carg.activeSelf);
		Assert.Equal (0f, GameObject.Find ("Backsound").audio.volume);
		Engine.Run (6f);
		Assert.NotNull (Scene.Label ("uno"));
		// By about 42 s the shaman has given control back, shown the hunt, map and InsMapa,
		// enabled ins1, ins2 and the manager, and turned itself off.
		Engine.Run (35f);
		Assert.True (GameObject.FindWithTag ("Player").GetComponent<BotControlScript> ().enabled);
		Assert.True (hunt.gameObject.activeSelf && shaman.map.activeSelf && shaman.InsMapa.activeSelf);
		Assert.True (vasijas1.V.showV);
		Assert.True (GameObject.Find ("ins1").GetComponent<messageS> ().enabled);
		Assert.True (GameObject.Find ("ins2").GetComponent<insRun> ().enabled);
		Assert.True (manager.enabled);
		Assert.False (shaman.enabled);
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void CameraCirclesTheSpeakerThenReturnsBehindThePlayer ()
	{
		Camera cam = Make.MainCamera ();
		// The camera starts 10 units from tlaloc at the origin; after 3 s it is still 10 away but
		// off the -z axis, so it orbits, and by 28 s it rests at viewBackPos.
		cam.transform.position = new Vector3 (0, 0, -10);
		cameraRot rot = cam.gameObject.AddComponent<cameraRot> ();
		rot.tlaloc = Make.Object ("tlaloc").transform;
		Make.Object ("viewBackPos", true, new Vector3 (0, 2, -4));
		Engine.Run (3f);
		Assert.Equal (10f, cam.transform.position.magnitude, 2);
		Assert.NotEqual (-10f, cam.transform.position.z, 1);
		Engine.Run (25f);
		Assert.Equal (0f, Vector3.Distance (new Vector3 (0, 2, -4), cam.transform.position), 2);
	}
}
