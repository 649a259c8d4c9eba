/*
 * Covers the menu and settings scripts that read or write PlayerPrefs, QualitySettings and the
 * screen. Each test adds the script to a reset scene, steps or runs the engine, and clicks drawn
 * buttons by index. It then checks the loaded level, the saved keys, the background texture name
 * or the screen-fitted rects.
 */
using UnityEngine;
using Xunit;

public class SettingsTests
{
	public SettingsTests ()
	{
		Scene.New ();
	}

	[Theory]
	[InlineData (0, "history_menu")]
	[InlineData (1, "select_car")]
	[InlineData (2, "main_menu")]
	public void PlayMenuButtonsLoad (int button, string level)
	{
		Scene.Add<play_menu> ();
		Engine.Step ();
		Scene.Click (Scene.Drawn ("Button") [button]);
		Assert.Equal (level, Application.loadedLevelName);
	}

	[Theory]
	[InlineData (0, 0, "story")]
	[InlineData (1, 1, "story")]
	[InlineData (2, -1, "history_menu")]
	public void CharacterSelectSavesTheChoice (int button, int personaje, string level)
	{
		Scene.Add<select_character> ();
		Engine.Step ();
		Scene.Click (Scene.Drawn ("Button") [button]);
		Assert.Equal (level, Application.loadedLevelName);
		// The back button (personaje -1) saves nothing, so HasKey is false and GetInt falls back
		// to 0. Max(personaje, 0) maps -1 to that 0.
		Assert.Equal (personaje >= 0, PlayerPrefs.HasKey ("Personaje"));
		Assert.Equal (System.Math.Max (personaje, 0), PlayerPrefs.GetInt ("Personaje"));
	}

	/// <summary>
	/// Builds a config with a GUITexture background and the four page textures. Background reads
	/// the current texture name, which tells the test which page is showing.
	/// </summary>
	static config Config ()
	{
		GameObject back = new GameObject ("back");
		back.AddComponent<GUITexture> ();
		config c = Scene.Add<config> ();
		c.back = back;
		c.back1 = (Texture2D)Resources.Load ("back1");
		c.back2 = (Texture2D)Resources.Load ("back2");
		c.back3 = (Texture2D)Resources.Load ("back3");
		c.back4 = (Texture2D)Resources.Load ("back4");
		return c;
	}

	static string Background (config c)
	{
		return c.back.guiTexture.texture.name;
	}

	[Fact]
	public void ConfigSoundPageSavesTheVolume ()
	{
		// Saved before the config starts, so it is expected to be read into the static backvol.
		PlayerPrefs.SetFloat ("Volumen", 40f);
		config c = Config ();
		Engine.Run (2f);
		Assert.Equal (40f, config.backvol);
		Assert.Equal ("back1", Background (c));

		Scene.Click (Scene.Drawn ("Button") [0]);
		Engine.Run (1.5f);
		Assert.Equal ("back2", Background (c));
		GuiCall slider = Scene.Drawn ("HorizontalSlider") [0];
		Assert.Equal ("40", slider.text);
		// A click a quarter of the way along the slider is expected to save 25, which fits a 0–100
		// range. For example, a 400-wide slider clicked 100 px in gives 25.
		Engine.Click (slider.rect.x + slider.rect.width / 4, slider.rect.y + 1);
		Engine.Step ();
		Assert.Equal (25f, PlayerPrefs.GetFloat ("Volumen"), 3);

		Scene.Click (Scene.Drawn ("Button") [0]);
		Engine.Run (2f);
		Assert.Equal ("back1", Background (c));
		Scene.Click (Scene.Drawn ("Button") [1]);
		Assert.Equal ("back3", Background (c));
	}

