/*
 * Tests the space level: the launch quiz and take-off timeline, ship steering, meteors, the hook
 * and rock questions, the return trip, sky blending and the eagle flight. Each test wires its
 * objects by hand, sometimes filling public fields by reflection, then advances simulated time and
 * checks state at the running totals of its Run calls. The constructor starts the scene with
 * espacio and gives the manager 5 energy, so one wrong answer leaves 4 and a second leaves 3.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlightTests
{
	GameManager manager;

	public FlightTests ()
	{
		Scene.New ("espacio");
		manager = Make.Manager (5);
	}

	[Fact]
	public void LaunchQuizStartsTheTakeOffThatHandsTheShipOver ()
	{
		GameObject player = Make.Stage ();
		Make.Object ("Walk").AddComponent<AudioSource> ();
		messageC d2 = Make.Object ("d2").AddComponent<messageC> ();
		d2.text = new[] { "motor" };
		d2.enabled = false;
		Material sky = new Material ();
		Make.Object ("sky").AddComponent<fadeSky> ().skyBox = sky;
		// The startShip quiz has answer 12 and four choice buttons; its message starts shown and
		// is expected to be hidden once the quiz opens.
		startShip quiz = (startShip)Make.Script ("startShip");
		quiz.correct = "12";
		quiz.textB = new[] { "a", "b", "c", "d" };
		quiz.message.SetActive (true);
		spaceShip ship = quiz.gameObject.AddComponent<spaceShip> ();
		ship.enabled = false;
		ship.cam = Camera.main.transform;
		Camera.main.gameObject.AddComponent<shakeCam> ().enabled = false;
		// GetField finds only public fields, so these names must stay public fields of spaceShip,
		// or GetField returns null and the call throws; all four camera marks share (0, 10, -10).
		foreach (string name in new[] { "NewPosCam", "NewPosCam2", "NewPosCam3", "NewPosCam4" })
			typeof(spaceShip).GetField (name).SetValue (ship, Make.Object (name, true, new Vector3 (0, 10, -10)).transform);
		ship.ship = Make.Object ("Nave", true, new Vector3 (0, 0, 130));
		ship.ship.AddComponent<shipControl> ().enabled = false;
		ship.gancho = Make.Object ("Gancho");
		ship.gancho.AddComponent<gancho> ();
		ship.clouds = Make.Object ("clouds");
		ship.clouds.AddComponent<moveClouds> ().enabled = false;
		ship.map = Make.Object ("map");
		ship.sceneObjects = new[] { Make.Object ("temple") };
		// These start inactive so the timeline can be seen switching them on; message is then
		// switched on so it can be seen going off.
		foreach (string name in new[] { "shooter", "propul", "radar", "insMet", "message" })
			typeof(spaceShip).GetField (name).SetValue (ship, Make.Object (name, false));
		ship.message.SetActive (true);
		ship.despegue = ship.gameObject.AddComponent<AudioSource> ();
		// The clip lengths set the timing: a 2 s take-off sound and a 100 s motor clip.
		ship.despegue.clip = new AudioClip { length = 2f };
		ship.motor = Make.Object ("motor").AddComponent<AudioSource> ();
		ship.motor.clip = new AudioClip { length = 100f };
		ship.cores = new[] { Make.Object ("core").AddComponent<ParticleEmitter> () };
		GameObject meteor = Make.Object ("meteoro");
		meteor.tag = "meteor";
		Engine.Step ();
		Assert.False (player.GetComponent<BotControlScript> ().enabled);
		Assert.False (quiz.message.activeSelf);
		// KeypadEnter submits like Return; the result label appears two frames later.
		Scene.Type (Scene.Drawn ("TextField") [0], "11");
		Engine.Key (KeyCode.KeypadEnter);
		Engine.Step ();
		Engine.Step ();
		Assert.NotNull (Scene.Label ("Incorrecto"));
		Assert.Equal (4, manager.energy);
		Engine.Run (2f);
		Scene.Type (Scene.Drawn ("TextField") [0], "12");
		// The blank button submits 12, then choice a is wrong (energy 3), and c after the 2 s
		// pause starts the ship.
		Scene.Click (Scene.Button (""));
		Scene.Click (Scene.Button ("a"));
		Assert.Equal (3, manager.energy);
		Engine.Run (2f);
		Scene.Click (Scene.Button ("c"));
		Assert.True (ship.enabled);
		Assert.False (quiz.enabled);

		// Timeline from the right answer: the map and third-person camera go off at once, the
		// motor and d2 are on by 4.5 s, the player is hidden by 7 s and propul is on by 9 s; by 11
		// s the temple is hidden, cores are at 0.5, clouds and shake are on and the sky blend has
		// begun.
		Engine.Step ();
		Assert.False (ship.map.activeSelf || Camera.main.GetComponent<ThirdPersonCameraP> ().enabled);
		Engine.Run (4.5f);
		Assert.True (ship.motor.isPlaying && d2.enabled);
		Engine.Run (2.5f);
		Assert.False (player.activeSelf);
		Engine.Run (2f);
		Assert.True (ship.propul.activeSelf);
		Engine.Run (2f);
		Assert.False (ship.sceneObjects [0].activeSelf);
		Assert.Equal (0.5f, ship.cores [0].maxEnergy);
		Assert.True (ship.clouds.GetComponent<moveClouds> ().enabled && Camera.main.GetComponent<shakeCam> ().enabled);
		Assert.InRange (sky.floats ["_Blend"], 0.01f, 0.2f);
		Engine.Run (2.1f);
		// By 13.1 s the ship control is on and by 38.1 s the shooter is on; by 68.7 s the flight
		// section is over, with radar, hook permission and full control given, the meteor gone and
		// blend at 1.
		Assert.True (ship.ship.GetComponent<shipControl> ().enabled);
		Engine.Run (25f);
		Assert.True (ship.shooter.activeSelf);
		Assert.False (ship.message.activeSelf);
		Engine.Run (30.6f);
		Assert.False (ship.clouds.activeSelf || ship.shooter.activeSelf || Camera.main.GetComponent<shakeCam> ().enabled);
		Assert.True (ship.radar.activeSelf && ship.insMet.activeSelf && ship.change3);
		Assert.True (ship.gancho.GetComponent<gancho> ().perm && ship.ship.GetComponent<shipControl> ().totalControl);
		Assert.False (meteor);
		Assert.Equal (1f, sky.floats ["_Blend"]);
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void ShipSteersWithinItsLaneThenFliesFreely ()
	{
		shipControl ship = Make.Object ("Nave", true, new Vector3 (0, 0, 130)).AddComponent<shipControl> ();
		// The ship is turned 90 degrees about y so its lane runs along z: holding right for 1 s
		// moves it from z 130 to 128, and holding left for 4 s to 136, 2 units per second.
		ship.transform.Rotate (0, 90, 0);
		Engine.Hold (KeyCode.RightArrow);
		Engine.Run (1f);
		Assert.Equal (128f, ship.transform.position.z, 3);
		Engine.Release (KeyCode.RightArrow);
		Engine.Hold (KeyCode.LeftArrow);
		Engine.Run (4f);
		Assert.Equal (136f, ship.transform.position.z, 3);
		Engine.Release (KeyCode.LeftArrow);
		// With totalControl, space moves the ship forward along +x (about 3 in 1 s), and right,
		// held together with space, yaws it 10 degrees per second, from 90 to 100.
		ship.totalControl = true;
		Engine.Hold (KeyCode.Space);
		Engine.Run (1f);
		Assert.Equal (3f, ship.transform.position.x, 1);
		Engine.Hold (KeyCode.RightArrow);
		Engine.Run (1f);
		Assert.Equal (100f, ship.transform.eulerAngles.y, 0);
	}

	[Fact]
	public void MeteorsFlyAtTheShipAndAHitBlowsItUp ()
	{
		Engine.Reset ("espacio");
		Engine.Reset ("nivel5");
		shipControl ship = Make.Object ("Nave", true, new Vector3 (0, 0, 130)).AddComponent<shipControl> ();
		ship.gameObject.AddComponent<Collider> ();
		shakeShip shake = ship.gameObject.AddComponent<shakeShip> ();
		shake.explosion = Make.Object ("explosion", true, new Vector3 (0, -50, 0));
		GameObject meteor = Make.Object ("meteoro", true, new Vector3 (0, 50, 0));
		meteor.tag = "meteor";
		Make.Trigger (meteor).gameObject.AddComponent<moveClouds> ();
		// Both shooters share the meteor template and the shooter list; only the first has first
		// set, and after one frame exactly one clone exists.
		spawnMeteor[] shooters = { Make.Object ("s1", true, new Vector3 (0, 0, 200)).AddComponent<spawnMeteor> (), Make.Object ("s2", true, new Vector3 (0, 0, 200)).AddComponent<spawnMeteor> () };
		foreach (spawnMeteor s in shooters) {
			s.meteors = new[] { meteor };
			s.Shoters = new[] { shooters [0].gameObject, shooters [1].gameObject };
			s.target = ship.transform;
		}
		shooters [0].first = true;
		Engine.Step ();
		Assert.Single (GameObject.FindGameObjectsWithTag ("meteor"), m => m.name == "meteoro(Clone)");
		// The clone reaches the ship within 3 s, destroying it and spawning an explosion clone
		// with reLevel, which records a load of nivel5 3 s later.
		Engine.Run (3f);
		Assert.False (ship);
		GameObject boom = GameObject.Find ("explosion(Clone)");
		Assert.NotNull (boom.GetComponent<reLevel> ());
		Engine.Run (3f);
		Assert.Contains ("load nivel5", Engine.Events);
	}

	[Fact]
	public void HookCatchesTheRockAndTheQuestionsFollow ()
	{
		GameObject ship = Make.Object ("Nave");
		ship.AddComponent<shipControl> ();
		gancho hook = (gancho)Make.Script ("gancho");
		hook.gameObject.name = "Gancho";
		hook.transform.localScale = Vector3.zero;
		// sale and entra both point at the hook's own AudioSource, so either sound can play.
		hook.sale = hook.entra = hook.audio;
		// Without perm, X leaves the hook at zero scale; with perm it extends to (1, 0.3, 1)
		// within 1.1 s.
		Engine.Key (KeyCode.X);
		Engine.Run (1f);
		Assert.Equal (Vector3.zero, hook.transform.localScale);
		hook.perm = true;
		Engine.Key (KeyCode.X);
		Engine.Run (1.1f);
		Assert.Equal (new Vector3 (1, 0.3f, 1), hook.transform.localScale);
		granRoca rock = (granRoca)Make.Script ("granRoca");
		// Both colliders are solid, so the catch comes from a collision: the rock becomes the
		// hook's child and stops, the ship is frozen, the message is hidden and perm is cleared.
		rock.collider.isTrigger = false;
		hook.collider.isTrigger = false;
		rock.ship = ship;
		rock.textB = new[] { "si", "no" };
		rock.textB2 = new[] { "uno", "dos" };
		rock.message.SetActive (true);
		rock.gameObject.AddComponent<Rigidbody> ().velocity = new Vector3 (1, 0, 0);
		Engine.Step ();
		Assert.Same (hook.transform, rock.transform.parent);
		Assert.False (hook.perm || ship.GetComponent<shipControl> ().enabled || rock.message.activeSelf);
		Assert.Equal (Vector3.zero, rock.rigidbody.velocity);
		// no is wrong (energy 4); si and then uno answer both questions and give ship control
		// back.
		Scene.Click (Scene.Button ("no"));
		Assert.Equal (4, manager.energy);
		Engine.Run (2f);
		Scene.Click (Scene.Button ("si"));
		Engine.Step ();
		Scene.Click (Scene.Button ("uno"));
		Assert.True (ship.GetComponent<shipControl> ().enabled);

		// spaceProblem freezes the ship; y is wrong (energy 3), and z is right, which shows
		// insMeteor and destroys the script.
		spaceProblem problem = (spaceProblem)Make.Script ("spaceProblem");
		problem.ship = ship;
		problem.textB = new[] { "x", "y", "z" };
		Engine.Step ();
		Assert.False (ship.GetComponent<shipControl> ().enabled);
		Scene.Click (Scene.Button ("y"));
		Assert.Equal (3, manager.energy);
		Engine.Run (2f);
		Scene.Click (Scene.Button ("z"));
		Assert.True (problem.insMeteor.activeSelf);
		Assert.False (problem);
	}

	[Fact]
	public void DroppingTheRockAndReturningRestoreTheScene ()
	{
		// The player starts hidden, as during flight, so the return can be seen switching it back
		// on.
		GameObject player = Make.Stage ();
		player.SetActive (false);
		GameObject ship = Make.Object ("Nave", true, new Vector3 (0, 0, 100));
		ship.tag = "Ship";
		ship.AddComponent<Collider> ();
		ship.AddComponent<shipControl> ();
		gancho hook = Make.Object ("Gancho").AddComponent<gancho> ();
		GameObject rock = Make.Object ("roca", true, new Vector3 (0, 0, 50));
		rock.tag = "Roca";
		rock.AddComponent<Collider> ();
		rock.AddComponent<Rigidbody> ();
		// The rock starts on the hook; moving it onto lugarRoca at z 60 drops it there.
		rock.transform.parent = hook.transform;
		lugarRoca place = (lugarRoca)Make.Script ("lugarRoca");
		place.transform.position = new Vector3 (0, 0, 60);
		spaceShip control = Make.Object ("control").AddComponent<spaceShip> ();
		control.enabled = false;
		control.player = player;
		control.sceneObjects = new[] { Make.Object ("temple", false) };
		Make.Object ("Radar");
		Make.Object ("Tierra");
		// retorno starts inactive at z 80 and is switched on by lugarRoca once the rock is placed.
		retorno back = (retorno)Make.Script ("retorno");
		back.gameObject.SetActive (false);
		back.transform.position = new Vector3 (0, 0, 80);
		back.ship = ship.transform;
		back.shipCon = control.gameObject;
		back.sky = new Material ();
		back.parts = new[] { Make.Object ("part") };
		back.playerPos.position = new Vector3 (1, 0, 1);
		back.shipPos.position = new Vector3 (0, 0, -30);
		place.retorno = back.gameObject;
		Engine.Step ();
		rock.transform.position = place.transform.position;
		Engine.Step ();
		// After placing, ship control goes off at once; by 1.1 s the rock is unparented, made a
		// trigger and set on the place, and hook perm is set; by 2.2 s control is back and retorno
		// shows with its caption; by 5.2 s lugarRoca is destroyed.
		Assert.False (ship.GetComponent<shipControl> ().enabled);
		Engine.Run (1.1f);
		Assert.Null (rock.transform.parent);
		Assert.True (rock.collider.isTrigger && hook.perm);
		Assert.Equal (place.transform.position, rock.transform.position);
		Engine.Run (1.1f);
		Assert.True (ship.GetComponent<shipControl> ().enabled && back.gameObject.activeSelf);
		Assert.NotNull (Scene.Label ("Ahora regresa a Costa Rica"));
		Engine.Run (3f);
		Assert.False (place);

		// Flying into retorno: Radar can no longer be found on the next frame; by 2.6 s the ground
		// scene is restored with the player and ship at their marks and the sky blend at 0; by 7.2
		// s the ice caption and map show, and retorno and Tierra are gone.
		ship.transform.position = back.transform.position;
		Engine.Step ();
		Assert.False (GameObject.Find ("Radar"));
		Engine.Run (2.6f);
		Assert.True (player.activeSelf && control.sceneObjects [0].activeSelf && back.water.activeSelf && back.congelador.activeSelf);
		Assert.Equal (new Vector3 (1, 0, 1), player.transform.position);
		Assert.Equal (new Vector3 (0, 0, -30), ship.transform.position);
		Assert.False (ship.GetComponent<shipControl> ().enabled || back.parts [0].activeSelf);
		Assert.Equal (0f, back.sky.floats ["_Blend"]);
		Engine.Run (4.6f);
		Assert.True (back.inshielo.activeSelf && back.mapa.activeSelf);
		Assert.False (back || GameObject.Find ("Tierra"));
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void SkyBlendsOverFortySecondsAndTheAtmosphereTurns ()
	{
		fadeSky sky = Make.Object ("sky").AddComponent<fadeSky> ();
		sky.skyBox = new Material ();
		atmosfera air = Make.Object ("air").AddComponent<atmosfera> ();
		shakeCam cam = Make.Object ("cam").AddComponent<shakeCam> ();
		Engine.Step ();
		// The blend is linear over 40 s: 20 s gives 0.5, and 41 s in total stops at 1; fadeBack
		// runs the other way, back to 0.
		sky.fade ();
		Engine.Run (20f, 0.1f);
		Assert.Equal (0.5f, sky.skyBox.floats ["_Blend"], 2);
		Engine.Run (21f, 0.1f);
		Assert.Equal (1f, sky.skyBox.floats ["_Blend"]);
		sky.fadeBack ();
		Engine.Run (41f, 0.1f);
		Assert.Equal (0f, sky.skyBox.floats ["_Blend"]);
		Assert.NotEqual (0f, air.transform.eulerAngles.x);
		// Five frames of shakeCam: at least one position is off the origin, and every one is
		// within 0.006 of it.
		Vector3[] poses = Enumerable.Range (0, 5).Select (i => {
			Engine.Step ();
			return cam.transform.position;
		}).ToArray ();
		Assert.Contains (poses, p => p.magnitude > 0f);
		Assert.All (poses, p => Assert.InRange (p.magnitude, 0f, 0.006f));
	}

	[Fact]
	public void PlayerTurnsIntoTheEagleAndFlightStarts ()
	{
		GameObject player = Make.Stage ();
		Make.Object ("Walk").AddComponent<AudioSource> ();
		Make.Object ("CostaRica").AddComponent<Collider> ();
		actTrans zone = (actTrans)Make.Script ("actTrans");
		transformToEagle change = zone.transToEagle.AddComponent<transformToEagle> ();
		change.cam = Camera.main.gameObject;
		change.flame = Make.Object ("flame", false);
		change.eagle = Make.Object ("eagle", false).transform;
		change.eagle.gameObject.AddComponent<Animation> ();
		change.newPosE = Make.Object ("sky", true, new Vector3 (0, 30, 0)).transform;
		change.all = new[] { Make.Object ("game", false) };
		// actTrans acts on the first frame: the player is frozen, transToEagle is shown, and both
		// zone and its Limit read false.
		Engine.Step ();
		Assert.False (player.GetComponent<BotControlScript> ().enabled);
		Assert.True (zone.transToEagle.activeSelf);
		Assert.False (zone || zone.Limit);
		Engine.Step ();
		Assert.False (Camera.main.GetComponent<ThirdPersonCameraP> ().enabled);
		// Timeline: flame and eagle appear by 2.1 s; by 3.2 s the player is scaled to zero, the
		// eagle is at 0.013 and the flame is hidden; by 4.3 s Flap is playing and the eagle is
		// rising; by 7.4 s the player and eagle are hidden, the game object and CostaRica trigger
		// are on, field of view is 22 and the third-person camera is back; by 10.5 s the script is
		// off.
		Engine.Run (2.1f);
		Assert.True (change.flame.activeSelf && change.eagle.gameObject.activeSelf);
		Engine.Run (1.1f);
		Assert.Equal (Vector3.zero, player.transform.localScale);
		Assert.Equal (0.013f, change.eagle.localScale.x, 4);
		Assert.False (change.flame.activeSelf);
		Engine.Run (1.1f);
		Assert.Equal ("Flap", change.eagle.animation.playing);
		Assert.True (change.eagle.position.y > 1f);
		Engine.Run (3.1f);
		Assert.False (player.activeSelf || change.eagle.gameObject.activeSelf);
		Assert.True (change.all [0].activeSelf && GameObject.Find ("CostaRica").collider.isTrigger);
		Assert.Equal (22f, Camera.main.fieldOfView);
		Assert.True (Camera.main.GetComponent<ThirdPersonCameraP> ().enabled);
		Engine.Run (3.1f);
		Assert.False (change.enabled);
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void EagleFlapsAndAFallCostsEnergyAndPutsItBack ()
	{
		Make.MainCamera ().enabled = false;
		GameObject aguila = Make.Object ("Aguila", true, new Vector3 (0, 20, 0));
		aguila.AddComponent<FlightSim> ().enabled = false;
		aguila.AddComponent<Rigidbody> ();
		aguila.AddComponent<Collider> ();
		GameObject body = Make.Object ("EagleA");
		body.transform.parent = aguila.transform;
		body.AddComponent<Animation> ();
		// The checkpoint sits on the eagle itself; its message holds a messageS, so the warning
		// label can be read later.
		cheackpoint4 check = aguila.AddComponent<cheackpoint4> ();
		check.player = aguila;
		check.message = Make.Object ("aviso", false);
		check.message.AddComponent<messageS> ().text = "cuidado";
		GameObject ground = Make.Object ("suelo", true, new Vector3 (0, -20, 0));
		ground.tag = "Terrain";
		Make.Trigger (ground);
		Engine.Step ();
		// Touching the ground costs a point and puts the eagle back at (0, 20, 0), where it stood
		// at the first frame, with FlightSim and the camera on and drag at 500.
		aguila.transform.position = ground.transform.position;
		Engine.Step ();
		Assert.Equal (4, manager.energy);
		Assert.Equal (new Vector3 (0, 20, 0), aguila.transform.position);
		Assert.True (aguila.GetComponent<FlightSim> ().enabled && Camera.main.enabled);
		Assert.Equal (500f, aguila.rigidbody.drag);
		Engine.Step ();
		Assert.Equal ("Flap", body.GetComponent<Animation> ().playing);
		// The eagle glides after 3.1 s with the warning shown, and space switches it back to Flap.
		Engine.Run (3.1f);
		Assert.True (check.message.activeSelf);
		Assert.Equal ("Glide", body.GetComponent<Animation> ().playing);
		Engine.Key (KeyCode.Space);
		Engine.Step ();
		Assert.Equal ("Flap", body.GetComponent<Animation> ().playing);
		Engine.Run (10f);
		aguila.transform.position = ground.transform.position;
		// A second fall costs another point (energy 3) without adding a second eagleControl under
		// the body.
		Engine.Step ();
		Assert.Equal (3, manager.energy);
		Assert.Single (body.GetComponentsInChildren<eagleControl> ());
		Engine.Run (3.1f);
		Assert.NotNull (Scene.Label ("cuidado"));
	}
}
