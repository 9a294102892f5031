/*
 * Tests the main menu (scene 0) and level selection (scene 1) by driving buttons through Run
 * lines. Ads and opened links are counted as lines of captured console output. The tests cover the
 * sound setting, the feedback popup shown on a return visit, the delayed scene change after Play,
 * the language list, and the music object kept across loads. Button scaling is checked too. Saved
 * prefs act as preconditions, and defaults passed to GetInt show whether a value was actually
 * written.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void M1_OpeningTheMenu()
	{
		PlayerPrefs.SetInt("Sound", 1);
		Run("load 0");
		Assert.True(Get<AudioSource>("BGsound").isPlaying);
		Assert.Equal("SoundOn", Get<RawImage>("SoundBtn").texture.name);
		Assert.True(Obj("Buttons").activeSelf);
		// Count counts captured console lines containing the text, so one match means one ad
		// request.
		Assert.Equal(1, Count("CallInterstitialAd MainMenu"));
		Run("wait 1");
		Assert.Equal(1, Count("showInterstitial Default"));
		// A second menu visit makes FeedbackCount 2 and hides the buttons. BGsound fades with a
		// TweenVolume that is gone 1.6 s later, once the popup has fully scaled in.
		Run("load 1", "load 0");
		Assert.Equal(2, PlayerPrefs.GetInt("FeedbackCount"));
		Assert.False(Obj("Buttons").activeSelf);
		Assert.NotNull(Get<TweenVolume>("BGsound"));
		Run("wait 1.6");
		Assert.Null(Get<TweenVolume>("BGsound"));
		Assert.Equal(1, Get<TweenScale>("FeedbackPopup").factor);
	}

	[Fact]
	public void M2_SoundButton()
	{
		// With no Sound pref set, the menu starts with sound off.
		Run("load 0");
		Assert.Equal("SoundOff", Get<RawImage>("SoundBtn").texture.name);
		Run("MainMenu SoundBtnPressed");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("SoundOn", Get<RawImage>("SoundBtn").texture.name);
		Assert.True(Get<AudioSource>("BGsound").isPlaying);
		Run("MainMenu SoundBtnPressed");
		// The default of 1 makes this pass only if 0 was actually saved, not merely absent.
		Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
		Assert.Equal("SoundOff", Get<RawImage>("SoundBtn").texture.name);
		Assert.False(Get<AudioSource>("BGsound").isPlaying);
	}

	[Fact]
	public void M3_Play()
	{
		Run("load 0", "MainMenu PlayBtnPressed");
		Assert.True(Obj("Loading").activeSelf);
		Assert.Equal(1, Count("CallInterstitialAd LevelSelection"));
		// The scene is still 0 at 1.9 s and 1 at 2.1 s, so the switch falls between.
		Run("wait 1.9");
		Assert.Equal(0, Application.loadedLevel);
		Run("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void M4_FeedbackPopup()
	{
		// FeedbackCount starts at 1 so that this visit shows the feedback popup.
		PlayerPrefs.SetInt("FeedbackCount", 1);
		Run("load 0", "wait 1", "MainMenu RateBtnPressed", "wait 1");
		Assert.True(Obj("Buttons").activeSelf);
		Assert.Equal(0, Get<TweenScale>("FeedbackPopup").factor);
		Assert.Equal(1, Count("OpenURL https://play.google.com/store/apps/details"));
		Run("load 0", "MainMenu NotNowPressed");
		Assert.True(Obj("Buttons").activeSelf);
		// The default of -1 proves NotNowPressed wrote 0 rather than leaving the key unset.
		Assert.Equal(0, PlayerPrefs.GetInt("FeedbackCount", -1));
	}

	[Fact]
	public void M5_MoreGames()
	{
		Run("load 0", "MainMenu MoreGameBtnPressed");
		Assert.Equal(1, Count("OpenURL https://play.google.com/store/apps/developer"));
	}

	[Fact]
	public void M6_Language()
	{
		Localization.knownLanguages = new[] { "English", "Deutsch" };
		Localization.language = "English";
		Run("load 0", "Language Pick Deutsch");
		Assert.Equal(new[] { "English", "Deutsch" }, Get<UIPopupList>("Language").items);
		Assert.Equal("Deutsch", Localization.language);
		// With no known languages the list falls back to English alone.
		Localization.knownLanguages = null;
		Run("load 0");
		Assert.Equal(new[] { "English" }, Get<UIPopupList>("Language").items);
	}

	[Fact]
	public void M7_MusicObjectSurvivesLoads()
	{
		Run("load 0");
		GameObject music = Obj("BGsound");
		Run("load 1", "load 0");
		// Single also fails if a second BGsound was created, so one object carried across loads
		// passes.
		Assert.Same(music, Engine.Objects.Single(g => g.name == "BGsound"));
	}

	[Fact]
	public void M8_ButtonPressLook()
	{
		// ScaleDown shrinks the button to 0.85 and ScaleUp restores 1.
		Run("load 0", "Buttons ScaleDown PlayBtn");
		Assert.Equal(0.85f, Obj("PlayBtn").transform.localScale.x, 3);
		Run("Buttons ScaleUp PlayBtn");
		Assert.Equal(1, Obj("PlayBtn").transform.localScale.x);
		Quaternion start = Obj("MenuTruck").transform.rotation;
		// The menu truck turns within 0.6 s, and the indicator appears between 0.6 s and 1.1 s.
		Run("wait 0.6");
		Assert.NotEqual(start.y, Obj("MenuTruck").transform.rotation.y);
		Assert.False(Obj("Indicator").activeSelf);
		Run("wait 0.5");
		Assert.True(Obj("Indicator").activeSelf);
	}
}

public class LevelSelectionTests : SceneTest
{
	[Fact]
	public void L1_OpeningLevelSelection()
	{
		PlayerPrefs.SetInt("UnlockedLevel", 2);
		// Sound is saved between the two loads, and the music then plays at volume 0.1 in level
		// selection.
		Run("load 0", "prefs Sound 1", "load 1");
		Assert.True(Get<AudioSource>("BGsound").isPlaying);
		Assert.Equal(0.1f, Get<AudioSource>("BGsound").volume);
		// With levels unlocked up to 2, level 2 is clickable with its first child hidden. Level 3
		// is locked with that child shown.
		Assert.True(Get<Button>("Level2").interactable);
		Assert.False(Obj("Level2").transform.GetChild(0).gameObject.activeSelf);
		Assert.False(Get<Button>("Level3").interactable);
		Assert.True(Obj("Level3").transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(1, Count("getBanner LevelSelection"));
	}

	[Fact]
	public void L2_PickingALevel()
	{
		Run("load 1", "LevelSelection BackBtnPressed");
		Assert.Equal(0, Application.loadedLevel);
		// Picking level 3 saves it as CurrentLevel and loads scene 2.
		Run("load 1", "LevelSelection LevelSelectBtnPressed 3");
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(2, Application.loadedLevel);
	}
}
