using System.Linq;
using UnityEngine;
using Xunit;

public class LadderTests
{
	GameManager manager;
	GameObject player;

	public LadderTests ()
	{
		Scene.New ();
		manager = Make.Manager (5);
		player = Make.Stage ();
		player.transform.position = new Vector3 (0, 0, -50);
		Make.Object ("Walk").AddComponent<AudioSource> ();
	}

	static void ClickOn (Transform t)
	{
		Vector3 p = Camera.main.WorldToScreenPoint (t.position);
		Engine.Click (p.x, Screen.height - p.y);
		Engine.Step ();
	}

	[Fact]
	public void LadderWaitsForThreeBookExercisesThenClimbsOnInverseProportions ()
	{
		ladder steps = (ladder)Make.Script ("ladder");
		steps.transform.position = new Vector3 (0, 0, -20);
		steps.newPlayerPos.position = new Vector3 (0, 0, -10);
		steps.enunciadosC = new[] { "i1", "i2", "i3", "i4", "i5", "i6" };
		steps.countA = 2;
		steps.next.SetActive (false);
		Engine.Step ();
		player.transform.position = steps.transform.position;
		Engine.Step ();
		Assert.NotNull (Scene.Label ("text3"));
		Scene.Click (Scene.Drawn ("Button").Single ());
		Assert.True (player.GetComponent<BotControlScript> ().enabled);

		steps.countA = 3;
		player.transform.position = new Vector3 (0, 0, -50);
		Engine.Step ();
		steps.steps = Enumerable.Range (0, 3).Select (i => Make.Object ("step" + i, true, new Vector3 (-4 + 2 * i, 2, 10))).ToArray ();
		steps.stepsF = Enumerable.Range (0, 2).Select (i => Make.Object ("false" + i, true, new Vector3 (-3 + 2 * i, -2, 10))).ToArray ();
		foreach (GameObject s in steps.steps.Concat (steps.stepsF)) {
			s.AddComponent<Collider> ().size = new Vector3 (1, 1, 0.1f);
			showEnun e = s.AddComponent<showEnun> ();
			e.enabled = false;
			e.enumeracion = s.name.StartsWith ("step") ? "i" + (s.transform.position.x + 6) / 2 : "directa";
			e.pos = Make.Object ("pos" + s.name, true, s.transform.position + new Vector3 (0, 0, 1));
		}
		player.transform.position = steps.transform.position;
		Engine.Step ();
		Assert.False (player.GetComponent<BotControlScript> ().enabled);
		Engine.Run (3.1f);
		Assert.Equal (steps.newPlayerPos.position, player.transform.position);
		Assert.Equal (steps.newCamPos.position, GameObject.Find ("CamPos").transform.position);
		Engine.Run (3.1f);
		Scene.Click (Scene.Drawn ("Button").Single ());
		Engine.Step ();
		Assert.NotNull (Scene.Label ("text"));
		Scene.Click (Scene.Drawn ("Button").Single ());
		Assert.All (steps.steps.Concat (steps.stepsF), s => Assert.True (s.GetComponent<showEnun> ().enabled));

		ClickOn (steps.stepsF [0].transform);
		Assert.NotNull (Scene.Label ("directa\n\n Este Enunciado tiene proporcionalidad inversa?"));
		Scene.Click (Scene.Drawn ("Button") [0]);
		Engine.Step ();
		Assert.NotNull (Scene.Label ("Incorrecto"));
		Assert.Equal (4, manager.energy);
		Engine.Run (2f);
		Scene.Click (Scene.Drawn ("Button") [1]);
		Engine.Step ();
		Assert.Empty (Scene.Drawn ("Button"));
		for (int i = 0; i < 3; i++) {
			ClickOn (steps.steps [i].transform);
			Scene.Click (Scene.Drawn ("Button") [0]);
			Assert.False (steps.steps [i].GetComponent<showEnun> ().enabled);
			Engine.Run (0.5f);
			Assert.Equal (steps.steps [i].GetComponent<showEnun> ().pos.transform.position, steps.steps [i].transform.position);
		}
		Assert.False (steps.gameObject.activeSelf);
		Assert.True (steps.next.activeSelf);
	}

