/*
 * Runs the animal-loading phase of a level. Start reads the saved level and part from PlayerPrefs
 * and activates the matching level object and the first animal. It places the animal at Part1's
 * Start point, applies the horse material chosen by the saved "CurrentLifter" value, fades the
 * black overlay in, and enables the animal controls. When the animal has been loaded, AnimalLoaded
 * locks movement and, after about 2.5 seconds, fades to black and loads the next scene by build
 * index. ToggleSpeed chooses, by level number, between restarting the animal phase and going
 * straight to that scene change.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AnimalGameManager : MonoBehaviour
{
	public string[] Dialog1;
	public string[] Dialog2;

	public Text Subtitles;
	public GameObject CurrentAnimal;
	public GameObject CurrentCharacter;
	public GameObject[] Animals;
	public GameObject[] Levels;
	public GameObject[] Trucks;

	public int CurrentLevelNum;
	public int CurrentTruckNum;
	public int CurrentPartNum;

	GameObject CurrentLevel;
	public GameObject CurrentTruck;

	public GameObject AnimalCam;
	public GameObject JoyStick;
	public GameObject LoadingImage;
	public bool hasReached;
	public Image BlackImage;

	GameObject BGSound;
	
	public GameObject PauseBtn;
	public GameObject SkipBtn;

	public GameObject StartPoint,Target;

	public Material[] HorseMaterials;
	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1;
		BGSound = GameObject.Find ("BGsound");
		if(BGSound)
			BGSound.GetComponent<AudioSource>().Stop();
		// Both values default to 1 and are 1-based, so a saved level of 3 selects Levels[2].
		CurrentLevelNum = PlayerPrefs.GetInt("CurrentLevel",1);
		CurrentTruckNum = 1;
		CurrentPartNum = PlayerPrefs.GetInt("CurrentPart",1);
		CurrentLevel = Levels[CurrentLevelNum-1];
		CurrentLevel.SetActive (true);
		CurrentAnimal = Animals [0];
		CurrentAnimal.SetActive (true);
		CurrentTruck = Trucks [CurrentTruckNum - 1];
		// The overlay fades to transparent over 2 seconds, and DisableBlackImage is scheduled for
		// the same moment so the image stops drawing once the fade ends.
		BlackImage.CrossFadeAlpha (0, 2, false);
		Invoke ("DisableBlackImage", 2f);

		CurrentCharacter = CurrentTruck.transform.FindChild ("man").gameObject;
		CurrentLevel.transform.FindChild ("Part1").gameObject.SetActive (true);
		StartPoint = CurrentLevel.transform.FindChild("Part1").FindChild("Start").gameObject;
		Target = CurrentLevel.transform.FindChild("Part1").FindChild("Target").gameObject;

            // The material index is the saved "CurrentLifter" minus 1: the default of 1 gives
            // HorseMaterials[0], and 3 gives HorseMaterials[2].
            CurrentAnimal.transform.FindChild("MSH").FindChild("Arab_HorseB1").GetComponent<SkinnedMeshRenderer>().material = HorseMaterials[PlayerPrefs.GetInt("CurrentLifter",1)-1];

		// The animal is placed at the start point before its CharacterController is switched on.
		CurrentAnimal.transform.position = StartPoint.transform.position;
			CurrentAnimal.transform.rotation = StartPoint.transform.rotation;
			CurrentAnimal.GetComponent<CharacterController>().enabled = true;
		StartAnimalGame ();
		// The part key goes back to 1 right after its value has been read into CurrentPartNum.
		PlayerPrefs.SetInt ("CurrentPart", 1);
	}

	/// <summary>
	/// This assumes BGSound was found in Start; if it was not, the coroutine fails on the null
	/// reference.
	/// </summary>
	IEnumerator RemoveTweenVol()
	{
		yield return new WaitForSeconds(1f);
		Destroy(BGSound.GetComponent<TweenVolume>());
	}

	void DisableBlackImage ()
	{
		BlackImage.enabled = false;
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
	public void StartAnimalGame()
	{
		SkipBtn.SetActive(false);
		PauseBtn.SetActive(true);
		AnimalCam.SetActive (true);
		
		CurrentAnimal.SetActive (true);
	}

	public void AnimalLoaded()
	{
		// The target marker, joystick and shared CanMove flag are turned off first, so the animal
		// cannot move out of the truck while the scene change waits.
		Target.SetActive(false);
		JoyStick.SetActive(false);
		GameObject.Find("CanMove").GetComponent<CanMoveAnimal>().canMove = false;
		Invoke("MoveMan",0.5f);
	}
	public void MoveMan()
	{
		StartCoroutine(CallDriveScene());
	}

	/// <summary>
	/// It waits 1 second, fades the overlay to opaque over 1 second while the loading image shows,
	/// and then loads the next scene in build order.
	/// </summary>
	public IEnumerator CallDriveScene()
	{
		yield return new WaitForSeconds(1f);
		BlackImage.enabled = true;
		BlackImage.CrossFadeAlpha(1,1,false);
		LoadingImage.SetActive(true);
		yield return new WaitForSeconds(1f);
		PlayerPrefs.SetInt ("CurrentPart", 1);
		Application.LoadLevel (Application.loadedLevel+1);
	}

	public void ToggleSpeed()
	{
		Subtitles.text = string.Empty;
		Subtitles.gameObject.SetActive(false);
		// Levels 1, 2, 5, 6 and 9 go back to the animal phase; any other level, such as 3, goes
		// straight to the scene change.
		if (CurrentLevelNum == 1 || CurrentLevelNum == 2 || CurrentLevelNum == 5 || CurrentLevelNum == 6 || CurrentLevelNum == 9)
			StartAnimalGame ();
		else
			StartCoroutine(CallDriveScene());
	}
	public void SkipAnimation()
	{
		StartAnimalGame();
	}
}
