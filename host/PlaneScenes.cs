// Scenes 5 (plane) and 6 (dialogue) of the build list.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Builds scene 5: the jet with its cameras and planes, the PlaneGameManager, the popups and
	/// panels, and the sounds.
	/// </summary>
	static void PlaneScene()
	{
		Make("UnityAds", typeof(UnityAdsCaller));
		GameObject jet = At(Make("Jet"), 0, 50, 0);
		PlaneGameManager manager = Make("GameManager", typeof(PlaneGameManager)).GetComponent<PlaneGameManager>();
		manager.Jet = jet;
		manager.JetCam = Make("JetCam", jet, typeof(Camera), typeof(AudioListener));
		// The destroy camera is hidden and set to world position (0, 60, −20), 10 above and 20
		// behind the jet.
		manager.JetDestroyCam = Hidden(At(Make("JetDestroyCam", jet, typeof(Camera)), 0, 60, -20));
		manager.StandingCam = At(Make("StandingCam", typeof(Camera), typeof(AudioListener)), 0, 2, -30);
		// The standing camera draws in the top-right box of 0.4 by 0.4 from (0.59, 0.55). Depth 1
		// puts it over depth-0 cameras, and its listener is switched off, leaving JetCam's
		// listener on.
		manager.StandingCam.GetComponent<Camera>().rect = new Rect(0.59f, 0.55f, 0.4f, 0.4f);
		manager.StandingCam.GetComponent<Camera>().depth = 1;
		manager.StandingCam.GetComponent<AudioListener>().enabled = false;
		// The explosion object hangs under a hidden Prefabs root.
		manager.explisionParticle = Make("Explosion", Hidden(Make("Prefabs")));
		manager.Planes = new[] { Hidden(Make("Plane0", jet)), Hidden(Make("Plane1", jet)) };
		manager.landingPlane = Hidden(Make("LandingPlane", typeof(PlaneLanded)));
		manager.radarCam = Hidden(Make("RadarCam", typeof(Camera)));
		GameObject ui = Make("UI");
		manager.InGameUI = Make("InGameUI", ui);
		manager.indicatorArrow = Make("Arrow", manager.InGameUI);
		manager.tiltPopup = Make("TiltPopup", ui);
		manager.pausepopup = Make("PausePopup", ui);
		manager.crashpopup = Make("CrashPopup", ui);
		// Both popups' scale tweens start from zero and stay disabled until played.
		Tween<TweenScale>(manager.pausepopup).from = Vector3.zero;
		Tween<TweenScale>(manager.crashpopup).from = Vector3.zero;
		// Slide builds the panel, and Hidden then switches it off.
		manager.briefingPopup = Hidden(Slide("BriefingPopup", ui));
		manager.topBar = Slide("TopBar", ui);
		manager.bottomBar = Slide("BottomBar", ui);
		manager.levelSuccessPanel = Slide("LevelSuccessPanel", ui);
		manager.loadingImage = Hidden(Make("Loading", ui, typeof(RawImage)));
		manager.buttonTap = Sound("BtnTap");
		manager.jetsound = Sound("JetSound");
		manager.explodesound = Sound("ExplodeSound");
	}

	/// <summary>
	/// Builds scene 6: the dialogue script with hidden buyer and seller popups, each holding a text
	/// label, and a hidden next button.
	/// </summary>
	static void DialogueScene()
	{
		DialogueScenescript dialogue = Make("DialogueScene", typeof(DialogueScenescript)).GetComponent<DialogueScenescript>();
		dialogue.buyerpopup = Hidden(Make("BuyerPopup"));
		dialogue.buyerText = Label("BuyerText", dialogue.buyerpopup);
		dialogue.sellerpoup = Hidden(Make("SellerPopup"));
		dialogue.sellerText = Label("SellerText", dialogue.sellerpoup);
		dialogue.nextBtn = Hidden(Make("NextBtn", typeof(Button)));
	}
}