	[Fact]
	public void ConfigQualityPageSetsTheLevelAndBackLoadsMainMenu ()
	{
		config c = Config ();
		QualityLevel[] levels = { QualityLevel.Fastest, QualityLevel.Fast, QualityLevel.Simple, QualityLevel.Good, QualityLevel.Beautiful, QualityLevel.Fantastic };
		for (int i = 0; i < levels.Length; i++) {
			Engine.Run (2f);
			Scene.Click (Scene.Drawn ("Button") [2]);
			Engine.Run (1.5f);
			Assert.Equal ("back4", Background (c));
			// A different level is set first, for example Fast before clicking Fastest. The assert
			// then proves the click changed the level rather than finding it already set.
			QualitySettings.currentLevel = levels [(i + 1) % levels.Length];
			Scene.Click (Scene.Drawn ("Button") [i]);
			Engine.Step ();
			Assert.Equal (levels [i], QualitySettings.currentLevel);
			Assert.Equal ("back1", Background (c));
		}
		Engine.Run (2f);
		// Button 3 on the main config page loads main_menu.
		Scene.Click (Scene.Drawn ("Button") [3]);
		Assert.Equal ("main_menu", Application.loadedLevelName);
	}

	[Fact]
	public void QualityButtonsSetEachLevel ()
	{
		Scene.Add<quality> ();
		Engine.Step ();
		QualityLevel[] levels = { QualityLevel.Fastest, QualityLevel.Fast, QualityLevel.Simple, QualityLevel.Good, QualityLevel.Beautiful, QualityLevel.Fantastic };
		for (int i = 0; i < levels.Length; i++) {
			QualitySettings.currentLevel = levels [(i + 1) % levels.Length];
			Scene.Click (Scene.Drawn ("Button") [i]);
			Assert.Equal (levels [i], QualitySettings.currentLevel);
		}
	}

	[Fact]
	public void MusicVolumeComesFromTheSavedSetting ()
	{
		volume v = Scene.Add<volume> ();
		v.music = v.gameObject.AddComponent<AudioSource> ();
		Engine.Step ();
		// With no saved Volumen the music plays at 1. A saved 50 becomes 0.5, so saved volumes are
		// divided by 100.
		Assert.Equal (1f, v.music.volume);

		Scene.New ();
		PlayerPrefs.SetFloat ("Volumen", 50f);
		v = Scene.Add<volume> ();
		v.music = v.gameObject.AddComponent<AudioSource> ();
		Engine.Step ();
		Assert.Equal (0.5f, v.music.volume);
	}

	[Fact]
	public void ScreenFittingFollowsTheScreen ()
	{
		GUITexture background = Scene.Add<GUITexture> ("background");
		Scene.Add<resolution> ();
		GUITexture panel = Scene.Add<control> ().gameObject.AddComponent<GUITexture> ();
		AspectRadio aspect = Scene.Add<AspectRadio> ();
		aspect.dn = (Texture2D)Resources.Load ("dn");
		aspect.other = (Texture2D)Resources.Load ("other");
		Engine.Step ();
		// On the default 1280×720 screen the background fills the screen. The panel inset comes
		// from four divisions: 1280/5.9 ≈ 216.9, 720/6 = 120, 1280/1.4 ≈ 914.3 and 720/1.7 ≈
		// 423.5.
		Assert.Equal (new Rect (0, 0, 1280, 720), background.pixelInset);
		Assert.Equal (new Rect (1280 / 5.9f, 720 / 6, 1280 / 1.4f, 720 / 1.7f), panel.pixelInset);
		Assert.Equal ("other", background.texture.name);

		// After the screen changes to 1024×768 and SW/SH are saved, the next step recomputes both
		// rects from the new screen and switches the background to dn.
		Engine.SetScreen (1024, 768);
		PlayerPrefs.SetInt ("SW", 1920);
		PlayerPrefs.SetInt ("SH", 1080);
		Engine.Step ();
		Assert.Equal (new Rect (0, 0, 1024, 768), background.pixelInset);
		Assert.Equal (1024 / 1.4f, panel.pixelInset.width, 3);
		Assert.Equal ("dn", background.texture.name);

		Scene.Add<ScreenResolution> ();
		Engine.Step ();
		// ScreenResolution is expected to apply the last entry of Screen.resolutions, in full
		// screen.
		Resolution last = Screen.resolutions [Screen.resolutions.Length - 1];
		Assert.Equal (last.width, Screen.width);
		Assert.Equal (last.height, Screen.height);
		Assert.True (Screen.fullScreen);
	}
}
