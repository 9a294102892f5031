/*
 * Manages one flight scene from the briefing to a crash or a landing. Start resets time, activates
 * the plane chosen in PlayerPrefs and starts the jet sound. LvlStartAnimDone and BriefingOK bring
 * up the briefing and then the in-game UI. SwitchCamera swaps the full-screen view and the inset
 * view. PlaneDestroyed runs the crash path through the Explode and Gameover coroutines, and
 * PlaneLanded's animation event leads to the success panel. Pause, restart and home manage
 * Time.timeScale, which stays set across scene loads.
 */
using UnityEngine;
using System.Collections;

public class PlaneGameManager : MonoBehaviour
{
	public GameObject Jet;
	public GameObject StandingCam;
	public GameObject JetCam;
	public GameObject JetDestroyCam;
	public GameObject explisionParticle;
	public GameObject[] Planes;
	public GameObject pausepopup;
	public GameObject crashpopup;
	public GameObject pauseButton;
	public GameObject camerabutton;
	public GameObject slider;
	public GameObject controller;
	private bool isPaused = false;
	/// <summary>
	/// These two values only serve as distinct markers compared against SELECTED_CAM.
	/// </summary>
	int STANDINGCAM = 324;
	int JETCAM = 542;
	private int SELECTED_CAM = 0;
	public GameObject Gamesounds;
	public AudioSource buttonTap;
	public AudioSource ambiancesound;
	public AudioSource jetsound;
	public AudioSource explodesound;
	enum GameState { InPlay, Paused, Crashed }
	private GameState gameState;
	public GameObject indicatorArrow;
	public GameObject landingPlane;
	public GameObject InGameUI;
	public GameObject briefingPopup;
	public GameObject topBar;
	public GameObject bottomBar;
	public GameObject radarCam;
	public GameObject tiltPopup;
	public GameObject loadingImage;
	public GameObject levelSuccessPanel;
	// Use this for initialization
	void Start ()
	{
		// Resets the time scale in case a paused scene was left with time stopped.
		Time.timeScale = 1;
		PelderixAdSdk.MelrovikAds.logScreen ("Plane Scene");
		PelderixAdSdk.MelrovikAds.destroyBanners ();
		QualitySettings.pixelLightCount = 0;
		
		if (PlayerPrefs.GetInt ("Sound") == 1)
		{
			jetsound.Play ();
		}
		
		SELECTED_CAM = JETCAM;
		print ("PlaneSelected" + PlayerPrefs.GetInt ("Plane"));
		// The "Plane" key defaults to 0, so with nothing saved the first entry in Planes is shown.
		Planes [PlayerPrefs.GetInt ("Plane")].SetActive (true);
	}
	public void PlaneReached ()
	{
		Jet.SetActive (false);
		JetCam.SetActive (false);
		landingPlane.SetActive (true);
	}
	
