/*
 * Handles the gameplay screen's buttons and panels: pause, resume, restart, level navigation,
 * lift, lights, horn, engine start, and the success and fail panels. The lift, pause, resume,
 * restart, next and home handlers play a tap sound only when the Sound preference is 1. Handlers
 * that leave a paused state set Time.timeScale back to 1. Other scripts call DisableGamePlayUI and
 * EnableGamePlayUI to hide and restore the controls. Pause and resume are paired through
 * wasConActive.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

	public GameObject Lifter;
	/// <summary>
	/// Tracks whether the lift last finished raised, and LiftUpBtnPressed flips it.
	/// </summary>
	bool isLifterUp;
	GameManager GM;

    public GameObject liftupbtn;
    public Texture[] liftText;

    AudioSource btnTap;
    public GameObject engineBtn;
    public AudioSource hornSound;

    public GameObject GameplayUI,PausePanel,LevelSuccessPanel,LevelFailPanel;
    public Texture lightOn, lightOff;
    bool isLightOn;

    public Text gameoverText;

    public GameObject topBar, bottomBar;

    bool wasConActive;
    
	// Use this for initialization
	void Start () {
        PelderixAdSdk.MelrovikAds.logScreen("GamePlay");
        PelderixAdSdk.MelrovikAds.destroyBanners();
        btnTap = GameObject.Find("BtnTap").GetComponent<AudioSource>();
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        // Lifter is the bus itself, and the lift is driven by an Animation in its children.
        Lifter = GameObject.Find("GameManager").GetComponent<GameManager>().Bus;

        // From level 10 on, the success panel hides its first child and moves its second child to
        // a fixed local position.
        if (GM.CurrentLevelNum >= 10)
        {
            LevelSuccessPanel.transform.GetChild(0).gameObject.SetActive(false);
            LevelSuccessPanel.transform.GetChild(1).transform.localPosition = new Vector3(0, -38, 0);
        }
        // pauseBriefings is indexed by CurrentLevelNum minus 1, so levels count from 1 and level 1
        // shows entry 0.
        PausePanel.transform.FindChild("PauseText").GetComponent<Text>().text = GM.pauseBriefings[GM.CurrentLevelNum-1];

    }

	void Update () {
	
	}

    public void LiftUpBtnPressed()
    {
       
        // GetInt returns 0 for a missing key, so the tap sound stays off until Sound is stored as
        // 1.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        Animation lifterAnim = Lifter.GetComponentInChildren<Animation>();
		// Presses during playback are ignored. Lowering runs the same clip at speed -0.1 from its
		// end time, so it plays back to the start.
		if (!lifterAnim.isPlaying && !isLifterUp) {
			lifterAnim ["Liftup"].speed = .1f;
			lifterAnim.Play ("Liftup");
			isLifterUp = true;
			liftupbtn.GetComponent<RawImage> ().texture = liftText [0];
		} 
		else if(!lifterAnim.isPlaying && isLifterUp) {
			isLifterUp = false;
			lifterAnim ["Liftup"].speed = -.1f;
			lifterAnim ["Liftup"].time = lifterAnim ["Liftup"].length;
			lifterAnim.Play ("Liftup");
			liftupbtn.GetComponent<RawImage> ().texture = liftText [1];
		}
    }

	public void PauseBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        // Time scale 0 also stalls WaitForSeconds-based sequences in other scripts until resume.
        Time.timeScale = 0;
        PausePanel.GetComponent<TweenPosition>().PlayForward();
        DisableGamePlayUI();
        // Resume shows the controller only if this pause hid it.
        wasConActive = GM.controller.activeSelf;
        if (GM.controller.activeSelf)
        {
            GM.controller.SetActive(false);
        }

        AlternateAdCall.CallInterstitialAd("Pause");
    }

    public void ResumeBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        Time.timeScale = 1;
        PausePanel.GetComponent<TweenPosition>().PlayReverse();
        EnableGamePlayUI();
        if (wasConActive)
        {
            GM.controller.SetActive(true);
        }
    }
    public void RestartBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        Time.timeScale = 1;
        // Reloads the current scene by index, while Next loads scene 1 and Home loads scene 0.
        Application.LoadLevel(Application.loadedLevel);
    }
    public void NextBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        Time.timeScale = 1;
        Application.LoadLevel(1);
    }

    public void HomeBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }

    public void EnableGamePlayUI()
    {
        GameplayUI.SetActive(true);
        // The map follows the gameplay UI only when CurrentPart is 1, which is also the default
        // when the key is absent.
        if (PlayerPrefs.GetInt("CurrentPart", 1)==1)
            GM.Map.SetActive(true);
    }

    public void DisableGamePlayUI()
    {
        GameplayUI.SetActive(false);
        if (PlayerPrefs.GetInt("CurrentPart", 1) == 1)
            GM.Map.SetActive(false);
    }

    public void ShowLevelSuccess()
    {
        GameplayUI.SetActive(false);
        // Both result screens apply the brake and hide the controls before playing their panel
        // tween.
        GameObject.Find("UIController").GetComponent<UIController>().isBrake(true);
        LevelSuccessPanel.GetComponent<TweenPosition>().PlayForward();
		StartCoroutine ("ShowADSuccess");
    }

    public void ShowLevelFail()
    {
        GameplayUI.SetActive(false);
        GameObject.Find("UIController").GetComponent<UIController>().isBrake(true);
        gameoverText.text = GM.gameoverTextGM;
        LevelFailPanel.GetComponent<TweenPosition>().PlayForward();
		StartCoroutine ("ShowADFail");
    }

	IEnumerator ShowADSuccess()
	{
		yield return new WaitForSeconds (0f);
		// The message goes to an object named UnityAds, and if none exists Find returns null and
		// the call throws.
		GameObject.Find ("UnityAds").SendMessage ("ShowUnityVideo");
	}

	IEnumerator ShowADFail()
	{
		yield return new WaitForSeconds (0f);
		GameObject.Find ("UnityAds").SendMessage ("ShowUnityVideo");
	}


    public void StartBtnPressed()
    {
        GM.StartGamePressed();
        engineBtn.SetActive(true);
    }


    public void EngineStart(GameObject sender)
    {
        print("ENGINNEEEEE");
        GM.EngineStarted();
        // Stops the button's scale tween and sets it back to unit scale.
        sender.GetComponent<TweenScale>().enabled = false;
        sender.transform.localScale = new Vector3(1, 1, 1);
        StartCoroutine("DisableEngineBtn");
    }

    IEnumerator DisableEngineBtn()
    {
        // Two seconds after the engine starts, the button hides and the top and bottom bars play
        // their position tweens forward.
        yield return new WaitForSeconds(2);
        engineBtn.SetActive(false);
        topBar.GetComponent<TweenPosition>().PlayForward();
        bottomBar.GetComponent<TweenPosition>().PlayForward();

    }

    public void LightsToggle(GameObject sender)
    {
        GM.lightActions();
        // The texture is picked before isLightOn flips, so with isLightOn starting false the first
        // press shows lightOff and the second shows lightOn.
        if (isLightOn)
 	          sender.GetComponent<RawImage>().texture = lightOn;
        else
            sender.GetComponent<RawImage>().texture = lightOff;
        isLightOn = !isLightOn;
    }

    public void hornSoundPlay()
	{
		// Skips the call while the horn is already playing, so repeated presses do not restart the
		// clip.
		if(!hornSound.isPlaying)
        hornSound.Play();
    }

    public void hornSoundStop()
    {
        hornSound.Stop();
    }
}
