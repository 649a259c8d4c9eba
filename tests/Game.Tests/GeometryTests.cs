using System.Linq;
using UnityEngine;
using Xunit;

public class GeometryTests
{
	public GeometryTests ()
	{
		Scene.New ();
	}

	static Transform[] Row (string name, int count, float y, Transform parent)
	{
		return Enumerable.Range (0, count).Select (i => {
			GameObject go = Make.Object (name + i, true, new Vector3 (-6 + 1.6f * i, y, 10));
			go.transform.parent = parent;
			return go.transform;
		}).ToArray ();
	}

	static void Pick (params Transform[] tiles)
	{
		foreach (Transform t in tiles) {
			Vector3 p = Camera.main.WorldToScreenPoint (t.position);
			Engine.Click (p.x, Screen.height - p.y);
			Engine.Step ();
			Engine.Step ();
		}
		Scene.Click (Scene.Drawn ("Button") [0]);
		Engine.Step ();
	}

	static void Write (string letters)
	{
		GuiCall[] fields = Scene.Drawn ("TextField");
		for (int i = 0; i < letters.Length; i++)
			Scene.Type (fields [i], letters.Substring (i, 1));
		Engine.Step ();
		Scene.Click (Scene.Drawn ("Button") [0]);
		Engine.Step ();
	}

	static T Labelling<T> (GameObject board, int points, string solution) where T : MonoBehaviour
	{
		T step = board.AddComponent<T> ();
		step.enabled = false;
		typeof(T).GetField ("Puntos").SetValue (step, Row (typeof(T).Name, points, -2, null));
		typeof(T).GetField ("Nombres").SetValue (step, Enumerable.Repeat ("", points).ToArray ());
		typeof(T).GetField ("cam").SetValue (step, Camera.main);
		typeof(T).GetField ("offset").SetValue (step, Enumerable.Repeat (new Vector2 (32, 18), points).ToArray ());
		System.Type s = typeof(T).GetField ("Soluciones").FieldType.GetElementType ();
		object one = System.Activator.CreateInstance (s);
		s.GetField ("Solucion").SetValue (one, solution.Select (c => c.ToString ()).ToArray ());
		System.Array all = System.Array.CreateInstance (s, 1);
		all.SetValue (one, 0);
		typeof(T).GetField ("Soluciones").SetValue (step, all);
		return step;
	}

