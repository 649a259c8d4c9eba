/*
 * Drives the number-riddle stations (Escenas) through typed answers on a shared stage. The
 * constructor builds the player, the hint caption, the camera helpers and the chooseObject that
 * every station shares to track what is taken and which stations are blocked. Station builds one
 * riddle around that shared object. Answer walks the player into a station, types into its field
 * and submits with Return. Accept clicks the single result button and moves the player back out,
 * so the next station can trigger on its own.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RiddleTests
{
	GameObject player;
	chooseObject taked;

	public RiddleTests ()
	{
		Scene.New ();
		player = Make.Stage ();
		// The player starts far from every station, so no trigger fires until a test moves it.
		player.transform.position = new Vector3 (0, 0, -50);
		messageS hint = GameObject.Find ("ins1").AddComponent<messageS> ();
		hint.text = "pista";
		hint.waitS = 1000f;
		GameObject.Find ("CamPos").AddComponent<CameraCollision> ();
		Make.Object ("Walk").AddComponent<AudioSource> ();
		Make.Object ("control3").AddComponent<control3> ();
		taked = Make.Object ("Taked").AddComponent<chooseObject> ();
	}

	/// <summary>
	/// Builds one station at x with its expected answer and the shared chooseObject. Its sphere
	/// starts at y 5, so lowering and raising can be measured. Its model child is the object a
	/// correct answer is expected to remove, as model20 is below.
	/// </summary>
	Escenas Station (string solucion, float x)
	{
		Escenas s = Make.Object ("station" + x, true, new Vector3 (x, 0, 0)).AddComponent<Escenas> ();
		Make.Trigger (s.gameObject);
		s.solucion = solucion;
		s.CO = taked;
		s.cam = Camera.main.transform;
		s.num = new Material ();
		s.sphere = Make.Object ("sphere" + x, true, new Vector3 (x, 5, 0)).transform;
		s.GranoMaiz = Make.Object ("grano", true, new Vector3 (0, -100, 0)).transform;
		s.sulaB = Make.Object ("sulaB", false);
		s.sulaM = Make.Object ("sulaM", false);
		// Twelve numbered objects. Typing 3 is expected to move Numeros[2], so the index is the
		// typed number minus one.
		s.Numeros = Enumerable.Range (1, 12).Select (n => Make.Object ("numero" + n)).ToArray ();
		GameObject model = Make.Object ("model" + x);
		model.AddComponent<Renderer> ();
		model.transform.parent = s.transform;
		return s;
	}

	/// <summary>
	/// Waits 5 s so the text field is drawn, types and presses Return. The extra Step handles the
	/// key before the 4.5 s run lets the station's result play out.
	/// </summary>
	void Answer (Escenas station, string typed)
	{
		player.transform.position = station.transform.position;
		Engine.Run (5f);
		Scene.Type (Scene.Drawn ("TextField") [0], typed);
		Engine.Key (KeyCode.Return);
		Engine.Step ();
		Engine.Run (4.5f);
	}

	/// <summary>
	/// Single fails the test if anything other than exactly one button is drawn. Moving the player
	/// back to z -50 leaves the station trigger before the next step.
	/// </summary>
	void Accept ()
	{
		Scene.Click (Scene.Drawn ("Button").Single ());
		player.transform.position = new Vector3 (0, 0, -50);
		Engine.Step ();
	}

	[Fact]
	public void RightNumberGivesTheGrainAndUnlocksBlockedStations ()
	{
		Escenas wrong = Station ("5", 10), right = Station ("3", 20);
		// "0" and "13" are outside the 1–12 range and " " is blank. Each must be rejected without
		// errors and without blocking the station.
		foreach (string typed in new[] { "0", "13", " " })
			Answer (wrong, typed);
		Assert.Empty (Engine.Errors);
		Assert.Empty (taked.blocked);
		// A wrong number in range blocks the station. Its collider turns off, its sphere sinks
		// below 0, and player control is taken away until Accept.
		Answer (wrong, "2");
		Assert.Equal (wrong.gameObject, taked.blocked.Single ());
		Assert.False (wrong.collider.enabled);
		Assert.True (wrong.sphere.position.y < 0f);
		Assert.False (player.GetComponent<BotControlScript> ().enabled);
		Accept ();
		Assert.True (player.GetComponent<BotControlScript> ().enabled);
		Assert.NotNull (Scene.Label ("pista"));

		// This time the test types "a3" and clicks the button instead of pressing Return. The
		// station's text is expected to keep only the digit 3.
		player.transform.position = right.transform.position;
		Engine.Run (5f);
		Scene.Type (Scene.Drawn ("TextField") [0], "a3");
		Assert.Equal ("3", right.text);
		Scene.Click (Scene.Drawn ("Button").Single ());
		// Numeros[2] is the object for 3, and it is expected exactly 3 units above the station.
		Assert.Equal (right.transform.position + new Vector3 (0, 3, 0), right.Numeros [2].transform.position);
		Engine.Run (4.5f);
		Assert.Equal (1, control3.C3.countE);
		Assert.NotNull (GameObject.Find ("grano(Clone)"));
		Assert.False (GameObject.Find ("model20"));
		// One solved station clears the blocked list and re-enables the blocked station. Over the
		// next 3 s its sphere rises back to between 4.9 and 5.
		Assert.Empty (taked.blocked);
		Assert.True (wrong.collider.enabled);
		Engine.Run (3f);
		Assert.InRange (wrong.sphere.position.y, 4.9f, 5f);
		Accept ();
		Assert.False (right.sulaB.activeSelf);
		Answer (Station ("4", 30), "4");
		Accept ();
		Engine.Run (1f);
		Assert.Equal (2, control3.C3.countE);
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void ThreeBlockedBringSulaAndTwelveSolvedBringSulaBien ()
	{
		Escenas[] stations = { Station ("1", 10), Station ("1", 20), Station ("1", 30) };
		foreach (Escenas s in stations) {
			Answer (s, "2");
			Accept ();
		}
		Assert.True (stations [2].sulaM.activeSelf);

		// countE 11 makes the next correct answer the twelfth one solved.
		control3.C3.countE = 11;
		Escenas last = Station ("7", 40);
		// A wrong answer here does not add a fourth block. The field stays open, so the same
		// station can be answered again at once.
		Answer (last, "6");
		Assert.Equal (3, taked.blocked.Count);
		Assert.NotNull (Scene.Drawn ("TextField").SingleOrDefault ());
		Scene.Type (Scene.Drawn ("TextField") [0], "7");
		Engine.Key (KeyCode.Return);
		Engine.Step ();
		Engine.Run (4.5f);
		Accept ();
		Assert.True (last.sulaB.activeSelf);
		Engine.Run (10f);
		// Ten seconds after the twelfth solve, every blocked station's sphere is back at y 5.
		Assert.All (stations, s => Assert.Equal (5f, s.sphere.position.y, 3));
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void GrainIsCarriedToTheAltarThenTheTriviaAsksFive ()
	{
		// Walking onto the Objecto takes it. It is hidden and shown as the maiz texture, then
		// answering Si at the altar re-parents it to newObjPos and shows it again.
		Objecto grain = Make.Object ("grain", true, new Vector3 (10, 0, 0)).AddComponent<Objecto> ();
		grain.gameObject.AddComponent<Renderer> ();
		Make.Trigger (grain.gameObject);
		enigma3 altar = (enigma3)Make.Script ("enigma3");
		altar.transform.position = new Vector3 (20, 0, 0);
		altar.CO = taked;
		altar.pos.position = new Vector3 (20, 10, 10);
		altar.newObjPos.position = new Vector3 (20, 1, 0);
		altar.gameObject.tag = "Esfera";
		trivia quiz = (trivia)Make.Script ("trivia");
		quiz.transform.position = new Vector3 (20, 10, 10);
		quiz.sphereTag = "Esfera";
		quiz.UpCamera.SetActive (true);
		quiz.options = Enumerable.Range (1, 5).Select (n => new opciones { pregunta = "P" + n, correcta = "a", opc = new[] { "a", "b", "c" } }).ToArray ();
		Engine.Step ();
		player.transform.position = grain.transform.position;
		Engine.Step ();
		Assert.Same (grain.gameObject, taked.taked);
		Assert.False (grain.renderer.enabled);
		Assert.Equal ("maiz", Scene.Drawn ("DrawTexture").Single ().text);

		player.transform.position = altar.transform.position;
		Engine.Step ();
		Scene.Click (Scene.Button ("Si"));
		Assert.Null (taked.taked);
		Assert.Same (altar.newObjPos, grain.transform.parent);
		Assert.True (altar.flame.activeSelf && grain.renderer.enabled);
		Engine.Run (12f);
		Assert.False (quiz.UpCamera.activeSelf || altar.enabled);
		// n % 3 clicks buttons 1, 2, 0, 1, 2. Whatever is chosen, the trivia must move through all
		// five questions and then disable itself.
		for (int n = 1; n <= 5; n++) {
			Assert.NotNull (Scene.Label ("P" + n));
			Scene.Click (Scene.Drawn ("Button") [n % 3]);
			Engine.Run (0.5f);
		}
		Assert.False (quiz.enabled);
		Assert.Empty (Engine.Errors);
	}
}
