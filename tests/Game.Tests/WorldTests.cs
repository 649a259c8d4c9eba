/*
 * Exercises game components in a simulated scene. Each test builds objects, adds components with
 * Scene.Add, advances time with Engine.Step or Engine.Run, then checks positions, draw calls,
 * clones or generated names. The constructor resets the scene before every test. The helpers
 * Tagged, Round and Clones keep setup and lookups short.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	/// <summary>
	/// xUnit creates a new instance for every test, so calling Scene.New here gives each test an
	/// empty world.
	/// </summary>
	public WorldTests ()
	{
		Scene.New ();
	}

	/// <summary>
	/// Creates an object named and tagged with the given tag, placed at the given point, whose
	/// added EnemyAI gets the given seeDistance.
	/// </summary>
	static GameObject Tagged (string tag, Vector3 at, float seeDistance)
	{
		GameObject go = new GameObject (tag);
		go.tag = tag;
		go.transform.position = at;
		go.AddComponent<EnemyAI> ().seeDistance = seeDistance;
		return go;
	}

	[Fact]
	public void RadarDrawsBlipsAtTheirBearing ()
	{
		GameObject player = new GameObject ("Player");
		Tagged ("Enemy", new Vector3 (0, 0, 10), 50);
		Tagged ("Enemy", new Vector3 (0, 0, 400), 50);
		Tagged ("Branch", new Vector3 (10, 0, 0), 5);
		Tagged ("Earth", new Vector3 (0, 0, -100), 150);
		Tagged ("Moon", new Vector3 (-20, 0, 0), 5);
		Radar radar = Scene.Add<Radar> ();
		radar.centerObject = player.transform;
		// Each texture field on Radar is filled from the resource with the same name, so draw
		// calls can be matched by that name.
		foreach (string t in new[] { "blip", "blipChasing", "branch", "earth", "earthChasing", "moon", "radarBG" })
			typeof(Radar).GetField (t).SetValue (radar, Resources.Load (t));
		Radar corner = Scene.Add<Radar> ();
		corner.centerObject = player.transform;
		corner.radarLocation = radarLocationValues.topRight;
		// The first step runs before the player has the Player tag and must log no engine errors;
		// the tag is set only afterwards.
		Engine.Step ();
		Assert.Empty (Engine.Errors);
		player.tag = "Player";
		Engine.Step ();

		// Takes the first five DrawTexture calls: a background and then four blips, so only four
		// of the five tagged objects appear.
		GuiCall[] drawn = Scene.Drawn ("DrawTexture").Take (5).ToArray ();
		Assert.Equal (new Rect (0, 528, 192, 192), drawn [0].rect);
		Assert.Equal ("radarBG", drawn [0].text);
		Assert.Equal (new[] { "blipChasing", "branch", "earthChasing", "moon" }, drawn.Skip (1).Select (d => d.text));
		Assert.Equal (new[] { 96f, 99f, 96f, 90f }, drawn.Skip (1).Select (d => Round (d.rect.x)));
		Assert.Equal (new[] { 621f, 624f, 654f, 624f }, drawn.Skip (1).Select (d => Round (d.rect.y)));
		// The sixth draw sits at x 1280 - 192, y 0, matching the radar set to topRight.
		Assert.Equal (1280 - 192, Scene.Drawn ("DrawTexture") [5].rect.x);
		Assert.Equal (0, Scene.Drawn ("DrawTexture") [5].rect.y);
	}

	/// <summary>
	/// Rounding to three places lets float coordinates compare equal to the literals.
	/// </summary>
	static float Round (float f)
	{
		return (float)System.Math.Round (f, 3);
	}

	[Fact]
	public void TurretFiresAtThePlayerUntilOutOfAmmo ()
	{
		GameObject player = new GameObject ("Player");
		player.tag = "Player";
		player.transform.position = new Vector3 (10, 0, 0);
		GameObject projectile = new GameObject ("projectile");
		projectile.transform.position = new Vector3 (0, -100, 0);
		projectile.AddComponent<Rigidbody> ();
		Transform turret = new GameObject ("turret").transform;
		ProjectileLauncher launcher = Scene.Add<ProjectileLauncher> ();
		launcher.transform.parent = turret;
		launcher.leftPod = new GameObject ("leftPod").transform;
		launcher.leftPod.parent = turret;
		launcher.projectile = projectile.rigidbody;
		launcher.ammoCount = 3;

		// The first step already fires once and turns the turret toward the player at x 10, so its
		// forward becomes world right.
		Engine.Step ();
		Assert.Single (Clones ());
		Assert.Equal (Vector3.right, turret.forward);
		Engine.Run (0.45f);
		Assert.Single (Clones ());
		// The second shot comes between 0.45 and 0.55 seconds in, moving at 20 units per second
		// along that forward.
		Engine.Run (0.1f);
		Assert.Equal (2, Clones ().Length);
		Assert.Equal (new Vector3 (20, 0, 0), Clones () [1].rigidbody.velocity);
		// Only three clones ever exist, because ammoCount 3 is counted down to 0.
		Engine.Run (3f);
		Assert.Equal (3, Clones ().Length);
		Assert.Equal (0, launcher.ammoCount);
	}

	/// <summary>
	/// Launched copies are found by the "(Clone)" suffix, which leaves the template named
	/// projectile out.
	/// </summary>
	static GameObject[] Clones ()
	{
		return GameObject.FindGameObjectsWithTag ("Untagged").Where (g => g.name == "projectile(Clone)").ToArray ();
	}

	[Fact]
	public void CameraFliesAndWalkerLeavesTheArea ()
	{
		CameraFlyScript fly = Scene.Add<CameraFlyScript> ();
		fly.transform.Rotate (0, 90, 0);
		WalkAround walker = Scene.Add<WalkAround> ();
		Engine.Run (1f);
		// The 90 degree turn points forward along +x, and one second moves the camera 2 units.
		Assert.Equal (new Vector3 (2, 0, 0), fly.transform.position);
		Assert.Equal (60 * 0.02f, walker.transform.position.magnitude, 3);
		Engine.Run (16f);
		// Unity's bool conversion is false for a destroyed object, so the walker must be gone.
		Assert.False (walker);
	}

	[Fact]
	public void CameraPullsInFrontOfAWall ()
	{
		GameObject player = new GameObject ("Player");
		player.tag = "Player";
		camAvoid cam = Scene.Add<camAvoid> ();
		cam.distance = 5;
		cam.transform.position = new Vector3 (0, 0, -5);
		GameObject wall = new GameObject ("wall");
		wall.AddComponent<Collider> ();
		wall.transform.position = new Vector3 (0, 0, -3);
		Engine.Step ();
		Engine.Step ();
		// 5 - (5 - 2.5 + 0.8) - 0.5 works out to 1.2, in front of the wall at z -3.
		Assert.Equal (5 - (5 - 2.5f + 0.8f) - 0.5f, cam.transform.localPosition.z, 3);

		Object.Destroy (wall);
		Engine.Step ();
		Engine.Step ();
		// With the wall gone, the camera settles at 5 less the same 0.5 offset.
		Assert.Equal (4.5f, cam.transform.localPosition.z, 3);
	}

	/// <summary>
	/// An empty name must give a female or male model. A name with an empty config must give a
	/// config starting "Sula|". A full pair must give exactly "Sula|red".
	/// </summary>
	[Theory]
	[InlineData ("", "", null)]
	[InlineData ("Sula", "", "Sula|")]
	[InlineData ("Sula", "red", "Sula|red")]
	public void CharacterSpawnsAtTheSpawner (string name, string config, string expected)
	{
		Character spawner = Scene.Add<Character> ();
		spawner.character = name;
		spawner.config = config;
		spawner.transform.position = new Vector3 (1, 2, 3);
		spawner.transform.Rotate (0, 45, 0);
		Engine.Step ();
		// The object is looked up by the name the generator last recorded.
		GameObject made = GameObject.Find (CharacterGenerator.last.character);
		Assert.NotNull (made.GetComponent<Animator> ());
		Assert.Equal (spawner.transform.position, made.transform.position);
		Assert.Equal (45f, made.transform.eulerAngles.y, 3);
		if (name == "")
			Assert.Contains (made.name, new[] { "female", "male" });
		else if (config == "")
			Assert.StartsWith (expected, CharacterGenerator.last.config);
		else
			Assert.Equal (expected, CharacterGenerator.last.config);
	}
}