	public void PlaneDestroyed ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1)
		{
			explodesound.Play ();
			jetsound.Stop ();
		}
		
		// The crash camera is detached first so it stays active and keeps looking at the spot
		// after the jet is deactivated in Explode.
		JetDestroyCam.transform.parent = null;
		
		JetDestroyCam.transform.LookAt (Jet.transform);
		JetCam.SetActive (false);
		JetDestroyCam.SetActive (true);
		gameState = GameState.Crashed;
		InGameUI.SetActive (false);
		StartCoroutine ("Explode");
	}
	public void SwitchCamera ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1)
		{
			buttonTap.Play ();
		}
		
		
		// Selecting a view gives it the full screen at depth 0 and puts the other camera in a 40%
		// inset near the top right at depth 1, so the inset draws on top. Only the full-screen
		// camera keeps an enabled AudioListener.
		if (SELECTED_CAM == STANDINGCAM)
		{
			
			SELECTED_CAM = JETCAM;
			JetCam.GetComponentInChildren<Camera> ().rect = new Rect (0, 0, 1, 1);
			StandingCam.GetComponent<Camera> ().rect = new Rect (0.59f, 0.55f, 0.4f, 0.4f);
			StandingCam.GetComponent<Camera> ().depth = 1.0f;
			JetCam.GetComponentInChildren<Camera> ().depth = 0.0f;
			JetCam.GetComponentInChildren<AudioListener>().enabled=true;
			StandingCam.GetComponent<AudioListener>().enabled=false;
			
		}
		
		else
		{
			
			SELECTED_CAM = STANDINGCAM;
			JetCam.GetComponentInChildren<Camera> ().rect = new Rect (0.59f, 0.55f, 0.4f, 0.4f);
			StandingCam.GetComponent<Camera> ().rect = new Rect (0, 0, 1, 1);
			StandingCam.GetComponent<Camera> ().depth = 0.0f;
			JetCam.GetComponentInChildren<Camera> ().depth = 1.0f;
			JetCam.GetComponentInChildren<AudioListener>().enabled=false;
			StandingCam.GetComponent<AudioListener>().enabled=true;
		}
	}
	public void PauseButtonPressed ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1)
		{
			// The jet sound stops on every press, including a resume; the resume branch starts it
			// again.
			jetsound.Stop ();
		}
		
		if (PlayerPrefs.GetInt ("Sound") == 1)
		{
			buttonTap.Play ();
		}
		if (!isPaused)
		{
			pausepopup.GetComponent<TweenScale>().Play();
			isPaused = true;
			// A time scale of 0 freezes physics and scaled-time waits until the resume branch sets
			// it back to 1.
			Time.timeScale = 0;
			InGameUI.SetActive (false);
			gameState = GameState.Paused;
			callAds ();
		}
		
		else
		{
			Time.timeScale = 1;
			if (PlayerPrefs.GetInt ("Sound") == 1)
			{
				jetsound.Play ();
			}
			pausepopup.GetComponent<TweenScale>().PlayReverse();
			isPaused = false;
			InGameUI.SetActive (true);
			gameState = GameState.InPlay;
		}
	}
	public void RestartButtonPressed ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1)
		{
			buttonTap.Play ();
		}
		// The time scale is restored before loading because it would otherwise stay at 0 from a
		// pause.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
	public void HomeButtonPressed ()
	{
		
		if (PlayerPrefs.GetInt ("Sound") == 1)
		{
			buttonTap.Play ();
		}
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}
	
	public void DisableArrow ()
	{
		if (indicatorArrow.activeSelf)
		{
			indicatorArrow.SetActive (false);	
		}
	}
	IEnumerator Explode ()
	{
		yield return new WaitForSeconds (0);
		Instantiate (explisionParticle, Jet.transform.position, Quaternion.identity);
		Jet.SetActive (false);
		StartCoroutine ("Gameover");
	}
	
	IEnumerator Gameover ()
	{
		yield return new WaitForSeconds(0);
		crashpopup.GetComponent<TweenScale>().Play();
		
		// The scene must contain an object named "UnityAds" that handles "ShowUnityVideo".
		GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
	}
	
	public void planeLandedanimationdone()
	{
		InGameUI.SetActive (false);
		levelSuccessPanel.GetComponent<TweenPosition>().PlayForward();
		StartCoroutine("ShowAD");
	}
	
	IEnumerator ShowAD()
	{
		yield return new WaitForSeconds(0);
		GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
	}
	public void NextBTN()
	{
		loadingImage.SetActive(true);
		Application.LoadLevel(4);
	}
	public void LvlStartAnimDone () {
		
		briefingPopup.SetActive(true);
	}
	
	public void BriefingOK () {
		
		briefingPopup.GetComponent<TweenPosition>().PlayForward();
		InGameUI.SetActive(true);
		topBar.GetComponent<TweenPosition>().PlayForward();
		bottomBar.GetComponent<TweenPosition>().PlayForward();
		radarCam.SetActive(true);
		
		// The tilt hint stays on screen for two seconds after the briefing is closed.
		StartCoroutine("DisableTiltPopup");
	}
	IEnumerator DisableTiltPopup()
	{
		yield return new WaitForSeconds(2);
		tiltPopup.SetActive(false);
	}
	
		void callAds()
	
	{
		AlternateAdCall.CallInterstitialAd("Pause");	
	}
}
