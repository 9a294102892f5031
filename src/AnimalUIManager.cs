/*
 * Handles the pause menu and briefing buttons: each one plays the tap sound when the saved Sound
 * value is 1, sets Time.timeScale, slides a panel with its TweenPosition, and toggles the
 * manager's joystick.
 */
using UnityEngine;

public class AnimalUIManager : MonoBehaviour
{

	public AnimalGameManager AGM;
	public GameObject PausePanel;
	public GameObject briefingPopup;
	public AudioSource btnTap;
	// Use this for initialization
	void Start ()
	{
		PelderixAdSdk.MelrovikAds.destroyBanners();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	#region *Pause*

	public void PauseBtnPressed()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
			btnTap.Play();
		// Pausing freezes scaled time, so every button that leaves the paused state sets the scale
		// back to 1; otherwise the freeze would carry over into the reloaded scene.
		Time.timeScale = 0;
		PausePanel.GetComponent<TweenPosition>().PlayForward();
AlternateAdCall.CallInterstitialAd("Pause");

		AGM.JoyStick.SetActive(false);
	}
	public void ResumeBtnPressed()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
			btnTap.Play();
		Time.timeScale = 1;
		PausePanel.GetComponent<TweenPosition>().PlayReverse();
		AGM.JoyStick.SetActive(true);
	}
	public void RestartBtnPressed()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
			btnTap.Play();
		Time.timeScale = 1;
		AGM.LoadingImage.SetActive(true);
		Application.LoadLevel(Application.loadedLevel);
	}
	public void MainMenuBtnPressed()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
			btnTap.Play();
		Time.timeScale = 1;
		Application.LoadLevel(0);
	}
	#endregion

	public void OkBtnPressed()
	{
		// PlayForward here dismisses the briefing popup, and the joystick becomes usable at that
		// point.
		briefingPopup.GetComponent<TweenPosition>().PlayForward();
		AGM.JoyStick.SetActive(true);
	}
}
