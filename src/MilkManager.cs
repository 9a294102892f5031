/*
 * Tracks a milk shop's bottle stock and the tanker's gauge while objects stay inside its trigger.
 * A slow "Vehicle" fills the shop to MilkBottles_Required at about one bottle per second of
 * contact. A "Player" contact drains the tank gauge according to the loaded scene: in scene 3 it
 * drains in three staged steps, and in scenes 2 and 4 it reports level success when empty.
 * FixedUpdate keeps the on-screen counters in step with the fields that MilkCustomer also changes.
 */
using UnityEngine;
using System.Collections;

public class MilkManager : MonoBehaviour
{

	public bool isFilled;
	public bool isEmpty;
	public float MilkBottles_Required;
	public int MilkBottles_Current;
	
	public int DropPointsLeft;
	public GameObject HouseDropPoints;
	public GameObject ShopDropPoints;
	private GameObject MilkLeft_Text;
	public GameObject HousesLeft_Text;
	public GameObject MilkFill_Slider;
	public GameObject TankFill_Slider;
	/// <summary>
	/// Static stage counter for the three-stage drain; Start resets it to 0 so it does not carry
	/// over from a previous scene.
	/// </summary>
	public static int emptyCount;
	public float rate;
	public float ttime=0;
	void Start ()
	{
		emptyCount = 0;
		rate = 0;
		MilkLeft_Text = GameObject.Find ("MilkBottleNum");
		MilkFill_Slider = GameObject.Find ("FillSlider");
		HousesLeft_Text = GameObject.Find ("DropPoints_Num");
	}

	void OnTriggerStay (Collider collide)
	{
		if (collide.gameObject.tag == "Vehicle" && !isFilled)
		{
			
			if (collide.gameObject.rigidbody.velocity.magnitude < 4)
			{
				FillMilkShop ();
			}
		}
		if (collide.gameObject.tag == "Player")
		{
			EmptyMilkTanker ();
		}
	}

	void OnTriggerExit (Collider collide)
	{
		// Leaving before the shop is full hides the slider, but rate is kept, so filling resumes
		// from the same progress.
		if (collide.gameObject.tag == "Vehicle" && !isFilled)
		{
			MilkFill_Slider.SetActive(false);
		}
	}
	
	IEnumerator Delay ()
	{
		yield return new WaitForSeconds (3);
		emptyCount++;
		rate = 0;
		Debug.Log (emptyCount);
	}
	public void EmptyMilkTanker ()
	{
		rate += Time.deltaTime;
		if (Application.loadedLevel == 1)
		{
			TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp (1, 0, rate / 10);
		}
		if (Application.loadedLevel == 3)
		{
			// In scene 3 the gauge drains in three stages: from 1 to 0.7, from 0.7 to 0.3, then
			// from 0.3 to 0. Each stage takes 5 s of contact, and emptyCount selects the current
			// stage.
			if (emptyCount == 0)
			{	
				TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp (1, 0.7f, rate / 5);
				if (TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount == 0.7f && gameObject.renderer.collider)
				{
					gameObject.collider.enabled = false;
					// Delay waits 3 s, then advances emptyCount and resets rate so the next stage
					// lerps from its own start.
					StartCoroutine ("Delay");
				}
			}
			if (emptyCount == 1)
			{
				TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp (0.7f, 0.3f, rate / 5);
				if (TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount == 0.3f && gameObject.renderer.collider)
				{
					gameObject.collider.enabled = false;
					StartCoroutine ("Delay");
				}
			}
			if (emptyCount == 2)
			{
				TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp (0.3f, 0, rate / 5);
				if (TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount == 0 && gameObject.renderer.collider)
				{
					gameObject.collider.enabled = false;
					
				}
				
			}
			
			
			
		}
		
		
		
		// The level-success call runs only in scenes 2 and 4; elsewhere an empty gauge just
		// disables the collider.
		if (TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount == 0 && gameObject.renderer.collider)
		{
			gameObject.collider.enabled = false;
			if (Application.loadedLevel == 2 || Application.loadedLevel == 4)
			{
				GameObject.Find ("GameManager").GetComponent<GameManager> ().LevelSuccess ();	
			}
		}
	}

	public void FillMilkShop ()
	{
		MilkFill_Slider.SetActive (true);
		rate += Time.deltaTime;
		MilkFill_Slider.GetComponent<UnityEngine.UI.Slider> ().maxValue = MilkBottles_Required;
		// Since t = rate / R, the value rises one bottle per second, e.g. with R = 5 and rate 2.7
		// the value is 2.7 and the truncated count is 2. Filling completes when the count reaches
		// R.
		MilkFill_Slider.GetComponent<UnityEngine.UI.Slider> ().value = Mathf.Lerp (0, MilkBottles_Required, rate / MilkBottles_Required);
		MilkBottles_Current = (int)MilkFill_Slider.GetComponent<UnityEngine.UI.Slider> ().value;
		if (MilkBottles_Current == MilkBottles_Required)
		{
			isFilled = true;
			rate = 0;
			gameObject.renderer.enabled = false;
			MilkFill_Slider.SetActive (false);
		}
	}

	void FixedUpdate ()
	{
		MilkLeft_Text.GetComponent<UnityEngine.UI.Text>().text = MilkBottles_Current.ToString ();
		// Shows drops made against the target, e.g. "2/5".
		HousesLeft_Text.GetComponent<UnityEngine.UI.Text>().text = DropPointsLeft.ToString () + '/' + MilkBottles_Required.ToString ();
	}
}
