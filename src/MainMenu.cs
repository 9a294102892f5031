/*
 * Sets up the main menu's background music, sound toggle, rating prompt and ads, then routes the
 * buttons to the next scene or to store pages. Start reads the saved "Sound" flag to play, fade in
 * or stop the shared "BGsound" object and to pick the sound button icon. Start also counts visits
 * in PlayerPrefs to decide when to show the feedback popup. It starts a repeating poll that shows
 * the first cached interstitial. PlayBtnPressed shows the loading image and loads scene 1 after a
 * two-second coroutine.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {

	public Animator manAnim;
	public GameObject SoundBtn;
	
	public Texture[] SoundText;
	private AudioSource btnTap;

	public GameObject Indicators;
	private int lstManNum;
	private GameObject MAN;
	public GameObject ManStartPos;
	public GameObject feedbackPopup;
	/// <summary>
	/// True while the feedback popup is open, so RateBtnPressed closes the popup only when it was
	/// actually shown.
	/// </summary>
	private bool feedbackShow=false;
	public GameObject Buttons;
	public GameObject BGSound;
	public GameObject LoadingImg;
	// Use this for initialization
	void Start () {
		btnTap = GameObject.Find ("BtnTap").GetComponent<AudioSource>();
		if(PlayerPrefs.GetInt("Sound",1)==1){
		
		}
		if(LoadingTimer.iterator!=0){
			BGSound.SetActive(true);
		}
		PelderixAdSdk.MelrovikAds.logScreen ("Main Menu");
		if (GameObject.Find ("BGsound"))
		{
			GameObject.Find ("BGsound").transform.position = GameObject.Find ("Main Camera").transform.position;
		}
		// An unset "Sound" flag counts as off here. SoundText[1] is the on icon and SoundText[0]
		// the off icon, matching SoundBtnPressed.
		if (PlayerPrefs.GetInt ("Sound") == 1)
		{
			if (GameObject.Find ("BGsound"))
			{
			if(!GameObject.Find("BGsound").GetComponent<AudioSource>().isPlaying)
			{
					GameObject.Find ("BGsound").GetComponent<AudioSource> ().Play ();
			}
			else
			{
				// If the music is already playing, it is faded from 0.2 to full volume over 1.5 s.
				// RemoveTweenVol waits the same 1.5 s before removing the tween, so the fade
				// always finishes and a later visit adds a new tween instead of reusing an old
				// one.
				GameObject.Find("BGsound").AddComponent<TweenVolume>();
				GameObject.Find("BGsound").GetComponent<TweenVolume>().from=0.2f;
				GameObject.Find("BGsound").GetComponent<TweenVolume>().to=1.0f;
				GameObject.Find("BGsound").GetComponent<TweenVolume>().duration=1.5f;
				GameObject.Find("BGsound").GetComponent<TweenVolume>().PlayForward();
				
				StartCoroutine("RemoveTweenVol");
			}
				SoundBtn.GetComponent<UnityEngine.UI.RawImage>().texture = SoundText[1];
			}
		}
		else
		{
			SoundBtn.GetComponent<UnityEngine.UI.RawImage>().texture = SoundText[0];
			if (GameObject.Find ("BGsound"))
			{
			GameObject.Find ("BGsound").GetComponent<AudioSource> ().Stop ();
			}
		}
		// The count rises by one on each visit to the menu. The popup appears once it reaches 2,
		// so it first shows on the second visit. Only NotNowPressed sets the count back to 0,
		// after which two more visits are needed.
		PlayerPrefs.SetInt("FeedbackCount",PlayerPrefs.GetInt("FeedbackCount",0)+1);
		if(PlayerPrefs.GetInt("FeedbackCount",0)>=2){
			Buttons.SetActive(false);
			feedbackPopup.GetComponent<TweenScale>().PlayForward();
			feedbackShow=true;
		}
		
		AlternateAdCall.CallInterstitialAd("MainMenu");
		
		// Polls every 0.4 s. When an interstitial is cached, it is shown and the polling cancels
		// itself; otherwise another one is requested, so the loop ends only after an ad has been
		// shown.
		InvokeRepeating("callChartAds",0.1f,0.4f);
		
	}

void callChartAds()
{
	if(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
	{
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
		CancelInvoke("callChartAds");
	}
	else
	{
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
	}
}
	IEnumerator ChangeStartAnim ()
	{
		yield return new WaitForSeconds (3);
	}
	private void MakeMan1 ()
	{
		// Random.Range with integers excludes the upper bound, so rnd is 1, 2 or 3. A repeat of
		// the last number is rerolled once, so a repeat is less likely but still possible.
		int rnd = Random.Range (1, 4);
		if (lstManNum == rnd)
		{
			rnd = Random.Range (1, 4);
		}
		lstManNum = rnd;
		GameObject man = Instantiate (Resources.Load ("Man" + rnd)) as GameObject;
		Destroy (man.GetComponent<ManCollision> ());
		MAN = man;
		man.transform.localScale = new Vector3 (2.5f, 2.5f, 2.5f);
		man.transform.position = ManStartPos.transform.position;
		man.transform.rotation = ManStartPos.transform.rotation;
		if (man.GetComponent<Rigidbody>().constraints != RigidbodyConstraints.FreezeRotation)
		{
			man.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeRotation;
		}
		man.GetComponent<Animator> ().SetFloat ("Speed", 1);
		// The man is destroyed after 7 s and the next one is spawned after the same 7 s, so one
		// walker is on screen at a time.
		Destroy (man, 7);
		 Invoke ("MakeMan1", 7f);
	}
	IEnumerator ToggleIndicators()
	{
		
		yield return new WaitForSeconds (0.5f);
	
		Indicators.SetActive (!Indicators.activeSelf);	
		StartCoroutine ("ToggleIndicators");
	}
	
	IEnumerator RemoveTweenVol()
	{
		yield return new WaitForSeconds(1.5f);
		Destroy(GameObject.Find("BGsound").GetComponent<TweenVolume>());
	}

	// Update is called once per frame
	void Update () {
	}
	public void PlayBtnPressed ()
	{
		if(PlayerPrefs.GetInt("Sound")==1){
		
			btnTap.Play();
			}
		if (GameObject.Find ("BGsound"))
		{
			GameObject.Find ("BGsound").transform.parent=null;
		}
		
		LoadingImg.SetActive(true);
		
		AlternateAdCall.CallInterstitialAd("LevelSelection");
		
		// The two-second wait keeps the loading image and the interstitial request on screen
		// before scene 1 loads.
		StartCoroutine(wait());
	}
IEnumerator wait()
{
		yield return new WaitForSeconds(2);
		Application.LoadLevel (1);
	
}
	public void RateBtnPressed ()
	{
		if(PlayerPrefs.GetInt("Sound")==1){
		btnTap.Play();
		}
		if(feedbackShow){
			feedbackShow=false;
			
			Buttons.SetActive(true);
			feedbackPopup.GetComponent<TweenScale>().PlayReverse();
		}
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.truck.transporter");	
	}
	public void NotNowPressed ()
	{
		feedbackShow=false;
		Buttons.SetActive(true);
		feedbackPopup.GetComponent<TweenScale>().PlayReverse();
		// Resetting the count means the popup shows again after two more visits.
		PlayerPrefs.SetInt("FeedbackCount",0);
	}

	public void MoreGameBtnPressed ()
	{
		if(PlayerPrefs.GetInt("Sound")==1){
		btnTap.Play();
		}
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void SoundBtnPressed ()
	{
		// The tap plays only if sound was on before the toggle, so turning sound on is silent.
		if(PlayerPrefs.GetInt("Sound")==1){
		btnTap.Play();
		}
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			PlayerPrefs.SetInt ("Sound", 0);
			SoundBtn.GetComponent<UnityEngine.UI.RawImage>().texture = SoundText[0];
			if (GameObject.Find ("BGsound"))
			{
			GameObject.Find ("BGsound").GetComponent<AudioSource> ().Stop ();
			}
		}
		else
		{
			PlayerPrefs.SetInt ("Sound", 1);
			SoundBtn.GetComponent<UnityEngine.UI.RawImage>().texture = SoundText[1];
			if (GameObject.Find ("BGsound"))
			{
			GameObject.Find ("BGsound").GetComponent<AudioSource> ().Play ();
			}
		}
	}
	void callAds()
	
	{
		AlternateAdCall.CallInterstitialAd("MainMenu");	

	}
}
