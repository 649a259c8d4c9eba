/*
 * Exercises the story scripts: the intro cut-scene with name entry, and the temple control2 that
 * picks which objects to show from the saved From, SL, Win and Genrer keys. It also covers the
 * gen3 and gen7 spawners that build the player from a saved config string, and the level-selection
 * zone with its select targets. Each test wires the script's public fields by hand or by
 * reflection, advances time with Step or Run, and checks positions, active flags, saved keys and
 * loaded levels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests
{
	public StoryTests ()
	{
		Scene.New ();
	}

	[Fact]
	public void IntroVisitsWaypointsThenTakesNameAndGender ()
	{
		motionIntro intro = Scene.Add<motionIntro> ();
		intro.Cam = Make.Object ("cam").transform;
		// Two waypoints at x 5 and 10. After 2.1 s the camera is expected within half a unit of
		// the last one.
		intro.CamPos = new[] { Make.Object ("p1", true, new Vector3 (5, 0, 0)).transform, Make.Object ("p2", true, new Vector3 (10, 0, 0)).transform };
		intro.shaman = Make.Object ("shaman");
		intro.shaman.AddComponent<Animator> ();
		intro.soundI = intro.gameObject.AddComponent<AudioSource> ();
		intro.sentado = Make.Object ("sentado");
		intro.inicio = Make.Object ("inicio", false);
		intro.nina = Make.Object ("nina", false);
		intro.nino = Make.Object ("nino", false);
		intro.text = new[] { "uno", "dos" };
		intro.TextB = new[] { "Nombre", "Genero" };
		intro.logo = (Texture2D)Resources.Load ("logo");
		Engine.Run (2.1f);
		Assert.InRange (intro.Cam.position.x, 9.5f, 10f);
		// Assert.False on a Unity object passes once it is destroyed, so sentado must be gone.
		Assert.False (intro.sentado);
		Assert.NotNull (Scene.Label ("uno"));
		// The timeline in total: uno at 2.1 s, dos by 13.5 s, the logo fading in at 26.5 s, fully
		// opaque at 30.5 s, fading out at 34.5 s and gone by 36.5 s.
		Engine.Run (11.4f);
		Assert.NotNull (Scene.Label ("dos"));
		Engine.Run (13f);
		GuiCall logo = Scene.Drawn ("DrawTexture").Last ();
		Assert.Equal ("logo", logo.text);
		Assert.InRange (logo.alpha, 0.1f, 0.9f);
		Engine.Run (4f);
		Assert.Equal (1f, Scene.Drawn ("DrawTexture").Last ().alpha);
		Engine.Run (4f);
		Assert.InRange (Scene.Drawn ("DrawTexture").Last ().alpha, 0.1f, 0.9f);
		Engine.Run (2f);
		Assert.DoesNotContain (Engine.Gui, c => c.text == "logo");

		// The accept button's rect is captured once and reused. Accepting with toggle 1 and an
		// empty name saves nothing. Only after Ana is typed are Name and Genrer (mujer) written,
		// nina shown and the intro object deactivated.
		GuiCall accept = Scene.Drawn ("Button") [0];
		Scene.Click (Scene.Drawn ("Toggle") [1]);
		Scene.Click (accept);
		Assert.False (PlayerPrefs.HasKey ("Name"));
		Scene.Type (Scene.Drawn ("TextField") [0], "Ana");
		Scene.Click (accept);
		Assert.Equal ("Ana", PlayerPrefs.GetString ("Name"));
		Assert.Equal ("mujer", PlayerPrefs.GetString ("Genrer"));
		Assert.True (intro.nina.activeSelf);
		Assert.False (intro.nino.activeSelf);
		Assert.True (intro.inicio.activeSelf);
		Assert.False (intro.gameObject.activeSelf);
	}

	/// <summary>
	/// Fills each listed GameObject field of control2 by reflection with an inactive object placed
	/// at x equal to the length of its name. For example, NCharacterH sits at (11, 0, 0), so
	/// position asserts can tell where the character was moved.
	/// </summary>
	static control2 Temple ()
	{
		control2 c = Scene.Add<control2> ();
		foreach (string name in new[] { "Medallon", "m2", "SelectLevel", "NCharacterM", "NCharacterH", "characterCuz", "SibuL", "again", "sacerdotiza", "templo", "gano", "perdio" })
			typeof(control2).GetField (name).SetValue (c, Make.Object (name, false, new Vector3 (name.Length, 0, 0)));
		c.templo.AddComponent<NJGMapItem> ();
		c.sacerdotiza.AddComponent<NJGMapItem> ();
		c.newPos = Make.Object ("newPos", true, new Vector3 (7, 0, 7)).transform;
		return c;
	}

	[Fact]
	public void TempleShowsTheFirstVisit ()
	{
		// With no From key and Genrer hombre, the first visit shows m2 and the H character. The
		// medallion and the level selection stay hidden.
		PlayerPrefs.SetString ("Genrer", "hombre");
		control2 c = Temple ();
		Engine.Step ();
		Assert.True (c.m2.activeSelf);
		Assert.True (c.NCharacterH.activeSelf);
		Assert.False (c.NCharacterM.activeSelf || c.Medallon.activeSelf || c.SelectLevel.activeSelf);
	}

	[Theory]
	[InlineData ("yes")]
	[InlineData ("no")]
	[InlineData ("cont")]
	public void TempleShowsTheReturnWithLevelSelection (string win)
	{
		PlayerPrefs.SetString ("From", "Continue");
		PlayerPrefs.SetString ("SL", "Yes");
		PlayerPrefs.SetString ("Win", win);
		control2 c = Temple ();
		Engine.Step ();
		Assert.True (c.Medallon.activeSelf && c.SelectLevel.activeSelf && c.characterCuz.activeSelf);
		Assert.False (c.m2.activeSelf);
		Assert.False (c.templo.GetComponent<NJGMapItem> ().enabled);
		Assert.Equal (win == "yes", c.gano.activeSelf);
		Assert.Equal (win == "no", c.perdio.activeSelf);
		// For cont, characterCuz takes NCharacterH's position. For yes and no it goes to newPos at
		// (7, 0, 7).
		Vector3 expected = win == "cont" ? c.NCharacterH.transform.position : c.newPos.position;
		Assert.Equal (expected, c.characterCuz.transform.position);
	}

	[Fact]
	public void TempleShowsTheReturnWithoutLevelSelection ()
	{
		// From Room without SL shows again, SibuL and Medallon. The templo map item stays on,
		// while the sacerdotiza item is turned off.
		PlayerPrefs.SetString ("From", "Room");
		control2 c = Temple ();
		Engine.Step ();
		Assert.True (c.again.activeSelf && c.SibuL.activeSelf && c.Medallon.activeSelf);
		Assert.True (c.templo.GetComponent<NJGMapItem> ().enabled);
		Assert.False (c.sacerdotiza.GetComponent<NJGMapItem> ().enabled);
	}

	[Fact]
	public void PlayerIsGeneratedFromTheSavedConfig ()
	{
		// The player is expected to be named after the part of this string before |. With Genrer
		// hombre it gets avtH and the RAC controller.
		PlayerPrefs.SetString ("Character Generator Demo Pref", "female|hair1");
		PlayerPrefs.SetString ("Genrer", "hombre");
		gen3 spawner = Scene.Add<gen3> ();
		spawner.transform.position = new Vector3 (3, 0, 4);
		// The spawner's CharacterController shape is expected on the player: center (0, 1, 0) and
		// radius 0.3 are checked.
		CharacterController shape = spawner.gameObject.AddComponent<CharacterController> ();
		shape.center = new Vector3 (0, 1, 0);
		shape.radius = 0.3f;
		shape.height = 1.7f;
		spawner.RAC = new RuntimeAnimatorController ();
		spawner.avtH = new Avatar ();
		spawner.avtM = new Avatar ();
		foreach (string name in new[] { "CamPos", "LookAt", "sulaInitialPos", "sulaUpPos", "murPos", "viewBackPos" })
			typeof(gen3).GetField (name).SetValue (spawner, Make.Object (name).transform);
		start3 waiter = Make.Object ("sula").AddComponent<start3> ();
		waiter.gameObject.AddComponent<Sula> ().enabled = false;
		Engine.Step ();

		GameObject player = GameObject.FindWithTag ("Player");
		Assert.Equal ("female", player.name);
		Assert.Equal (new Vector3 (3, 0, 4), player.transform.position);
		Assert.Same (spawner.avtH, player.GetComponent<Animator> ().avatar);
		Assert.Same (spawner.RAC, player.GetComponent<Animator> ().runtimeAnimatorController);
		Assert.Null (player.GetComponent<Animation> ());
		Assert.NotNull (player.GetComponent<BotControlScript> ());
		Assert.Equal (0.3f, player.GetComponent<CharacterController> ().radius);
		Assert.Equal (new Vector3 (0, 1, 0), player.GetComponent<CharacterController> ().center);
		Assert.False (player.GetComponent<rigPush> ().enabled);
		Assert.NotNull (player.GetComponent<PlayerScript> ());
		Assert.NotNull (player.GetComponent<NJGMapItem> ());
		// CamPos and viewBackPos become children of the player, and the spawner is destroyed
		// within the step. The waiting start3 enables Sula on the following step.
		Assert.Same (player.transform, spawner.CamPos.parent);
		Assert.Same (player.transform, spawner.viewBackPos.parent);
		Assert.False (spawner);
		Engine.Step ();
		Assert.True (waiter.GetComponent<Sula> ().enabled);
	}

	[Fact]
	public void Level7PlayerTakesTheOtherAvatarAndStartsSibu ()
	{
		// Before any player exists, start7 leaves sibu7 disabled.
		start7 waiter = Make.Object ("sibu").AddComponent<start7> ();
		waiter.gameObject.AddComponent<sibu7> ().enabled = false;
		Engine.Step ();
		Assert.False (waiter.GetComponent<sibu7> ().enabled);

		// Here a male config with no Genrer key is expected to give avtM and re-parent sibuUpPos
		// to the player.
		PlayerPrefs.SetString ("Character Generator Demo Pref", "male|x");
		gen7 spawner = Scene.Add<gen7> ();
		spawner.gameObject.AddComponent<CharacterController> ();
		spawner.avtH = new Avatar ();
		spawner.avtM = new Avatar ();
		foreach (string name in new[] { "CamPos", "LookAt", "sibuInitialPos", "sibuUpPos", "viewBackPos" })
			typeof(gen7).GetField (name).SetValue (spawner, Make.Object (name).transform);
		Engine.Step ();
		GameObject player = GameObject.FindWithTag ("Player");
		Assert.Equal ("male", player.name);
		Assert.Same (spawner.avtM, player.GetComponent<Animator> ().avatar);
		Assert.Same (player.transform, spawner.sibuUpPos.parent);
		Assert.False (spawner);
		Engine.Step ();
		Assert.True (waiter.GetComponent<sibu7> ().enabled);
	}

	[Fact]
	public void LevelSelectionFreezesThePlayerAndLoadsTheClickedLevel ()
	{
		Camera cam = Make.MainCamera ();
		selectLevel zone = Scene.Add<selectLevel> ();
		zone.transform.position = new Vector3 (20, 0, 0);
		Make.Trigger (zone.gameObject);
		zone.cam = cam.transform;
		zone.newPos = Make.Object ("view", true, new Vector3 (0, 0, -10)).transform;
		select level = Make.Object ("Nivel3", true, new Vector3 (0, 0, 10)).AddComponent<select> ();
		level.gameObject.AddComponent<Collider> ();
		level.level = "nivel3";
		level.SL = zone;
		// The player starts 40 units from the zone, so it only enters the trigger when moved
		// there.
		GameObject player = Make.Player (new Vector3 (0, 0, 40));
		Engine.Step ();
		player.transform.position = zone.transform.position;
		Engine.Step ();
		Assert.False (player.GetComponent<BotControlScript> ().enabled);
		Assert.False (cam.GetComponent<ThirdPersonCameraP> ().enabled);
		// Entering the zone takes control from both player and camera. Within 3 s the camera
		// reaches newPos at z -10.
		Engine.Run (3f);
		Assert.Equal (-10f, cam.transform.position.z, 0);

		// A zero-size rect at the screen centre makes Click hit that exact point. The level object
		// sits straight ahead of the camera and is expected to load nivel3.
		Scene.Click (new GuiCall { rect = new Rect (Screen.width / 2, Screen.height / 2, 0, 0) });
		Assert.Equal ("nivel3", Application.loadedLevelName);
	}

	[Fact]
	public void LevelWithAMessageShowsItAndGivesTheCameraBack ()
	{
		Camera cam = Make.MainCamera ();
		cam.GetComponent<ThirdPersonCameraP> ().enabled = false;
		selectLevel zone = Scene.Add<selectLevel> ();
		// move starts true and the click must clear it. A civica level with mess shows its message
		// and gives camera control back, and no engine event is recorded.
		zone.move = true;
		select level = Make.Object ("Civica", true, new Vector3 (0, 0, 10)).AddComponent<select> ();
		level.gameObject.AddComponent<Collider> ();
		level.mess = true;
		level.civica = true;
		level.SL = zone;
		level.actMessSibu = Make.Object ("mensaje", false);
		zone.cam = cam.transform;
		zone.newPos = cam.transform;
		Engine.Step ();
		Scene.Click (new GuiCall { rect = new Rect (Screen.width / 2, Screen.height / 2, 0, 0) });
		Assert.False (zone.move);
		Assert.True (cam.GetComponent<ThirdPersonCameraP> ().enabled);
		Assert.True (level.actMessSibu.activeSelf);
		Assert.Empty (Engine.Events);
	}

	[Fact]
	public void SibuSceneEndsInLevelSelection ()
	{
		Camera cam = Make.MainCamera ();
		cameraRot rot = cam.gameObject.AddComponent<cameraRot> ();
		rot.enabled = false;
		Make.Object ("viewBackPos");
		sibuLevel scene = Scene.Add<sibuLevel> ();
		scene.gameObject.AddComponent<AudioSource> ();
		Make.Trigger (scene.gameObject);
		scene.tlaloc = Make.Object ("tlaloc").transform;
		scene.tlaloc.gameObject.AddComponent<Animator> ();
		rot.tlaloc = scene.tlaloc;
		scene.tlalocPos = Make.Object ("tlalocPos", true, new Vector3 (0, 5, 0)).transform;
		scene.tlalocPos2 = Make.Object ("tlalocPos2", true, new Vector3 (5, 5, 0)).transform;
		scene.playerPos = Make.Object ("playerPos", true, new Vector3 (0, 0, 1)).transform;
		scene.text = new[] { "Hola", "Adios" };
		Make.Object ("CamPos");
		selectLevel zone = Make.Object ("selector", false).AddComponent<selectLevel> ();
		zone.gameObject.AddComponent<Collider> ();
		zone.cam = cam.transform;
		zone.newPos = Make.Object ("view", true, new Vector3 (0, 10, -10)).transform;
		scene.sLevel = zone.gameObject;
		GameObject player = Make.Player ();
		Engine.Step ();
		Assert.False (player.GetComponent<BotControlScript> ().enabled);
		Assert.Equal (new Vector3 (0, 0, 1), player.transform.position);
		// After 0.4 s cameraRot is on and the first text shows. The second text follows by 9.4 s,
		// and the Aceptar button by 20.4 s.
		Engine.Run (0.4f);
		Assert.True (cam.GetComponent<cameraRot> ().enabled);
		Assert.NotNull (Scene.Label ("Hola"));
		Engine.Run (9f);
		Assert.NotNull (Scene.Label ("Adios"));
		Engine.Run (11f);
		GuiCall accept = Scene.Button ("Aceptar");
		Scene.Click (accept);
		// Accepting saves SL Yes, activates the selector with its collider off and move set, and
		// deactivates the scene. Within 3 s cameraRot is off and the camera is within 0.1 of the
		// selector's newPos.
		Assert.Equal ("Yes", PlayerPrefs.GetString ("SL"));
		Assert.True (zone.gameObject.activeSelf);
		Assert.False (zone.collider.enabled);
		Assert.True (zone.move);
		Assert.False (scene.gameObject.activeSelf);
		Engine.Run (3f);
		Assert.False (rot.enabled);
		Assert.InRange (Vector3.Distance (zone.newPos.position, cam.transform.position), 0f, 0.1f);
		Assert.Empty (Engine.Errors);
	}
}