	[Fact]
	public void StatementsAreDrawnAtRandomAndTheirRepresentationsPicked ()
	{
		controlLadder control = Make.Object ("control").AddComponent<controlLadder> ();
		control.SE = Enumerable.Range (0, 3).Select (i => Make.Object ("se" + i).AddComponent<showEnun> ()).ToArray ();
		control.SE2 = Enumerable.Range (0, 2).Select (i => Make.Object ("se2" + i).AddComponent<showEnun> ()).ToArray ();
		control.enunciados1 = new[] { "a0", "a1", "a2" };
		control.enunciados2 = new[] { "b0", "b1", "b2" };
		control.enunciados3 = new[] { "c0", "c1", "c2", "c3", "c4" };
		control.selectEnum = new int[3];
		representaciones rep = (representaciones)Make.Script ("representaciones");
		rep.enunciados = new[] { "e0", "e1", "e2" };
		rep.text = new[] { "algebraica", "tabular", "grafica" };
		rep.algebraica = rep.tabular = rep.grafica = Enumerable.Range (0, 3).Select (i => new ans { opt = new GUIStyle[3] }).ToArray ();
		rep.correctA = 1;
		rep.correctT = 2;
		rep.correctG = 0;
		rep.steps = Enumerable.Range (0, 3).Select (i => Make.Object ("rs" + i).transform).ToArray ();
		rep.stepsPos = Enumerable.Range (0, 3).Select (i => Make.Object ("rp" + i, true, new Vector3 (0, i + 1, 0)).transform).ToArray ();
		rep.end = null;
		Engine.Step ();
		Assert.NotEqual (control.SE [0].enumeracion, control.SE [1].enumeracion);
		Assert.StartsWith ("a", control.SE [1].enumeracion);
		Assert.StartsWith ("b", control.SE [2].enumeracion);
		Assert.Contains (control.SE2 [0].enumeracion, new[] { "c0", "c1", "c2" });
		Assert.Contains (control.SE2 [1].enumeracion, new[] { "c3", "c4" });
		Assert.All (control.SE.Concat (control.SE2), s => Assert.False (s.enabled));

		Assert.NotNull (Scene.Label ("e" + control.selectEnum [0]));
		foreach (int[] pick in new[] { new[] { 0, 1 }, new[] { 1, 2 }, new[] { 2, 0 } }) {
			Assert.NotNull (Scene.Label (rep.text [System.Array.IndexOf (new[] { 1, 2, 0 }, pick [1])]));
			Scene.Click (Scene.Drawn ("Button") [pick [0]]);
			Engine.Run (2.1f);
			Scene.Click (Scene.Drawn ("Button") [pick [1]]);
			Engine.Run (1.5f);
		}
		Assert.Equal (2, manager.energy);
		Assert.False (rep.gameObject.activeSelf);
		Assert.True (rep.next.activeSelf);
		Assert.Equal (new Vector3 (0, 3, 0), rep.steps [2].position);

		representaciones2 rep2 = (representaciones2)Make.Script ("representaciones2");
		rep2.enunciados = rep.enunciados;
		rep2.text = rep.text;
		rep2.algebraica = rep2.tabular = Enumerable.Range (0, 3).Select (i => new ans2 { opt = new GUIStyle[3] }).ToArray ();
		rep2.correctT = 1;
		rep2.steps = rep.steps;
		rep2.stepsPos = rep.stepsPos;
		Engine.Step ();
		Scene.Click (Scene.Drawn ("Button") [0]);
		Engine.Run (1.5f);
		Scene.Click (Scene.Drawn ("Button") [0]);
		Engine.Run (2.1f);
		Scene.Click (Scene.Drawn ("Button") [1]);
		Engine.Run (1.5f);
		Assert.Equal (1, manager.energy);
		Assert.True (rep2.end.activeSelf);
		Assert.False (rep2.gameObject.activeSelf);
	}

	static int Gcd (int a, int b)
	{
		return b == 0 ? a : Gcd (b, a % b);
	}

	/// <summary>The points of a moving option that no other option covers now.</summary>
	static Vector3[] Uncovered (touchOpt option, GameObject[] options)
	{
		Rect r = option.guiTexture.pixelInset;
		return Enumerable.Range (1, 9).SelectMany (i => Enumerable.Range (1, 9).Select (j => new Vector3 (r.x + r.width * i / 10, r.y + r.height * j / 10, 0)))
			.Where (p => options.All (o => o == option.gameObject || !o.guiTexture.pixelInset.Contains (p))).ToArray ();
	}