	[Fact]
	public void StationOpensTheExercisesThatEndCountingTheBookExercise ()
	{
		GameObject player = Make.Stage ();
		player.transform.position = new Vector3 (0, 0, -50);
		GameManager manager = Make.Manager (5);
		ladder.L = Make.Object ("ladder", false).AddComponent<ladder> ();
		Make.Object ("Walk").AddComponent<AudioSource> ();
		activateE2 station = (activateE2)Make.Script ("activateE2");
		station.transform.position = new Vector3 (30, 0, 0);
		station.CamP.SetActive (true);
		station.mapa.SetActive (true);
		GameObject board = station.cuadro;
		board.SetActive (true);
		Transform[] tile = Row ("tile", 7, 2, board.transform);
		foreach (Transform t in tile) {
			t.gameObject.AddComponent<Collider> ();
			GameObject border = Make.Object ("borde", false);
			border.tag = "Borde";
			border.transform.parent = t;
			t.gameObject.AddComponent<selectE1> ().borde = border;
		}
		Ejercicio1 e1 = board.AddComponent<Ejercicio1> ();
		e1.enabled = false;
		e1.a = true;
		e1.S1A = new[] { tile [0].gameObject };
		e1.S1B = new[] { tile [1].gameObject };
		e1.S1C = new[] { new SC { solusion = new[] { tile [0].gameObject, tile [1].gameObject, tile [2].gameObject } } };
		e1.S1D = new[] { tile [3].gameObject };
		e1.S1E = new[] { new SC { solusion = new[] { tile [4].gameObject, tile [5].gameObject } } };
		e1.S1F = new[] { new SC { solusion = new[] { tile [5].gameObject, tile [6].gameObject } } };
		e1.S1G = new[] { new SC { solusion = new[] { tile [4].gameObject, tile [6].gameObject } } };
		e1.optionC = new GameObject[3];
		e1.optionE = new GameObject[2];
		e1.optionF = new GameObject[2];
		e1.optionG = new GameObject[2];
		Ejercicio2 e2 = Labelling<Ejercicio2> (board, 8, "ABCDEFGH");
		Labelling<Ejercicio3> (board, 8, "HGFEDCBA");
		Labelling<Ejercicio4> (board, 7, "ACEGBDF");
		Ejercicio5 e5 = Labelling<Ejercicio5> (board, 3, "XYZ");
		e5.CamP = station.CamP;
		e5.CamC = station.CamC;
		e5.mapa = station.mapa;
		Engine.Step ();
		player.transform.position = station.transform.position;
		Engine.Step ();
		Assert.False (player.GetComponent<BotControlScript> ().enabled);
		Assert.True (station.CamC.activeSelf && !station.CamP.activeSelf && !station.mapa.activeSelf);
		Scene.Click (Scene.Drawn ("Button").Single ());
		Assert.True (e1.enabled);

		Pick (tile [1]);
		Assert.NotNull (Scene.Label ("Incorrecto"));
		Assert.Equal (4, manager.energy);
		Assert.NotNull (Scene.Label ("Energía: 4"));
		Engine.Run (2.1f);
		Assert.NotNull (Scene.Label ("1) Un Punto"));
		Pick (tile [0]);
		Assert.NotNull (Scene.Label ("2) Un Segmento de Linea recta"));
		Pick (tile [1]);
		Pick (tile [0], tile [1], tile [2]);
		Pick (tile [3]);
		Pick (tile [4], tile [5]);
		Pick (tile [5], tile [6]);
		Assert.NotNull (Scene.Label ("7) Dos Segmentos Concurrentes no Perpendiculares"));
		Pick (tile [4], tile [6]);
		Engine.Run (1.1f);
		Assert.True (e2.enabled && !e1.enabled);
		Assert.All (tile, t => Assert.False (t.GetComponent<selectE1> ().active));

		Write ("ABCDEFGX");
		Assert.NotNull (Scene.Label ("Incorrecto"));
		Engine.Run (2.1f);
		Scene.Click (Scene.Drawn ("Button") [1]);
		Assert.All (e2.Nombres, n => Assert.Equal ("", n));
		Write ("abcdefgh");
		Engine.Run (3.1f);
		Write ("HGFEDCBA");
		Engine.Run (3.1f);
		Write ("ACEGBDF");
		Engine.Run (3.1f);
		Assert.True (e5.enabled);
		Write ("XYZ");
		Assert.NotNull (Scene.Label ("Correcto"));
		Engine.Run (3.1f);
		Assert.Equal (1, ladder.L.countA);
		Assert.True (player.GetComponent<BotControlScript> ().enabled);
		Assert.False (e5.enabled);
		Assert.True (station.CamP.activeSelf && !station.CamC.activeSelf && station.mapa.activeSelf);
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void EnergyAndPointsShowOnceEnabled ()
	{
		GameManager manager = Make.Manager (3);
		manager.enabled = false;
		GameObject player = Make.Player (new Vector3 (0, 0, -50));
		player.AddComponent<PlayerScript> ();
		vasijas1.V = Make.Object ("vasijas", false).AddComponent<vasijas1> ();
		Make.Object ("Take").AddComponent<AudioSource> ();
		takeV piece = Make.Piece (new Vector3 (10, 0, 0));
		GameObject javelin = Make.Object ("javelin", true, new Vector3 (20, 0, 0));
		javelin.tag = "javeline";
		javelin.AddComponent<Collider> ();
		Engine.Step ();
		player.transform.position = piece.transform.position;
		Engine.Step ();
		player.transform.position = javelin.transform.position;
		Engine.Step ();
		Assert.Equal (10, manager.points);
		Assert.Equal (2, manager.energy);
		Assert.Equal (1, vasijas1.V.count);
		Assert.True (GameObject.Find ("hint").GetComponent<messageS> ().enabled);
		Assert.Null (Scene.Label ("Puntos: 10"));
		manager.enabled = true;
		Engine.Step ();
		Assert.NotNull (Scene.Label ("Energía: 2"));
		Assert.NotNull (Scene.Label ("Puntos: 10"));
	}
}
