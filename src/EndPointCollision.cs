/*
 * Works as a parking zone: while a Player-tagged object stays in the trigger, a fill image grows
 * over two seconds, and leaving the trigger resets it. Once the image is full, the zone stops the
 * bus, sets the camera and brake state through UIController, hides the gameplay UI and its own
 * target and collider, and asks GameManager to check for the level end. The coroutines and
 * MakeMan1 run a door-open, passenger-spawn and door-close sequence with GameManager's door
 * animation and sounds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EndPointCollision : MonoBehaviour
{

	GameManager GM;
	UIManager UI_Manager;
	UIController UI_Controller;
	public GameObject parkingImage;
	bool isDone;
	float curr_time;
	int LastCamPos,lstManNum;
	GameObject MAN;
	// Use this for initialization
	void Start ()
	{
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		parkingImage = GM.parkingImage;
		UI_Manager = GameObject.Find("UIManager").GetComponent<UIManager>();
		UI_Controller = GameObject.Find("UIController").GetComponent<UIController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider ColObj)
	{
		if(ColObj.tag == "Player")
		{
			parkingImage.GetComponent<Image>().fillAmount = 0;
			parkingImage.SetActive(true);
		}
	}
	void OnTriggerStay(Collider ColObj)
	{
		if(ColObj.tag == "Player" && !isDone)
		{
			print("LEVELSUCESSSCHECKKK");
			// The fill is curr_time/2, so 1 second inside gives 0.5. On the first frame after
			// curr_time passes 2, the else branch sets it back to 2 so the bar ends exactly full.
			if (curr_time <= 2) {
				curr_time += Time.deltaTime;
				parkingImage.GetComponent<Image>().fillAmount = curr_time/2;
			}
				else
			{
				// The current camera position is stored before it is forced to 0.
				LastCamPos = UI_Controller.CamPos;
				curr_time = 2;
				parkingImage.GetComponent<Image>().fillAmount = curr_time/2;
				parkingImage.SetActive(false);
				isDone = true;
				GM.Bus.rigidbody.velocity = Vector3.zero;
				UI_Controller.CamPos = 0;
				UI_Manager.DisableGamePlayUI();
				UI_Controller.isBrake(true);
				transform.FindChild("Target").gameObject.SetActive(false);
				// The isDone flag and the disabled collider together keep this zone from calling
				// CheckLevelEnd again.
				gameObject.GetComponent<BoxCollider>().enabled = false;
				GM.CheckLevelEnd();
			}
		}
	}
	void OnTriggerExit(Collider colobj)
	{
		if(colobj.tag == "Player")
		{
			curr_time = 0;
			parkingImage.GetComponent<Image>().fillAmount = 0;
			parkingImage.SetActive(false);
		}
	}
	
	void MakeMan1()
	{
		// Random.Range with integer bounds leaves out the maximum, so this gives 1 to 3. A repeat
		// of the last number is rerolled only once, so a repeat can still happen.
		int rnd = Random.Range(1,4);
		if(lstManNum == rnd){
			rnd = Random.Range(1,4);
		}
		lstManNum = rnd;
		// This loads a prefab named Man1, Man2 or Man3 from Resources and places it at the bus's
		// second child.
		GameObject man = Instantiate(Resources.Load("Man"+rnd)) as GameObject;
		MAN = man;
		man.transform.position = GM.Bus.transform.GetChild(1).position;
		man.transform.rotation = GM.Bus.transform.GetChild(1).rotation;
		if(man.GetComponent<Rigidbody>().constraints != RigidbodyConstraints.FreezeRotation)
			man.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		man.GetComponent<Animator>().SetFloat("Speed",1);
		// Each spawned man is destroyed 4 seconds after it appears.
		Destroy(man,4);
	}
	IEnumerator StartAnimations()
	{
		yield return new WaitForSeconds(0.5f);
		GM.BusDoor["Door"].speed = 1;
		GM.BusDoor.Play();
		GM.dooropen.Play();
		yield return new WaitForSeconds(1f);
		MakeMan1();
		// A second man spawns 1.7 seconds after the first.
		Invoke("MakeMan1",1.7f);
		StartCoroutine("ChangeCam");
	}
	
	IEnumerator ChangeCam()
	{
		yield return new WaitForSeconds(3);
		GM.BusDoor["Door"].speed = -0.5f;
		// Starting at the clip's end with a negative speed plays the door animation backwards at
		// half speed, which closes it.
		GM.BusDoor["Door"].time = GM.BusDoor["Door"].length;
		GM.BusDoor.Play();
		GM.doorclose.Play();
		UI_Manager.EnableGamePlayUI();
		UI_Controller.isBrake(false);
		yield return new WaitForSeconds(1);
		UI_Controller.CamPos = 0;
		GM.ChangeCamTarget();
		GM.CheckLevelEnd();
	}
	
	IEnumerator BrakeBus()
	{
		yield return new WaitForSeconds(0.2f);
		UI_Controller.isBrake(true);
	}
}