	[Theory]
	[InlineData (new[] { 2, 3 }, new[] { 2, 5 })]
	[InlineData (new[] { 1 }, new[] { 2 })]
	public void FiveGcdThenFiveLcmProblemsCountABookExercise (int[] conjuntoA, int[] conjuntoB)
	{
		ladder.L = Make.Object ("ladder", false).AddComponent<ladder> ();
		activateMCD station = (activateMCD)Make.Script ("activateMCD");
		station.gameObject.AddComponent<NJGMapItem> ();
		station.cam1.SetActive (true);
		station.mapa.SetActive (true);
		lookOn game = station.MCD.AddComponent<lookOn> ();
		game.arrow = Make.Object ("arrow").transform;
		game.hitPoint = Make.Object ("hit", true, new Vector3 (1, 0, 0)).transform;
		game.conjuntoA = conjuntoA;
		game.conjuntoB = conjuntoB;
		game.cam1 = station.cam1;
		game.mapa = station.mapa;
		game.mcd = station.MCD;
		game.final = Make.Object ("final", false);
		game.options = Enumerable.Range (0, 10).Select (i => Make.Object ("opt" + i, false)).ToArray ();
		foreach (GameObject o in game.options) {
			o.AddComponent<GUITexture> ();
			touchOpt t = o.AddComponent<touchOpt> ();
			t.dW = 10;
			t.dH = 10;
			t.LO = game;
			o.SetActive (true);
		}
		Engine.Step ();
		player.transform.position = station.transform.position;
		Engine.Step ();
		Assert.False (player.GetComponent<BotControlScript> ().enabled || station.cam1.activeSelf || station.mapa.activeSelf);
		Assert.False (station.GetComponent<NJGMapItem> ().enabled);
		Engine.Step ();
		Scene.Click (Scene.Drawn ("Button").Single ());
		Engine.Step ();
		for (int n = 0; n < 10; n++) {
			string task = Scene.Drawn ("Label").Select (l => l.text).Single (t => t.StartsWith ("Calcule"));
			int[] f = task.Split (':').Last ().Split (new[] { " y " }, System.StringSplitOptions.None).Select (int.Parse).ToArray ();
			int expected = n < 5 ? Gcd (f [0], f [1]) : f [0] * f [1] / Gcd (f [0], f [1]);
			Assert.Equal (n < 5, task.Contains ("Maximo Comun Divisor"));
			Assert.Equal (expected, game.solution);
			touchOpt right = game.options.Select (o => o.GetComponent<touchOpt> ()).First (o => o.option == expected);
			Vector3[] free;
			while ((free = Uncovered (right, game.options)).Length == 0)
				Engine.Step ();
			Engine.Click (free [0].x, Screen.height - free [0].y);
			Engine.Run (0.5f);
		}
		Assert.Equal (10, game.counC);
		Assert.All (game.options, o => Assert.False (o.activeSelf));
		Engine.Run (3.1f);
		Assert.Equal (1, ladder.L.countA);
		Assert.True (player.GetComponent<BotControlScript> ().enabled && station.cam1.activeSelf && game.final.activeSelf && station.mapa.activeSelf);
		Assert.False (station.MCD.activeSelf);
	}

	[Theory]
	[InlineData ("4")]
	[InlineData ("2")]
	public void LevelEndSavesTheLevelAndFadesToTheLoadingScene (string level)
	{
		endLevel end = (endLevel)Make.Script ("endLevel");
		end.level = level;
		Engine.Step ();
		player.transform.position = end.transform.position;
		Engine.Step ();
		Assert.Equal ("log", Scene.Drawn ("DrawTexture").Last ().text);
		Engine.Run (5f);
		Assert.Equal ("Yes", PlayerPrefs.GetString (level));
		Animator anim = player.GetComponent<Animator> ();
		Assert.Equal (level != "4", anim.parameters.ContainsKey ("Cheer"));
		Assert.Equal (level == "4", player.GetComponent<BotControlScript> ().enabled);
		Engine.Run (3.1f);
		Assert.Equal ("Continue", PlayerPrefs.GetString ("From"));
		Assert.Equal ("Yes", PlayerPrefs.GetString ("SL"));
		Assert.Equal ("yes", PlayerPrefs.GetString ("Win"));
		Assert.Equal ("cargando2", Application.loadedLevelName);
	}

	[Fact]
	public void ReLevelReloadsTheLevelAfterThreeSeconds ()
	{
		Engine.Reset ("menu");
		Engine.Reset ("nivel3");
		Make.Object ("boom").AddComponent<reLevel> ();
		Engine.Run (2.9f);
		Assert.Empty (Engine.Events);
		Engine.Run (0.2f);
		Assert.Equal (new[] { "load nivel3" }, Engine.Events);
	}

	[Fact]
	public void PauseStopsTimeAndAudioUntilResumed ()
	{
		pause_menu pause = Make.Object ("pause").AddComponent<pause_menu> ();
		Engine.Step ();
		Engine.Key ("escape");
		Engine.Step ();
		Assert.Equal (0f, Time.timeScale);
		Assert.True (AudioListener.pause);
		float t = Time.time;
		Engine.Run (1f);
		Assert.Equal (t, Time.time);
		Engine.Key ("escape");
		Engine.Step ();
		Assert.Equal (1f, Time.timeScale);
		Assert.False (AudioListener.pause);
		Engine.Key ("escape");
		Engine.Step ();
		Scene.Click (Scene.Drawn ("Button") [0]);
		Assert.Equal (1f, Time.timeScale);
		Engine.Step ();
		Assert.Empty (Scene.Drawn ("Button"));
		Engine.Key ("escape");
		Engine.Step ();
		Scene.Click (Scene.Drawn ("Button") [1]);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.Equal ("main_menu", Application.loadedLevelName);
	}
}
