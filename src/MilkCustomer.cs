/*
 * Handles one delivery point that reacts to objects staying inside its trigger. A "Player" contact
 * fills the tank gauge over 10 s and then hands the trigger over to MilkShop's collider. A slow
 * "Vehicle" contact drops one bottle over 3 s, updates MilkShop's MilkManager counters and reports
 * level success once enough drops are made.
 */
using UnityEngine;

public class MilkCustomer : MonoBehaviour
{
	public bool isReceived;
	public GameObject MilkShop;
	public GameObject MilkDrop_Slider;
	public GameObject TankFill_Slider;
	
	/// <summary>
	/// Accumulated seconds of contact; it is never reset here and is shared by both fill paths.
	/// </summary>
	public float rate;
	// Use this for initialization
	void Start ()
	{
		
		MilkShop = GameObject.Find ("MilkShop");
	}
	
	void OnTriggerStay (Collider collide)
	{
		if (collide.gameObject.tag == "Vehicle")
		{
			Debug.Log (collide.gameObject.rigidbody.velocity.magnitude);
			if (collide.gameObject.rigidbody.velocity.magnitude < 2)
			{
				MilkReceived ();
			}
		}
		if (collide.gameObject.tag == "Player")
		{
			MilkTank_Fill ();
		}
	}

	public void MilkTank_Fill ()
	{
		TankFill_Slider.SetActive (true);
		gameObject.GetComponent<ParticleEmitter> ().enabled = true;
		rate += Time.deltaTime;
		// Mathf.Lerp clamps its t value, so fill rises linearly and holds at 1 after 10 s, e.g.
		// rate 4 gives 0.4.
		TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp (0, 1, rate / 10);
		if (TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount == 1 && gameObject.collider.enabled)
		{
			gameObject.GetComponent<ParticleEmitter> ().emit = false;
			gameObject.collider.enabled = false;
			MilkShop.collider.enabled = true;
		}
	}

	public void MilkReceived ()
	{
		if (MilkShop.GetComponent<MilkManager>().MilkBottles_Current > 0)
		{
			MilkDrop_Slider.SetActive (true);
			rate += Time.deltaTime;
			MilkDrop_Slider.GetComponent<UnityEngine.UI.Slider> ().maxValue = 4;
			// The slider goes from 0 to 4 over 3 s, e.g. rate 1.5 gives 2. A drop counts only once
			// the slider hits 4, and hiding the renderer and collider stops further counts.
			MilkDrop_Slider.GetComponent<UnityEngine.UI.Slider> ().value = Mathf.Lerp (0, 4, rate / 3);
			if (MilkDrop_Slider.GetComponent<UnityEngine.UI.Slider>().value == 4 && gameObject.renderer.enabled)
			{
				MilkShop.GetComponent<MilkManager>().DropPointsLeft++;
				MilkShop.GetComponent<MilkManager>().MilkBottles_Current--;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				MilkDrop_Slider.SetActive (false);
				if (MilkShop.GetComponent<MilkManager>().DropPointsLeft == MilkShop.GetComponent<MilkManager>().MilkBottles_Required)
				{
					GameObject.Find ("GameManager").GetComponent<GameManager> ().LevelSuccess ();	
				}
			}
		}
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
}
