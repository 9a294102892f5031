/*
 * Exercises the horse scene, loaded with "load 3", through script lines passed to Run. Each test
 * starts on a freshly reset engine and steps game time forward with "wait" lines, so every
 * assertion checks the state at a known moment. Between steps the tests read and set PlayerPrefs
 * and switch objects on by hand. A1 checks the opening state built from the saved level, lifter
 * and part. A2 follows the intro timeline. A3 covers driving the horse onto the vehicle, A4 the
 * pause menu and A5 the skip and speed controls.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HorseTests : SceneTest
{
	/// <summary>
	/// Reads the object named Subtitles, so an empty string means no line is on screen.
	/// </summary>
	static string Subtitles
	{
		get { return Get<Text>("Subtitles").text; }
	}

	[Fact]
	public void A1_Opening()
	{
		// Sound is switched on here, so the later check that BGsound is silent in this scene does
		// not just reflect sound being off.
		PlayerPrefs.SetInt("Sound", 1);
		Run("load 0");
		// Level 2, lifter 3 and part 2 are saved before loading, and the checks below expect
		// Level2 active, the Horse3 material and CurrentPart reset to 1.
		PlayerPrefs.SetInt("CurrentLevel", 2);
		PlayerPrefs.SetInt("CurrentLifter", 3);
		PlayerPrefs.SetInt("CurrentPart", 2);
		Run("load 3");
		Assert.True(Obj("Level2").activeSelf);
		Assert.Equal(new Vector3(-5, 0, 0), Obj("Horse").transform.position);
		Assert.Equal("Horse3", Get<SkinnedMeshRenderer>("Arab_HorseB1").material.name);
		Assert.True(Get<CharacterController>("Horse").enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentPart"));
		Assert.False(Obj("SkipBtn").activeSelf);
		Assert.True(Obj("PauseBtn").activeSelf);
		Assert.True(Obj("AnimalCam").activeSelf);
		Assert.False(Get<AudioSource>("BGsound").isPlaying);
		// The fade is about half done after 1 s, compared to one decimal place, and the image is
		// disabled by 2.1 s.
		Run("wait 1");
		Assert.Equal(0.5f, Get<Image>("BlackImage").alpha, 1);
		Run("wait 1.1");
		Assert.False(Get<Image>("BlackImage").enabled);
	}

	[Fact]
	public void A2_Intro()
	{
		Run("load 3", "wait 1.1");
		// Timeline from load: the farmer sits at 1.1 s and stands to talk at 3.5 s. Dialogue audio
		// and the first line play at 4.5 s, and the subtitle is cleared by 8.5 s.
		Assert.Equal(true, Get<Animator>("Farmer").parameters["Sit"]);
		Run("wait 2.4");
		Assert.Equal(false, Get<Animator>("Farmer").parameters["Sit"]);
		Assert.Equal(true, Get<Animator>("Farmer").parameters["TalkStand"]);
		Assert.Equal(new Vector3(18, 0, 0), Obj("Player").transform.position);
		Run("wait 1");
		Assert.True(Get<AudioSource>("PlayerReachedDialogue").isPlaying);
		Assert.StartsWith("Good m", Subtitles);
		Run("wait 4");
		Assert.Equal("", Subtitles);
		Run("wait 5");
		Assert.Equal(new Vector3(20, 0, 15), Obj("Farmer").transform.position);
		// The distance is compared rounded to whole units, so anything that rounds to 5 passes.
		Assert.Equal(5, Vector3.Distance(Obj("Player").transform.position, Obj("Farmer").transform.position), 0);
		Run("wait 2");
		Assert.StartsWith("Here she", Subtitles);
		Obj("SkipBtn").SetActive(true);
		Run("wait 4");
		Assert.Equal("", Subtitles);
		Assert.False(Obj("SkipBtn").activeSelf);
		// With level 3 saved, no subtitle is showing at 8.1 s, and scene 4 is loaded 2 s later.
		PlayerPrefs.SetInt("CurrentLevel", 3);
		Run("load 3", "wait 8.1");
		Assert.Equal("", Subtitles);
		Run("wait 2");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void A3_LoadingTheHorse()
	{
		// The horse is moved forward, back to the origin, then forward again. After about 2.2 s of
		// waiting CanMove reports that movement is allowed.
		Run("load 3", "move Horse 0 0 20", "wait 1", "move Horse 0 0 0", "wait 0.1", "move Horse 0 0 20", "wait 1.1");
		Assert.True(Get<CanMoveAnimal>("CanMove").canMove);
		Run("wait 1");
		Assert.False(Obj("Target").activeSelf);
		Assert.False(Obj("JoyStick").activeSelf);
		Assert.False(Get<CanMoveAnimal>("CanMove").canMove);
		// The loading screen and black image appear 1.5 s after controls are locked, and scene 4
		// follows 1 s later with CurrentPart still 1.
		Run("wait 1.5");
		Assert.True(Obj("Loading").activeSelf);
		Assert.True(Get<Image>("BlackImage").enabled);
		Run("wait 1");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentPart"));
	}

	[Fact]
	public void A4_PauseMenu()
	{
		Run("load 3", "AnimalUIManager PauseBtnPressed");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Get<TweenPosition>("PausePanel").enabled);
		Assert.Equal(1, Count("CallInterstitialAd Pause"));
		Run("AnimalUIManager ResumeBtnPressed");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Obj("JoyStick").activeSelf);
		// The joystick is hidden by hand so the next check proves OkBtnPressed turns it back on.
		Obj("JoyStick").SetActive(false);
		Run("AnimalUIManager OkBtnPressed");
		Assert.True(Get<TweenPosition>("BriefingPopup").enabled);
		Assert.True(Obj("JoyStick").activeSelf);
		// The old manager reference is kept so NotSame can prove restart rebuilt the scene. The
		// time scale is back to 1 even though restart was pressed while paused.
		GameObject manager = Obj("AnimalGameManager");
		Run("AnimalUIManager PauseBtnPressed", "AnimalUIManager RestartBtnPressed");
		Assert.Equal(1, Time.timeScale);
		Assert.NotSame(manager, Obj("AnimalGameManager"));
		Run("AnimalUIManager MainMenuBtnPressed");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void A5_Skip()
	{
		Run("load 3", "wait 4.5");
		Obj("SkipBtn").SetActive(true);
		// ToggleSpeed at 4.5 s hides the subtitles object, clears its text and hides the skip
		// button.
		Run("AnimalGameManager ToggleSpeed");
		Assert.False(Obj("Subtitles").activeSelf);
		Assert.Equal("", Subtitles);
		Assert.False(Obj("SkipBtn").activeSelf);
		Obj("SkipBtn").SetActive(true);
		Run("AnimalGameManager SkipAnimation");
		Assert.False(Obj("SkipBtn").activeSelf);
		PlayerPrefs.SetInt("CurrentLevel", 3);
		// With level 3 saved, ToggleSpeed right after loading reaches scene 4 within 2.1 s.
		Run("load 3", "AnimalGameManager ToggleSpeed", "wait 2.1");
		Assert.Equal(4, Application.loadedLevel);
	}
}
