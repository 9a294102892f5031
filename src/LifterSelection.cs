/*
 * Runs a three-vehicle carousel and passes the chosen vehicle to the next scene. The arrow buttons
 * slide lifterPanel with a temporary TweenPosition and step currentLifterNum between 1 and 3,
 * hiding whichever arrow has reached an end. canPress blocks new presses until RemoveTween runs
 * from the tween's finish callback. SelectBtnPressed saves the index and loads scene 3, and the
 * class also acts as the listener for an unlock-all purchase.
 */
using UnityEngine;
using System.Collections;
using PELDERIXAndroidInApp;

public class LifterSelection : MonoBehaviour,IinAppPurchaseEvents
{
	public GameObject[] Characters;
	public GameObject lifterPanel;
	public GameObject rightBtn;
	public GameObject leftBtn;
	private AudioSource btnTap;

	public GameObject lockImage;
	public GameObject unlockAll;
	public GameObject loadingimage;
	public GameObject[] indicators;
	public AudioSource SelectionSoundObj;
	public AudioClip[] SelectionSounds;
	/// <summary>
	/// Index of the vehicle in view, from 1 to 3; it stays in range because each arrow hides itself
	/// when it reaches its end.
	/// </summary>
	private int currentLifterNum=1;
	/// <summary>
	/// Cleared when a slide starts and set again only by RemoveTween. Taps during the 0.5 s slide
	/// are ignored, so offsets cannot stack and the index cannot pass an end.
	/// </summary>
	private bool canPress=true;
	// Use this for initialization
	void Start ()
	{
		PelderixAdSdk.MelrovikAds.logScreen ("Bus Selection");
		PelderixAdSdk.MelrovikAds.destroyBanners ();
		btnTap = GameObject.Find ("BtnTap").GetComponent<AudioSource>();
		
	
		// Vehicles 1 and 2 are marked unlocked on every visit; only PurchaseSuccessful writes the
		// third flag.
		PlayerPrefs.SetInt ("Lifter1Unlock", 1);
		PlayerPrefs.SetInt ("Lifter2Unlock", 1);
		
		if (GameObject.Find ("BGsound"))
		{
			if (!(GameObject.Find ("BGsound").GetComponent<AudioSource> ().isPlaying))
			{
				GameObject.Find ("BGsound").GetComponent<AudioSource> ().volume=0.1f;
				// Here an unset "Sound" preference counts as off, so the music stays silent until
				// the player turns sound on.
				if(PlayerPrefs.GetInt("Sound",0)==1){
				GameObject.Find ("BGsound").GetComponent<AudioSource> ().Play ();
				}
			}
			
			GameObject.Find ("BGsound").transform.position = GameObject.Find ("Main Camera").transform.position;
		}
		
	}
	/// <summary>
	/// Toggles every indicator each half second and then restarts itself by name, so it keeps
	/// blinking until stopped by that name or until the object is destroyed.
	/// </summary>
	IEnumerator Blink()
	{
		yield return new WaitForSeconds(0.5f);
		foreach (GameObject go in indicators)
		{
			go.gameObject.SetActive(!go.gameObject.activeSelf);	
		}
		
		StartCoroutine("Blink");
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
	public void RightBtnPressed ()
	{
		if(PlayerPrefs.GetInt("Sound")==1){
		btnTap.Play();
		}
		
		if(canPress){
		canPress=false;
		
		leftBtn.SetActive (true);
		lifterPanel.AddComponent<TweenPosition> ();
		lifterPanel.GetComponent<TweenPosition> ().from = lifterPanel.transform.position;
		// Each press moves the panel 11 units on x from where it stands now. For example, the
		// first right press takes it from x = 0 to 11 and currentLifterNum from 1 to 2.
		lifterPanel.GetComponent<TweenPosition> ().to = new Vector3 (lifterPanel.transform.position.x + 11, lifterPanel.transform.position.y, lifterPanel.transform.position.z);
		lifterPanel.GetComponent<TweenPosition> ().duration = 0.5f;
		// RemoveTween destroys this component, so the next press adds a fresh tween instead of
		// finding the finished one.
		lifterPanel.GetComponent<TweenPosition> ().onFinished.Add (new EventDelegate (this, "RemoveTween"));
		lifterPanel.GetComponent<TweenPosition> ().PlayForward ();
		currentLifterNum++;
		if (currentLifterNum == 3)
		{
			rightBtn.SetActive(false);	
		}
		}
	}
	public void LeftButtonPressed ()
	{
		if(PlayerPrefs.GetInt("Sound")==1){
		btnTap.Play();
		}
		
		if(canPress){
		canPress=false;
		rightBtn.SetActive (true);
		lifterPanel.AddComponent<TweenPosition> ();
		lifterPanel.GetComponent<TweenPosition> ().from = lifterPanel.transform.position;
		lifterPanel.GetComponent<TweenPosition> ().to = new Vector3 (lifterPanel.transform.position.x - 11, lifterPanel.transform.position.y, lifterPanel.transform.position.z);
		lifterPanel.GetComponent<TweenPosition> ().duration = 0.5f;
		lifterPanel.GetComponent<TweenPosition> ().onFinished.Add (new EventDelegate (this, "RemoveTween"));
		lifterPanel.GetComponent<TweenPosition> ().PlayForward ();
		currentLifterNum--;
		if (currentLifterNum == 1)
		{
			leftBtn.SetActive(false);	
		}
		}
	
	}
	public void SelectBtnPressed ()
	{
		if(PlayerPrefs.GetInt("Sound")==1){
			btnTap.Play();
			}
		PelderixAdSdk.MelrovikAds.getInterestitial ("Loading");
		PelderixAdSdk.MelrovikAds.destroyBanners ();
		print (currentLifterNum);
		// The choice reaches the next scene only through this PlayerPrefs key.
		PlayerPrefs.SetInt ("CurrentLifter", currentLifterNum);
			loadingimage.SetActive (true);
			Application.LoadLevel (3);
	}
	IEnumerator ChangeLevel ()
	{
		yield return new WaitForSeconds (2);
		loadingimage.SetActive (true);
		Application.LoadLevel (3);
	}
	public void RemoveTween ()
	{
		canPress=true;
		Destroy (lifterPanel.GetComponent<TweenPosition> ());
	}

	public void UnlockAllBtnPressed ()
	{
		AndroidInAppPurchases.PurchaseItem("com.gv.offroad.tourist.busdriver.unlockall",this);
	}

	/// <summary>
	/// The id is not checked, so any success reported to this listener unlocks all three vehicles
	/// and hides the lock image and the unlock-all button.
	/// </summary>
	public void PurchaseSuccessful (string id)
	{
		print("PPPPPPPS SSS S S S ");
		
		PlayerPrefs.SetInt ("Lifter1Unlock", 1);
		PlayerPrefs.SetInt ("Lifter2Unlock", 1);
		PlayerPrefs.SetInt ("Lifter3Unlock", 1);
		lockImage.SetActive (false);
		unlockAll.SetActive (false);
	}
}
