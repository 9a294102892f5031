/*
 * Plays a scripted two-line conversation. After 0.5 seconds the buyer bubble types its line, 6
 * seconds later the seller bubble replaces it, and 3.2 seconds after that the bubble hides and a
 * Next button appears that loads scene index 2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DialogueScenescript : MonoBehaviour
{
	public GameObject buyerpopup,sellerpoup,nextBtn;
	public Text buyerText,sellerText;

	// Use this for initialization
	void Start ()
	{
		PelderixAdSdk.MelrovikAds.logScreen("Buyer & Seller Screen");
		Invoke ("ShowBuyer",0.5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void ShowBuyer()
	{
		buyerpopup.SetActive (true);
		StartCoroutine(writeText(buyerText,"HI ROBERT, \nI CAME HERE TO BUY A NEW HORSE",0.1f));
		Invoke ("ShowSeller",6f);

	}

	void ShowSeller()
	{
		sellerpoup.SetActive (true);
		buyerpopup.SetActive(false);
		StartCoroutine(writeText(sellerText,"SURE JOHN, LETS MOVE INSIDE",0.1f));
		Invoke ("ShowNextBtn",3.2f);
	}
	void ShowNextBtn()
	{
		sellerpoup.SetActive (false);
		nextBtn.SetActive (true);
	}
	public void NextBtnPressed()
	{
		Application.LoadLevel (2);
	}
	
	
	/// <summary>
	/// Shows an underscore placeholder, then adds one character every speed seconds. The
	/// 42-character buyer line at 0.1 takes about 4.2 seconds, which fits within the 6-second gap.
	/// The 27-character seller line takes about 2.7 seconds, which fits within 3.2.
	/// </summary>
	IEnumerator writeText(Text obj,string text, float speed)
	{
		
		string gradualText = string.Empty;
		obj.text = "_";
		for(int i =0 ; i < text.Length; ++i)
		{
			gradualText+=text[i];
			obj.text = gradualText;
			yield return new WaitForSeconds(speed);
		}
		
		obj.text = text;
	}
}
