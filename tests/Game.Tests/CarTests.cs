/*
 * Exercises the car, lever and ice-cube puzzles, from quiz answers to the physics and hand-overs
 * they trigger. Each test builds its objects in code or with Make.Script, advances simulated time,
 * and checks state at the running totals of its Run calls. The constructor gives the manager 5
 * energy; the asserts expect 4 after one wrong answer and 3 after two.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class CarTests
{
	GameManager manager;

	public CarTests ()
	{
		Scene.New ();
		manager = Make.Manager (5);
	}

	[Fact]
	public void KineticQuizStartsTheCarAndTheStopsOpenTheNextQuestions ()
	{
		// The quiz sits on the car itself, tagged Car, and driver and respawn stay off until the
		// first answer is right.
		eCinetica quiz = (eCinetica)Make.Script ("eCinetica");
		quiz.gameObject.tag = "Car";
		quiz.correct = "40";
		quiz.correct2 = "20";
		quiz.textB = new[] { "mal", "bien" };
		quiz.textB2 = new[] { "si", "no" };
		Rigidbody car = quiz.gameObject.AddComponent<Rigidbody> ();
		AIDriverController driver = quiz.gameObject.AddComponent<AIDriverController> ();
		AIRespawnController respawn = quiz.gameObject.AddComponent<AIRespawnController> ();
		driver.enabled = respawn.enabled = false;
		moveW wheels = quiz.gameObject.AddComponent<moveW> ();
		wheels.wheels = new[] { Make.Object ("wheel").transform };
		Engine.Step ();
		Assert.NotNull (Scene.Label ("text"));
		// Input is filtered: a lone 0 leaves the answer empty, and x4y1 keeps only its digits,
		// giving 41.
		Scene.Type (Scene.Drawn ("TextField") [0], "0");
		Assert.Equal ("", quiz.answer);
		Scene.Type (Scene.Drawn ("TextField") [0], "x4y1");
		Assert.Equal ("41", quiz.answer);
		// Return submits the answer; the result label appears only two frames later.
		Engine.Key (KeyCode.Return);
		Engine.Step ();
		Engine.Step ();
		Assert.NotNull (Scene.Label ("Incorrecto"));
		Assert.Equal (4, manager.energy);
		// After the 2 s wrong-answer pause, the correct 40 sent with Comprobar starts the car and
		// turns the wheel.
		Engine.Run (2.1f);
		Scene.Type (Scene.Drawn ("TextField") [0], "40");
		Scene.Click (Scene.Button ("Comprobar"));
		Assert.True (driver.enabled && respawn.enabled);
		Assert.NotEqual (0f, wheels.wheels [0].eulerAngles.y, 1);

		// Three stops at z 10, 20 and 30: the first asks for correct2 by typing, the second uses
		// the textB buttons, and the third uses textB2 and is the finish.
		stopPoints[] points = new stopPoints[3];
		for (int i = 0; i < 3; i++) {
			points [i] = (stopPoints)Make.Script ("stopPoints");
			points [i].transform.position = new Vector3 (0, 0, 10 * (i + 1));
			points [i].car = quiz.gameObject;
			points [i].ans2 = i == 0;
			points [i].ans3 = i == 1;
			points [i].ans4 = i == 2;
			points [i].finish = i == 2;
		}
		Engine.Run (2f);
		// The car halts just short of the first stop, between z 8 and 10, is made kinematic with
		// zero velocity, and stays there while the question is open.
		Assert.InRange (car.transform.position.z, 8f, 10f);
		Assert.False (driver.enabled || respawn.enabled);
		Assert.True (car.isKinematic);
		Assert.Equal (Vector3.zero, car.velocity);
		Engine.Run (1f);
		Assert.InRange (car.transform.position.z, 8f, 10f);
		// Typing correct2 (20) clears bloqueo and lets the car drive on.
		Scene.Type (Scene.Drawn ("TextField") [0], "20");
		Scene.Click (Scene.Button ("Comprobar"));
		Assert.False (points [0].bloqueo);
		Assert.False (car.isKinematic);
		Assert.True (driver.enabled);

		Engine.Run (2.2f);
		Assert.True (car.isKinematic);
		// At the second stop, mal costs a point (energy 3); bien, after the 2 s pause, releases
		// the car.
		Scene.Click (Scene.Button ("mal"));
		Assert.Equal (3, manager.energy);
		Engine.Run (2.1f);
		Scene.Click (Scene.Button ("bien"));
		Assert.True (driver.enabled && !car.isKinematic);

		Engine.Run (2.2f);
		// At the finish stop end is shown, and si keeps the car driving on past z 32.
		Assert.InRange (car.transform.position.z, 28f, 30f);
		Assert.True (points [2].end.activeSelf);
		Scene.Click (Scene.Button ("si"));
		Assert.True (driver.enabled && !car.isKinematic);
		Engine.Run (1f);
		Assert.True (car.transform.position.z > 32f);
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void TurnsAndPushesMoveTheCarUntilTheStopsHaltIt ()
	{
		eCinetica quiz = Make.Object ("car").AddComponent<eCinetica> ();
		quiz.gameObject.tag = "Car";
		quiz.gameObject.AddComponent<Collider> ();
		Rigidbody car = quiz.gameObject.AddComponent<Rigidbody> ();
		moveW wheels = quiz.gameObject.AddComponent<moveW> ();
		wheels.enabled = false;
		// The turn trigger is at the origin, where the car starts; rot 90 with rotT 1, plus an
		// impulse of 1 that waits disabled.
		rotateCar turn = Make.Object ("turn").AddComponent<rotateCar> ();
		Make.Trigger (turn.gameObject);
		turn.car = car.transform;
		turn.rot = 90;
		turn.rotT = 1;
		impulseL push = turn.gameObject.AddComponent<impulseL> ();
		push.enabled = false;
		push.car = car;
		push.impT = 1;
		// stop2 at x -2 and stop at x -5 lie along the car's path after the turn.
		stop2 halt2 = Make.Object ("stop2", true, new Vector3 (-2, 0, 0)).AddComponent<stop2> ();
		Make.Trigger (halt2.gameObject);
		stop halt = Make.Object ("stop", true, new Vector3 (-5, 0, 0)).AddComponent<stop> ();
		Make.Trigger (halt.gameObject);
		Engine.Step ();
		Assert.False (quiz.show);
		Engine.Run (1.05f);
		// After about a second the yaw reads 265 to 271, so a rot of 90 turns the car to -90; the
		// turn then hands over to the push and the wheels and disables itself.
		Assert.InRange (car.transform.eulerAngles.y, 265f, 271f);
		Assert.True (push.enabled && wheels.enabled && !turn.enabled);
		Assert.False (quiz.show);
		Engine.Run (0.7f);
		// By about 1.75 s the car has reached stop2, which shows the quiz, stops the wheels and
		// disables its own collider while the car still moves along -x.
		Assert.True (quiz.show && !wheels.enabled && !halt2.collider.enabled);
		Assert.InRange (car.velocity.x, -2f, -0.1f);
		Engine.Run (2f);
		// stop brings the car to rest near x -4 and deactivates itself.
		Assert.Equal (Vector3.zero, car.velocity);
		Assert.False (halt.gameObject.activeSelf);
		Assert.InRange (car.transform.position.x, -4.1f, -3.9f);
	}

	[Fact]
	public void IceRideHandsTheCarOverAndEndsInTheMelt ()
	{
		GameObject player = Make.Stage ();
		Camera.main.gameObject.AddComponent<CarCameras> ().enabled = false;
		// The car and lever are switched on, the quiz is held off, and the ice block gets a
		// collider and a Rigidbody so the ride can take it.
		driveCar ride = (driveCar)Make.Script ("driveCar");
		ride.car.SetActive (true);
		eCinetica quiz = ride.car.AddComponent<eCinetica> ();
		quiz.enabled = false;
		ride.cHielo.gameObject.AddComponent<Collider> ();
		ride.cHielo.gameObject.AddComponent<Rigidbody> ();
		ride.palanca.SetActive (true);
		// By 3.1 s the player and lever are hidden, the ice block is a child of the car without
		// its Rigidbody, and the car cameras run; 3 s later the quiz is on.
		Engine.Run (3.1f);
		Assert.False (player.activeSelf || ride.palanca.activeSelf);
		Assert.Same (ride.car.transform, ride.cHielo.parent);
		Assert.Null (ride.cHielo.GetComponent<Rigidbody> ());
		Assert.True (Camera.main.GetComponent<CarCameras> ().enabled);
		Engine.Run (3f);
		Assert.True (quiz.enabled);

		// end6 reverses the hand-over: the player comes back at newPos with the third-person
		// camera, then the water and the melt play out.
		end6 end = (end6)Make.Script ("end6");
		end.newPos.position = new Vector3 (5, 0, 5);
		end.iceCube.gameObject.AddComponent<iceMelt> ().enabled = false;
		end.water.gameObject.AddComponent<waterUp> ().enabled = false;
		end.water.GetComponent<waterUp> ().newPos = Make.Object ("high", true, new Vector3 (0, 4, 0)).transform;
		Engine.Run (3.1f);
		Assert.True (player.activeSelf);
		Assert.Equal (new Vector3 (5, 0, 5), player.transform.position);
		Assert.True (Camera.main.GetComponent<ThirdPersonCameraP> ().enabled);
		Engine.Run (3f);
		Assert.True (end.waterDown.activeSelf && end.mess.activeSelf);
		Engine.Run (1.5f);
		// Midway the ice cube has shrunk to a scale between 2 and 4; by the end it and waterDown
		// are hidden and the water has risen to the high marker's y of 4.
		Assert.InRange (end.iceCube.localScale.x, 2f, 4f);
		Engine.Run (1.6f);
		Assert.False (end.iceCube.gameObject.activeSelf || end.waterDown.activeSelf);
		Assert.Equal (4f, end.water.position.y, 3);
		// Control is switched off by hand, and the accept button is pressed by a raw mouse click 5
		// pixels inside its rect, so the path from Engine.Click to the button is covered too;
		// control returns the next frame.
		player.GetComponent<BotControlScript> ().enabled = false;
		GuiCall accept = Scene.Button ("");
		Engine.Click (accept.rect.x + 5, accept.rect.y + 5);
		Engine.Step ();
		Assert.True (player.GetComponent<BotControlScript> ().enabled);
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void RightLeverAnswerAndTheRockMoveTheIceBlock ()
	{
		GameObject player = Make.Stage ();
		messageC d5 = Make.Object ("d5").AddComponent<messageC> ();
		d5.text = new[] { "palanca" };
		d5.enabled = false;
		rockLever quiz = (rockLever)Make.Script ("rockLever");
		quiz.textB = new[] { "a", "b", "c", "d" };
		// leverPos is set to 60 degrees about z, the angle the lever must end at.
		quiz.leverPos.rotation = Quaternion.AngleAxis (60, Vector3.forward);
		Engine.Step ();
		Assert.False (player.GetComponent<BotControlScript> ().enabled);
		// c is wrong (energy 4); after the 2 s pause, b is right and enables the d5 caption looked
		// up by name.
		Scene.Click (Scene.Button ("c"));
		Engine.Step ();
		Assert.NotNull (Scene.Label ("Incorrecto"));
		Assert.Equal (4, manager.energy);
		Engine.Run (2f);
		Scene.Click (Scene.Button ("b"));
		Assert.True (GameObject.Find ("d5").GetComponent<messageC> ().enabled);
		Engine.Run (5f);
		// About 5 s after the answer the lever is at 60 degrees; changeToCar appears about 4 s
		// later, when the quiz also turns itself off.
		Assert.Equal (60f, quiz.lever.eulerAngles.z, 0);
		Assert.False (quiz.changeToCar.activeSelf);
		Engine.Run (4.1f);
		Assert.True (quiz.changeToCar.activeSelf && !quiz.enabled);

		// Second half: the rock moves at 10 units per second along z from (30, 0, 0) and reaches
		// pControl at z 5 in 0.5 s, which starts moving the ice block (moveC).
		lever l = Make.Object ("lever").AddComponent<lever> ();
		l.palanca = Make.Object ("palanca").transform;
		l.newPosP = quiz.leverPos;
		GameObject ice = Make.Object ("ice", true, new Vector3 (50, 0, 0));
		ice.tag = "cuboH";
		ice.AddComponent<Collider> ();
		l.cuboHielo = ice.transform;
		l.newPosC = new[] { Make.Object ("c0", true, new Vector3 (50, 0, 20)).transform, Make.Object ("c1", true, new Vector3 (50, 0, 40)).transform };
		Make.Trigger (Make.Object ("wControl", true, new Vector3 (50, 0, 10)).AddComponent<wControl> ().gameObject);
		// The ice at x 50 heads for c0 at z 20 and c1 at z 40, but stopCH at z 30 ends the move:
		// index is 1, the ice sits exactly on stopCH, and its collider becomes a trigger.
		Transform end = Make.Trigger (Make.Object ("stopCH", true, new Vector3 (50, 0, 30)).AddComponent<stopCH> ().gameObject).transform;
		GameObject rock = Make.Object ("rock", true, new Vector3 (30, 0, 0));
		rock.tag = "rocaP";
		rock.AddComponent<Collider> ();
		rock.AddComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 10);
		Make.Object ("pControl", true, new Vector3 (30, 0, 5)).AddComponent<pControl> ().gameObject.AddComponent<Collider> ();
		Engine.Run (0.5f);
		Assert.True (l.moveC);
		Engine.Run (3f);
		Assert.Equal (1, l.index);
		Assert.False (l.moveC);
		Assert.Equal (end.position, ice.transform.position);
		Assert.True (ice.collider.isTrigger);
		Assert.Equal (60f, l.palanca.eulerAngles.z, 0);
	}

	[Fact]
	public void IceCubeIsCarriedAndThrownWithX ()
	{
		// The player starts 20 units from the cube and is then moved onto it to pick it up.
		GameObject player = Make.Player (new Vector3 (0, 0, -20));
		congelador cube = (congelador)Make.Script ("congelador");
		cube.compr.SetActive (true);
		Engine.Step ();
		player.transform.position = cube.transform.position;
		Engine.Step ();
		// Once picked up, the cube is a child of the player with its collider off, so it follows
		// the player to (10, 0, 0).
		Assert.Same (player.transform, cube.transform.parent);
		Assert.False (cube.collider.enabled || cube.compr.activeSelf);
		player.transform.position = new Vector3 (10, 0, 0);
		Engine.Step ();
		Assert.Equal (new Vector3 (10, 0, 0), cube.transform.position);
		// X throws the cube: it is unparented and placed 1.5 up and 5 along z from the player, its
		// collider is a trigger, compr is shown and a Rigidbody is present.
		Engine.Key (KeyCode.X);
		Engine.Step ();
		Assert.Null (cube.transform.parent);
		Assert.Equal (new Vector3 (10, 1.5f, 5), cube.transform.position);
		Assert.True (cube.collider.enabled && cube.collider.isTrigger && cube.compr.activeSelf);
		Assert.NotNull (cube.rigidbody);
		// A second X, with nothing carried, leaves the cube where it lies.
		Engine.Key (KeyCode.X);
		Engine.Step ();
		Assert.Equal (new Vector3 (10, 1.5f, 5), cube.transform.position);
	}

	[Fact]
	public void DoorOpensForTheComputedAnswer ()
	{
		GameObject player = Make.Stage ();
		Make.Object ("Walk").AddComponent<AudioSource> ();
		Make.Object ("d1").AddComponent<messageC> ().enabled = false;
		inicio5 door = (inicio5)Make.Script ("inicio5");
		door.text = new[] { "Con", "y", "?" };
		door.transform.position = new Vector3 (0, 0, 20);
		player.transform.position = new Vector3 (0, 0, -20);
		// Twenty more doors far from the player share the same door transform and give many random
		// a and b pairs for checking the answer formula.
		inicio5[] far = Enumerable.Range (0, 20).Select (i => Make.Object ("far" + i, true, new Vector3 (100, 0, 0)).AddComponent<inicio5> ()).ToArray ();
		foreach (inicio5 d in far)
			d.door = door.door;
		// Start runs under es-ES, whose decimal separator is a comma; correct must still match the
		// string the formula gives under the restored culture, e.g. a 2 and b 4 give round(2000 /
		// 4) = 500, so the text 500.
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo ("es-ES");
		Engine.Step ();
		CultureInfo.CurrentCulture = culture;
		Assert.All (far, d => Assert.Equal (System.Math.Round (d.a * 1000 / d.b).ToString (), d.correct));
		string expected = System.Math.Round (door.a * 1000 / door.b).ToString ();
		Assert.Equal (expected, door.correct);
		player.transform.position = door.transform.position;
		Engine.Step ();
		// The question label joins the text parts with a and b: Con a y b ?.
		Assert.NotNull (Scene.Label ("Con " + door.a + " y " + door.b + " ?"));
		// A wrong 1 costs a point; after the pause the expected value opens the door, which
		// reaches x 3 about 1.1 s later, and control returns, d1 is enabled and the script is
		// destroyed.
		Scene.Type (Scene.Drawn ("TextField") [0], "1");
		Scene.Click (Scene.Drawn ("Button").Single ());
		Engine.Step ();
		Assert.NotNull (Scene.Label ("Incorrecto"));
		Assert.Equal (4, manager.energy);
		Engine.Run (2f);
		Scene.Type (Scene.Drawn ("TextField") [0], expected);
		Scene.Click (Scene.Drawn ("Button").Single ());
		Engine.Run (1.1f);
		Assert.Equal (3f, door.door.position.x, 3);
		Assert.True (player.GetComponent<BotControlScript> ().enabled);
		Assert.True (GameObject.Find ("d1").GetComponent<messageC> ().enabled);
		Assert.False (door);
	}
}
