/*
 * Measures how long an Animal-tagged object stays inside this trigger and reports it to
 * AnimalGameManager once that time passes two seconds.
 */
using UnityEngine;

public class AnimalLoadCollision : MonoBehaviour
{

	float curr_time;
	bool isLoaded;
	AnimalGameManager AGM;
	// Use this for initialization
	void Start ()
	{
		AGM = GameObject.Find ("AnimalGameManager").GetComponent<AnimalGameManager> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag ("Animal")) {
		}
	}
	void OnTriggerStay(Collider col)
	{
		if (col.CompareTag ("Animal") && !isLoaded) {
			// Leaving the trigger resets the timer but not isLoaded, so AnimalLoaded is called
			// only once per instance.
			if (curr_time <= 2) {
				curr_time+=Time.deltaTime;
			}
				else
			{
				isLoaded = true;
				AGM.AnimalLoaded();
			}
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.CompareTag ("Animal")) {
			curr_time = 0;
		}
	}
}
