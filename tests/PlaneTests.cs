/*
 * Tests the plane level (scene 5) and the dialogue scene (scene 6) through Run lines and timed
 * waits. The plane tests cover the opening state, camera switching, the pause toggle, restart and
 * home, crash handling, landing and the briefing sequence. Shown and hidden objects, tween states,
 * camera rects and counts of printed ad calls are checked. The dialogue test follows one timed
 * exchange between two popups until the next button leads to scene 2.
 */
using UnityEngine;
using Xunit;

public class PlaneTests : SceneTest
{
	[Fact]
	public void P1_Opening()
	{
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("Plane", 1);
		// Time is frozen before loading to show the scene sets the time scale back to 1.
		Time.timeScale = 0;
		Run("load 5");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Obj("Plane1").activeSelf);
		Assert.False(Obj("Plane0").activeSelf);
		Assert.True(Get<AudioSource>("JetSound").isPlaying);
	}

	[Fact]
	public void P2_SwitchCamera()
	{
		// After one switch the standing camera fills the screen. The jet camera becomes a 0.4 by
		// 0.4 inset drawn on top, and only the standing camera keeps an enabled listener.
		Run("load 5", "GameManager SwitchCamera");
		Assert.Equal(new Rect(0, 0, 1, 1), Get<Camera>("StandingCam").rect);
		Assert.Equal(new Rect(0.59f, 0.55f, 0.4f, 0.4f), Get<Camera>("JetCam").rect);
		Assert.Equal(1, Get<Camera>("JetCam").depth);
		Assert.True(Get<AudioListener>("StandingCam").enabled);
		Assert.False(Get<AudioListener>("JetCam").enabled);
		// A second switch swaps the roles back.
		Run("GameManager SwitchCamera");
		Assert.Equal(new Rect(0, 0, 1, 1), Get<Camera>("JetCam").rect);
		Assert.Equal(1, Get<Camera>("StandingCam").depth);
		Assert.True(Get<AudioListener>("JetCam").enabled);
	}

	[Fact]
	public void P3_Pause()
	{
		PlayerPrefs.SetInt("Sound", 1);
		Run("load 5", "GameManager PauseButtonPressed");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Get<AudioSource>("JetSound").isPlaying);
		Assert.False(Obj("InGameUI").activeSelf);
		Assert.True(Get<TweenScale>("PausePopup").enabled);
		Assert.Equal(1, Count("CallInterstitialAd Pause"));
		// The same button resumes, so PauseButtonPressed toggles both time and the jet sound.
		Run("GameManager PauseButtonPressed");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Obj("InGameUI").activeSelf);
		Assert.True(Get<AudioSource>("JetSound").isPlaying);
		GameObject manager = Obj("GameManager");
		// Restart reloads scene 5 with a new GameManager.
		Run("GameManager RestartButtonPressed");
		Assert.NotSame(manager, Obj("GameManager"));
		Assert.Equal(5, Application.loadedLevel);
		Run("GameManager HomeButtonPressed");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void P4_Crash()
	{
		PlayerPrefs.SetInt("Sound", 1);
		// After 0.1 s the explosion clone sits at (0, 50, 0). The crash camera is detached from
		// its parent and the jet hidden, and one video call is printed.
		Run("load 5", "GameManager PlaneDestroyed", "wait 0.1");
		Assert.True(Get<AudioSource>("ExplodeSound").isPlaying);
		Assert.Null(Obj("JetDestroyCam").transform.parent);
		Assert.True(Obj("JetDestroyCam").activeSelf);
		Assert.Equal(new Vector3(0, 50, 0), Obj("Explosion(Clone)").transform.position);
		Assert.False(Obj("Jet").activeSelf);
		Assert.True(Get<TweenScale>("CrashPopup").enabled);
		Assert.Equal(1, Count("ShowUnityVideo"));
	}

	[Fact]
	public void P5_Landing()
	{
		// Reaching the target swaps the flying jet for the landing plane.
		Run("load 5", "GameManager PlaneReached");
		Assert.False(Obj("Jet").activeSelf);
		Assert.True(Obj("LandingPlane").activeSelf);
		// The end of the landing animation hides the in-game UI and shows the success panel. It
		// prints one video call, and NextBTN then loads scene 4.
		Run("LandingPlane PlaneLandedAnimComplete", "wait 0.1");
		Assert.False(Obj("InGameUI").activeSelf);
		Assert.True(Get<TweenPosition>("LevelSuccessPanel").enabled);
		Assert.Equal(1, Count("ShowUnityVideo"));
		Run("GameManager NextBTN");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void P6_Briefing()
	{
		Run("load 5", "GameManager LvlStartAnimDone");
		Assert.True(Obj("BriefingPopup").activeSelf);
		// 1.9 s after the briefing is dismissed the top bar tween has started, and the radar
		// camera and tilt popup are shown.
		Run("GameManager BriefingOK", "wait 1.9");
		Assert.True(Get<TweenPosition>("TopBar").factor > 0);
		Assert.True(Obj("RadarCam").activeSelf);
		Assert.True(Obj("TiltPopup").activeSelf);
		// DisableArrow hides both the tilt popup and the arrow.
		Run("wait 0.2", "GameManager DisableArrow");
		Assert.False(Obj("TiltPopup").activeSelf);
		Assert.False(Obj("Arrow").activeSelf);
	}
}

public class DialogueTests : SceneTest
{
	[Fact]
	public void G1_Dialogue()
	{
		// The buyer popup is up at 0.5 s and its first text at 1.5 s. The seller popup replaces it
		// by 6.5 s, and the next button appears between 9.6 s and 9.7 s.
		Run("load 6", "wait 0.5");
		Assert.True(Obj("BuyerPopup").activeSelf);
		Run("wait 1");
		Assert.Equal("HI ROBERT, ", Get<UnityEngine.UI.Text>("BuyerText").text);
		Run("wait 5");
		Assert.True(Obj("SellerPopup").activeSelf);
		Assert.False(Obj("BuyerPopup").activeSelf);
		Run("wait 3.1");
		Assert.False(Obj("NextBtn").activeSelf);
		Run("wait 0.1");
		Assert.True(Obj("NextBtn").activeSelf);
		Run("DialogueScene NextBtnPressed");
		Assert.Equal(2, Application.loadedLevel);
	}
}
