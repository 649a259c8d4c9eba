/*
 * Tests the main and story menus by adding one menu component to a freshly reset scene, advancing
 * the engine, and then reading back or clicking the buttons it drew. Clicks end in a loaded level
 * name or a recorded engine event. The constructor gives every test an empty scene.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	public MenuTests ()
	{
		Scene.New ();
	}

	[Fact]
	public void MainMenuSlidesInAndLoads ()
	{
		Scene.Add<main_menu> ();
		Engine.Step ();
		// The buttons slide in from start to end. On a 1280-wide screen, start is 1280 + 345.9 ≈
		// 1625.9, and end is 1280 - 426 = 854, because Screen.width / 3 is integer division.
		float start = Screen.width + Screen.width / 3.7f, end = Screen.width - Screen.width / 3;
		Assert.Equal (3, Scene.Drawn ("Button").Length);
		Engine.Run (0.2f);
		GuiCall[] buttons = Scene.Drawn ("Button");
		// After 0.2 s only the first button has left its start position, so the buttons are
		// expected to slide in one after another, not together.
		Assert.InRange (buttons [0].rect.x, end, start - 1);
		Assert.Equal (start, buttons [1].rect.x, 1);
		Assert.Equal (start, buttons [2].rect.x, 1);
		Engine.Run (2f);
		foreach (GuiCall b in Scene.Drawn ("Button"))
			Assert.Equal (end, b.rect.x, 1);

		Scene.Click (Scene.Drawn ("Button") [2]);
		Assert.Contains ("quit", Engine.Events);
		Scene.Click (Scene.Drawn ("Button") [0]);
		Assert.Equal ("history_menu", Application.loadedLevelName);
	}

	[Fact]
	public void StoryMenuContinuesOnlyFromASave ()
	{
		Scene.Add<history_menu> ();
		Engine.Run (2f);
		Scene.Click (Scene.Drawn ("Button") [1]);
		// Without a saved From key, the continue button does nothing.
		Assert.Empty (Engine.Events);

		PlayerPrefs.SetString ("From", "Nivel1");
		Scene.Click (Scene.Drawn ("Button") [1]);
		Assert.Equal ("cont", PlayerPrefs.GetString ("Win"));
		Assert.Equal ("cargando2", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (0, "cargando1")]
	[InlineData (2, "main_menu")]
	public void StoryMenuButtonsLoad (int button, string level)
	{
		Scene.Add<history_menu> ();
		Engine.Run (2f);
		Scene.Click (Scene.Drawn ("Button") [button]);
		Assert.Equal (level, Application.loadedLevelName);
	}
}
