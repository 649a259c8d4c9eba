/*
 * Tests the water, vessel, river, culture, parade and pickup scripts on the shared stage. The
 * stage includes a GameManager at energy 5, so energy and points changes are read from it. The
 * player waits at z -50 until a test moves it into a trigger. A new ladder object is assigned to
 * the static ladder.L in each test, so its countA starts fresh.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WaterAndCultureTests
{
	GameManager manager;
	GameObject player;

	public WaterAndCultureTests ()
	{
		Scene.New ();
		manager = Make.Manager (5);
		player = Make.Stage ();
		player.transform.position = new Vector3 (0, 0, -50);
		Make.Object ("Walk").AddComponent<AudioSource> ();
		Make.Object ("Take").AddComponent<AudioSource> ();
		ladder.L = Make.Object ("ladder", false).AddComponent<ladder> ();
	}

	[Fact]
	public void WaterFormulaMovesTheWaterAndFiveKeysEndTheStage ()
	{
		// posK is where spawnKeys is expected to place each of its five key copies.
		Make.Object ("posK", true, new Vector3 (6, -0.2f, 12)).tag = "posK";
		GameObject key = Make.Object ("llave", true, new Vector3 (0, 0, 300));
		key.tag = "keyM";
		Make.Trigger (key).gameObject.AddComponent<keyControl> ();
		GameObject label = Make.Object ("label");
		label.transform.parent = key.transform;
		label.transform.localPosition = Vector3.zero;
		label.AddComponent<TextMesh> ();
		label.AddComponent<distance> ();
		Make.Object ("spawner").AddComponent<spawnKeys> ().key = key;
		waterControl water = Make.Object ("Agua", true, new Vector3 (0, -12.5f, 0)).AddComponent<waterControl> ();
		water.enabled = false;
		startBoat board = (startBoat)Make.Script ("startBoat");
		board.water = water.gameObject;
		board.boat.AddComponent<boat> ().enabled = false;
		board.boat.tag = "boat";
		Make.Trigger (board.boat);
		water.boat = board.boat;
		board.cam1.SetActive (true);
		board.mapa.SetActive (true);
		board.startPos.position = new Vector3 (-5, 0, -5);
		Engine.Step ();
		// Only the clones are counted, and the template key is destroyed afterwards, leaving just
		// the five copies.
		GameObject[] keys = GameObject.FindGameObjectsWithTag ("keyM").Where (k => k.name == "llave(Clone)").ToArray ();
		Assert.Equal (5, keys.Length);
		Assert.All (keys, k => Assert.Equal (new Vector3 (6, -0.2f, 12), k.transform.position));
		Object.Destroy (key);

		player.transform.position = board.transform.position;
		Engine.Step ();
		Assert.Same (board.boat.transform, player.transform.parent);
		Assert.False (player.GetComponent<BotControlScript> ().enabled || player.GetComponent<CharacterController> ().enabled);
		Assert.True (board.sKey.activeSelf && board.puerta.activeSelf && board.cam2.activeSelf && !board.cam1.activeSelf && !board.mapa.activeSelf);
		// Boarding parents the player to the boat and swaps the cameras. The empty-text button
		// then enables the water and the boat.
		Scene.Click (Scene.Button (""));
		Assert.True (water.enabled && board.boat.GetComponent<boat> ().enabled);

		Engine.Step ();
		string up = water.suma1.ToString (), down = water.resta2.ToString ();
		// suma1 is expected even and suma2 odd. The numbers on the up and down buttons are suma1
		// and resta2.
		Assert.Equal (0, water.suma1 % 2);
		Assert.Equal (1, water.suma2 % 2);
		Scene.Click (Scene.Button ("+"));
		Scene.Click (Scene.Button (up));
		Scene.Click (Scene.Button ("-"));
		// Borrar removes the last entry, so "+up-" becomes "+up". Limpiar then empties the
		// formula.
		Scene.Click (Scene.Button ("Borrar"));
		Assert.Equal ("+" + up, water.formulaS);
		Scene.Click (Scene.Button ("Limpiar"));
		Assert.Empty (water.formula);
		Scene.Click (Scene.Button ("+"));
		Scene.Click (Scene.Button (up));
		Scene.Click (Scene.Button ("-"));
		Scene.Click (Scene.Button (down));
		Assert.Equal ("+" + up + "-" + down, water.formulaS);
		Scene.Click (Scene.Button ("Aplicar"));
		// After 4 s the water has risen by about suma1, and every key collider is off while it
		// moves.
		Engine.Run (4f);
		Assert.InRange (water.transform.position.y, -12.5f + water.suma1 - 0.01f, -12.5f + water.suma1 + 0.5f);
		Assert.All (keys, k => Assert.False (k.collider.enabled));
		Engine.Run (4.1f);
		// After another 4.1 s the water has risen by suma1 + suma2, the boat sits at that height,
		// the key label shows the negated total and one energy is spent. For example, with suma1 2
		// and suma2 3 the water ends at -7.5, the boat at 5 and the label reads -5.
		Assert.Equal (-12.5f + water.suma1 + water.suma2, water.transform.position.y, 3);
		Assert.Equal (water.suma1 + water.suma2, board.boat.transform.position.y, 3);
		Assert.Equal ((-water.suma1 - water.suma2).ToString (), keys [0].GetComponentInChildren<TextMesh> ().text);
		Assert.All (keys, k => Assert.True (k.collider.enabled));
		Assert.Equal (4, manager.energy);
		Assert.NotNull (Scene.Button ("Aplicar"));
		Assert.Empty (water.formula);

		// The reversed formula brings the boat back to y 0 and the label to 0 without spending
		// energy. The formula buttons then disappear.
		Scene.Click (Scene.Button ("-"));
		Scene.Click (Scene.Button (up));
		Scene.Click (Scene.Button ("+"));
		Scene.Click (Scene.Button (down));
		Scene.Click (Scene.Button ("Aplicar"));
		Engine.Run (8.1f);
		Assert.Equal ("0", keys [0].GetComponentInChildren<TextMesh> ().text);
		Assert.Equal (4, manager.energy);
		Assert.Empty (Scene.Drawn ("Button"));
		Assert.Equal (0f, board.boat.transform.position.y, 3);
		// Held arrows for 4, 2 and 2 s are expected to bring the boat within 0.1 of (6, 0, 12),
		// posK at water level. By then all five keys are collected and destroyed.
		Engine.Hold (KeyCode.UpArrow);
		Engine.Run (4f);
		Engine.Release (KeyCode.UpArrow);
		Engine.Hold (KeyCode.RightArrow);
		Engine.Run (2f);
		Engine.Release (KeyCode.RightArrow);
		Engine.Hold (KeyCode.UpArrow);
		Engine.Run (2f);
		Engine.Release (KeyCode.UpArrow);
		Engine.Step ();
		Assert.InRange (Vector3.Distance (new Vector3 (6, 0, 12), board.boat.transform.position), 0f, 0.1f);
		Assert.All (keys, k => Assert.False (k));
		Assert.Equal ("lograste", Scene.Drawn ("DrawTexture").Last ().text);
		// 6.1 s later the stage ends: the player is unparented at startPos (-5, 0, -5), and cam1
		// and the map come back. 3.1 s more counts the ladder once, returns control and disables
		// the board.
		Engine.Run (6.1f);
		Assert.False (water.enabled || board.itemMapa);
		Assert.Null (player.transform.parent);
		Assert.InRange (Vector3.Distance (new Vector3 (-5, 0, -5), player.transform.position), 0f, 0.01f);
		Assert.True (board.cam1.activeSelf && board.mapa.activeSelf);
		Engine.Run (3.1f);
		Assert.Equal (1, ladder.L.countA);
		Assert.True (player.GetComponent<BotControlScript> ().enabled);
		Assert.False (board.enabled);
		Assert.Empty (Engine.Errors);
	}

	/// <summary>
	/// Builds the vasijas1 deity with three texts, two skyboxes and one vessel. ins2 starts enabled
	/// and ins3 disabled, so the test can see which one is switched.
	/// </summary>
	vasijas1 Deity ()
	{
		Make.Object ("ins2").AddComponent<insRun> ().enabled = true;
		Make.Object ("ins3").AddComponent<insRun> ().enabled = false;
		GameObject.Find ("Main Camera").GetComponent<cameraRot> ().tlaloc = Make.Object ("t").transform;
		vasijas1 deity = (vasijas1)Make.Script ("vasijas1");
		deity.texV = new Texture2D[8];
		deity.Textos = new[] { "Devolver?", "Faltan vasijas", "Ve al rio" };
		deity.DL = deity.gameObject.AddComponent<Light> ();
		deity.sky = new[] { new Material (), new Material () };
		deity.vasijas = new[] { Make.Object ("v1", false) };
		deity.vasijas [0].AddComponent<Collider> ();
		deity.medallon.SetActive (true);
		deity.medallon.AddComponent<Renderer> ();
		deity.limiteP.SetActive (true);
		return deity;
	}

	[Fact]
	public void SevenVesselsBringTheDeitySceneAndTheMedallion ()
	{
		vasijas1 deity = Deity ();
		// A count of 6 is one short, so the first visit shows Faltan vasijas. Taking the piece
		// then raises the count to 7.
		deity.count = 6;
		Engine.Step ();
		player.transform.position = deity.transform.position;
		Engine.Step ();
		Assert.NotNull (Scene.Label ("Faltan vasijas"));
		Scene.Click (Scene.Button (""));
		Assert.True (player.GetComponent<BotControlScript> ().enabled);

		Make.Object ("MenVasija").AddComponent<messageS> ().enabled = false;
		takeV piece = Make.Piece (new Vector3 (10, 0, 0));
		player.transform.position = piece.transform.position;
		Engine.Run (0.6f);
		Assert.Equal (7, deity.count);
		Assert.True (GameObject.Find ("MenVasija").GetComponent<messageS> ().enabled);
		player.transform.position = deity.transform.position;
		Engine.Step ();
		Assert.False (GameObject.Find ("ins2").GetComponent<insRun> ().enabled);
		Engine.Run (0.6f);
		// Si swaps the skybox to sky[1], shows the vessel and the river, and hides the medallion.
		// After about 62 s the medallion reappears at medallonNP with sky[0] restored.
		Scene.Click (Scene.Button ("Si"));
		Assert.True (deity.vasijas [0].activeSelf && deity.rio.activeSelf);
		Assert.False (deity.medallon.activeSelf || deity.vasijas [0].collider.enabled);
		Assert.Same (deity.sky [1], RenderSettings.skybox);
		Engine.Run (10.1f);
		Assert.NotNull (Scene.Label ("uno"));
		Engine.Run (52f);
		Assert.True (deity.medallon.activeSelf);
		Assert.Equal (deity.medallonNP.position, deity.medallon.transform.position);
		Assert.Same (deity.sky [0], RenderSettings.skybox);
		Scene.Click (Scene.Button (""));
		// The final button destroys limiteP, enables ins3 and returns control.
		Assert.False (deity.limiteP);
		Assert.True (GameObject.Find ("ins3").GetComponent<insRun> ().enabled);
		Assert.True (player.GetComponent<BotControlScript> ().enabled);
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void MedallionOpensTheRiverThatFadesToTheLoadingScene ()
	{
		rio1 river = Make.Object ("rio", true, new Vector3 (20, 0, 0)).AddComponent<rio1> ();
		Collider water = river.gameObject.AddComponent<Collider> ();
		water.isTrigger = true;
		// The river trigger starts disabled, and touching the medal enables it and hides the
		// medal. Standing in the river 3.1 s then saves From Nivel1 and SL No and loads cargando2.
		water.enabled = false;
		meda medal = (meda)Make.Script ("meda");
		medal.rio = river.gameObject;
		Engine.Step ();
		player.transform.position = medal.transform.position;
		Engine.Step ();
		Assert.True (water.enabled);
		Assert.False (medal.gameObject.activeSelf);
		player.transform.position = river.transform.position;
		Engine.Run (3.1f);
		Assert.Equal ("Nivel1", PlayerPrefs.GetString ("From"));
		Assert.Equal ("No", PlayerPrefs.GetString ("SL"));
		Assert.Equal ("cargando2", Application.loadedLevelName);
	}

	/// <summary>
	/// Builds a takeC piece for one culture. Its text is what message7 is expected to show once the
	/// piece is named.
	/// </summary>
	takeC Culture (string culture, float x)
	{
		takeC piece = (takeC)Make.Script ("takeC");
		piece.transform.position = new Vector3 (x, 0, 0);
		piece.cultura = culture;
		piece.text = "Es " + culture;
		return piece;
	}

	[Fact]
	public void ObjectsAreNamedToTheirCulture ()
	{
		message7 seven = Make.Object ("m7").AddComponent<message7> ();
		cultures quiz = (cultures)Make.Script ("cultures");
		quiz.text = new[] { "De que cultura es?", "Maya", "Azteca", "Inca" };
		quiz.countC = new int[3];
		quiz.simbolosC = new Texture2D[3];
		// count starts at 14. After this piece is named, fMessage is active and venado has moved
		// to newPosVenado.
		quiz.count = 14;
		takeC piece = Culture ("Azteca", 20);
		Engine.Step ();
		player.transform.position = piece.transform.position;
		Engine.Step ();
		Assert.False (player.GetComponent<BotControlScript> ().enabled);
		Assert.NotNull (Scene.Label ("text2"));
		Engine.Run (6.1f);
		// The wrong culture costs one energy. Azteca, second in the culture list, raises countC[1]
		// and shows 1/5.
		Scene.Click (Scene.Button ("Inca"));
		Engine.Run (1.1f);
		Assert.Equal (4, manager.energy);
		Scene.Click (Scene.Button ("Azteca"));
		Assert.Equal (1, quiz.countC [1]);
		Engine.Step ();
		Assert.NotNull (Scene.Label ("1/5"));
		Engine.Run (1f);
		// The named piece rises and is destroyed within about 6 s. message7 then shows its text
		// and control returns.
		Assert.True (piece.transform.position.y > 0.5f);
		Engine.Run (5.1f);
		Assert.False (piece);
		Assert.True (seven.show && seven.text == "Es Azteca");
		Assert.True (player.GetComponent<BotControlScript> ().enabled);
		Assert.True (quiz.fMessage.activeSelf);
		Assert.Equal (quiz.newPosVenado.position, quiz.venado.position);
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void TheParadeEndsWithTheDevilChasingThePlayer ()
	{
		Make.Object ("Backsound").AddComponent<AudioSource> ();
		actCim zone = (actCim)Make.Script ("actCim");
		zone.transform.position = new Vector3 (50, 0, 0);
		cimarrona parade = zone.cimarrona.AddComponent<cimarrona> ();
		zone.cimarrona.AddComponent<AudioSource> ();
		parade.camPos = GameObject.Find ("CamPos").transform;
		parade.newPos = Make.Object ("newPos", true, new Vector3 (5, 0, 5)).transform;
		parade.limit = Make.Object ("limit", false);
		parade.mascarada = new[] { Make.Object ("mask").transform };
		parade.mascarada [0].gameObject.AddComponent<Animator> ();
		parade.startPos = new[] { Make.Object ("start", true, new Vector3 (9, 0, 9)).transform };
		parade.diablo = Make.Object ("diablo").transform;
		parade.diablo.gameObject.AddComponent<Animator> ();
		diabloControl devil = parade.diablo.gameObject.AddComponent<diabloControl> ();
		devil.enabled = false;
		parade.diabloPos = Make.Object ("diabloPos", true, new Vector3 (40, 0, 40)).transform;
		Engine.Step ();
		player.transform.position = zone.transform.position;
		Engine.Step ();
		// The zone destroys itself on entry, and the parade takes the player to newPos on the next
		// step.
		Assert.False (zone);
		Engine.Step ();
		Assert.False (player.GetComponent<BotControlScript> ().enabled);
		Assert.True (parade.limit.activeSelf);
		Assert.Equal (new Vector3 (5, 0, 5), player.transform.position);
		// The mask walks to its start point. About 9.1 s in, control returns and the devil is
		// enabled at diabloPos.
		Engine.Run (2.1f);
		Assert.Equal (new Vector3 (9, 0, 9), parade.mascarada [0].position);
		Assert.Equal (true, parade.mascarada [0].GetComponent<Animator> ().parameters ["Walk"]);
		Engine.Run (7f);
		Assert.True (player.GetComponent<BotControlScript> ().enabled && devil.enabled);
		Assert.Equal (new Vector3 (40, 0, 40), parade.diablo.position);
		Engine.Run (1.1f);
		Animator anim = parade.diablo.GetComponent<Animator> ();
		Assert.Equal (1f, anim.parameters ["Speed"]);
		Assert.Equal (false, anim.parameters ["Hit"]);
		// At (35, 0, 35) the player is √50 ≈ 7.07 from the devil, which is expected to hit and
		// stop. The devil's gizmo is a sphere of radius 15.
		player.transform.position = new Vector3 (35, 0, 35);
		Engine.Step ();
		Assert.Equal (true, anim.parameters ["Hit"]);
		Assert.Equal (0f, anim.parameters ["Speed"]);
		Assert.Contains ("sphere (40.0, 0.0, 40.0) 15", Engine.DrawGizmos ());
	}

	[Fact]
	public void HitsCostEnergyWithImmunityAndPickupsPay ()
	{
		player.AddComponent<PlayerScript> ();
		Make.Object ("ChilillasoS").AddComponent<AudioSource> ();
		Animator anim = player.GetComponent<Animator> ();
		GameObject javelin = Make.Object ("javelin", true, new Vector3 (10, 0, 0));
		javelin.tag = "javeline";
		javelin.AddComponent<Collider> ();
		GameObject whip = Make.Object ("chilillo", true, new Vector3 (20, 0, 0));
		whip.tag = "Chilillo";
		whip.AddComponent<Collider> ();
		GameObject coin = Make.Object ("coin", true, new Vector3 (30, 0, 0));
		coin.tag = "Points";
		Make.Trigger (coin);
		takeJaveline spear = (takeJaveline)Make.Script ("takeJaveline");
		spear.transform.position = new Vector3 (40, 0, 0);
		take7 seven = (take7)Make.Script ("take7");
		seven.transform.position = new Vector3 (50, 0, 0);
		seven.particle1.AddComponent<ParticleEmitter> ();
		seven.particle2.AddComponent<ParticleEmitter> ();
		Engine.Step ();
		// The player touches, leaves and retouches the javelin, then the whip. Four contacts cost
		// only one energy, and after 3.2 s the whip costs the next one.
		foreach (float x in new[] { 10f, 20f })
			foreach (float z in new[] { 0f, 5f, 0f }) {
				player.transform.position = new Vector3 (x, 0, z);
				Engine.Step ();
			}
		Assert.Equal (4, manager.energy);
		Assert.Equal (true, anim.parameters ["Dying"]);
		Engine.Run (3.2f);
		player.transform.position = new Vector3 (20, 0, 5);
		Engine.Step ();
		player.transform.position = whip.transform.position;
		Engine.Step ();
		Assert.Equal (3, manager.energy);
		Assert.Equal (true, anim.parameters ["Hit"]);
		player.transform.position = coin.transform.position;
		Engine.Step ();
		// The Points pickup adds 10 points.
		Assert.Equal (10, manager.points);
		player.transform.position = spear.transform.position;
		Engine.Step ();
		Assert.True (spear.insShot.activeSelf);
		// Taking the javelin shows insShot and destroys the takeJaveline object.
		Assert.False (spear);
		player.transform.position = seven.transform.position;
		Engine.Step ();
		// take7 starts particle1 detached from its parent. particle2 stops emitting within 0.6 s,
		// and LeftControl then sets Shot.
		Assert.True (seven.particle1.GetComponent<ParticleEmitter> ().emit && seven.particle1.transform.parent == null);
		Engine.Run (0.6f);
		Assert.False (seven.particle2.GetComponent<ParticleEmitter> ().emit);
		Engine.Key (KeyCode.LeftControl);
		Engine.Step ();
		Assert.Equal (true, anim.parameters ["Shot"]);
	}

	[Fact]
	public void ColoursAlternateEverySecond ()
	{
		changeColor light = Make.Object ("luz").AddComponent<changeColor> ();
		light.gameObject.AddComponent<Renderer> ();
		light.colors = new[] { new Material { name = "rojo" }, new Material { name = "azul" } };
		// The material swaps every second: at 1.05 s the second one shows, and at 2.05 s the first
		// again.
		Engine.Run (1.05f);
		Assert.Equal ("azul", light.renderer.material.name);
		Engine.Run (1f);
		Assert.Equal ("rojo", light.renderer.material.name);
	}
}
