/*
 * Drives the caption and notice scripts through simulated frames and reads back what was drawn,
 * mostly a label's alpha for a given text. Each test builds objects with Make, advances time with
 * Engine.Step or Engine.Run, and queries Scene for labels and buttons. Timings in the asserts are
 * running totals of the Run calls before them, so changing one Run shifts every later check. xUnit
 * makes a new instance per test, so the constructor calls Scene.New before each one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CaptionTests
{
	public CaptionTests ()
	{
		Scene.New ();
	}

	/// <summary>
	/// Returns -1 when no label with exactly this text was drawn, which keeps a caption that is
	/// gone apart from one at alpha 0: a faded-out caption reads -1, while one just starting reads
	/// near 0.
	/// </summary>
	static float Alpha (string text)
	{
		GuiCall label = Scene.Label (text);
		return label == null ? -1f : label.alpha;
	}

	[Fact]
	public void CaptionsFadeInStayAndFadeOut ()
	{
		messageT once = Make.Object ("t").AddComponent<messageT> ();
		once.text = "T";
		messageS again = Make.Object ("s").AddComponent<messageS> ();
		again.text = "S";
		messageC steps = Make.Object ("c").AddComponent<messageC> ();
		steps.text = new[] { "C1", "C2" };
		message7 seven = Make.Object ("m7").AddComponent<message7> ();
		mSpeed speed = Make.Object ("speed").AddComponent<mSpeed> ();
		// ins1 starts disabled with actMessage beside it; the asserts expect it to stay off while
		// there is no player and to be on in the step after Make.Player.
		messageS tutorial = Make.Object ("ins1").AddComponent<messageS> ();
		tutorial.enabled = false;
		tutorial.gameObject.AddComponent<actMessage> ();
		Engine.Step ();
		Assert.False (tutorial.enabled);
		Make.Player ();
		Engine.Step ();
		Assert.True (tutorial.enabled);
		// On the first frame with the player, S has only begun fading in while T is not drawn at
		// all, so T starts later than S.
		Assert.InRange (Alpha ("S"), 0f, 0.1f);
		Assert.Equal (-1f, Alpha ("T"));
		Engine.Run (2f);
		// The speed readout is the label that starts with Este asteroide; its eighth
		// space-separated word must parse as a number from 80 to 199, or int.Parse throws and the
		// test fails.
		string shown = Scene.Drawn ("Label").Select (l => l.text).Single (t => t.StartsWith ("Este asteroide"));
		Assert.InRange (int.Parse (shown.Split (' ') [7]), 80, 199);
		Engine.Run (2f);
		// At about 4 s, S is fully shown, T and C1 are partway in, and the speed label is gone.
		Assert.Equal (1f, Alpha ("S"));
		Assert.InRange (Alpha ("T"), 0.2f, 0.5f);
		Assert.InRange (Alpha ("C1"), 0.2f, 0.5f);
		Assert.DoesNotContain (Engine.Gui, l => l.text.StartsWith ("Este asteroide"));
		Engine.Run (6f);
		// By about 10 s S has faded out; again.act() restarts S and seven.again("7") shows 7, so
		// both fade in on the next frame while T is still mid-fade.
		Assert.Equal (-1f, Alpha ("S"));
		again.act ();
		seven.again ("7");
		Engine.Step ();
		Assert.InRange (Alpha ("S"), 0f, 0.1f);
		Assert.InRange (Alpha ("7"), 0f, 0.1f);
		Assert.InRange (Alpha ("T"), 0.01f, 0.99f);
		Engine.Run (3f);
		// About 3 s later the messageT component reads as destroyed, while the messageS and
		// message7 objects survive to the end so they can be shown again.
		Assert.False (once);
		Engine.Run (9f);
		Assert.Equal (-1f, Alpha ("7"));
		// C2, the second caption of steps, is on screen by about 22 s, and steps itself is gone 4
		// s later.
		Assert.InRange (Alpha ("C2"), 0f, 1f);
		Engine.Run (4f);
		Assert.False (steps);
		Assert.True (again && seven);
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void RunReminderShowsEveryFiveMinutes ()
	{
		insRun reminder = Make.Object ("ins2").AddComponent<insRun> ();
		reminder.text = "Corre";
		// The reminder must stay hidden through 299 s, show by 302 s, hide again by 312 s and
		// return by 612 s, which pins a five-minute period with a short display.
		Engine.Run (299f, 0.5f);
		Assert.Equal (-1f, Alpha ("Corre"));
		Engine.Run (3f, 0.5f);
		Assert.InRange (Alpha ("Corre"), 0.3f, 1f);
		Engine.Run (10f, 0.5f);
		Assert.Equal (-1f, Alpha ("Corre"));
		Engine.Run (300f, 0.5f);
		Assert.NotEqual (-1f, Alpha ("Corre"));
	}

	[Fact]
	public void OnlyOneMessageShowsAtATime ()
	{
		GameObject player = Make.Player (new Vector3 (0, 0, -50));
		// Two message triggers 20 units apart, with the player starting 50 units away, so nothing
		// shows until the player is moved onto one of them.
		message first = Make.Object ("m1", true, new Vector3 (0, 0, 0)).AddComponent<message> ();
		message second = Make.Object ("m2", true, new Vector3 (0, 0, 20)).AddComponent<message> ();
		first.text = "primero";
		second.text = "segundo";
		Make.Trigger (first.gameObject);
		Make.Trigger (second.gameObject);
		Engine.Step ();
		player.transform.position = first.transform.position;
		Engine.Step ();
		Assert.True (first.isShow);
		player.transform.position = second.transform.position;
		// While first is showing, entering second must neither set its isShow nor draw its label.
		Engine.Run (1f);
		Assert.False (second.isShow);
		Assert.Null (Scene.Label ("segundo"));
		Engine.Run (11f);
		Assert.False (first);
		// After first is gone, the player leaves second and comes back; second shows only on that
		// new entry.
		player.transform.position = Vector3.zero;
		Engine.Step ();
		player.transform.position = second.transform.position;
		Engine.Step ();
		Assert.True (second.isShow);
		Assert.NotNull (Scene.Label ("segundo"));
	}

	/// <summary>
	/// Each row gives the notice script, whether it disables the player's BotControlScript while
	/// open, and a space-separated list of objects (name) or components (name.Component) that must
	/// be off while it shows and on again after it is accepted.
	/// </summary>
	[Theory]
	[InlineData ("insIce", true, "")]
	[InlineData ("insPalanca", true, "d4.messageC rockP")]
	[InlineData ("insMapa", true, "")]
	[InlineData ("insMeteor", false, "d3.messageC ship.shipControl")]
	[InlineData ("desLibro", true, "")]
	[InlineData ("endM", false, "")]
	[InlineData ("start4", false, "Aguila.FlightSim mensajes")]
	public void NoticeShowsUntilAccepted (string script, bool freezes, string handsOn)
	{
		BotControlScript control = Make.Stage ().GetComponent<BotControlScript> ();
		Engine.Step ();
		MonoBehaviour notice = Make.Script (script);
		Engine.Run (6f);
		// start4 draws its text under the label message; the other scripts use text.
		Assert.NotNull (Scene.Label (script == "start4" ? "message" : "text"));
		Assert.Equal (!freezes, control.enabled);
		Assert.All (handsOn.Split (' ').Where (h => h != ""), h => Assert.False (On (h)));
		// desLibro has a second button, text2, that calls Application.OpenURL, which the stub
		// records as an event.
		if (script == "desLibro") {
			Scene.Click (Scene.Button ("text2"));
			Assert.Contains ("open http://www.readings.example/book", Engine.Events);
		}
		// The accept button has empty text; clicking it must give control back, destroy the notice
		// and switch the listed items back on.
		Scene.Click (Scene.Button (""));
		Assert.True (control.enabled);
		Assert.False (notice);
		Assert.All (handsOn.Split (' ').Where (h => h != ""), h => Assert.True (On (h)));
		Assert.Empty (Engine.Errors);
	}

	/// <summary>
	/// Finds the first object whose name is the part before the dot; a bare name reports
	/// activeSelf, while name.Component reports that component's enabled. A missing object or
	/// component throws, which fails the test.
	/// </summary>
	static bool On (string what)
	{
		string[] part = what.Split ('.');
		GameObject go = Engine.objects.Find (o => o.name == part [0]);
		return part.Length == 1 ? go.activeSelf : ((Behaviour)go.GetComponent (part [1])).enabled;
	}
}
