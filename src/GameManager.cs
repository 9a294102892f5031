/*
 * Runs one level of the driving game. Awake reads the saved level, part, lifter and character
 * choices from PlayerPrefs, turns on the matching level and vehicle, places the vehicle at the
 * current part's START child and fills in the briefing text. Play begins when EngineStarted or
 * StartGamePressed sets gameState to InGame; other scripts then report progress through StopDone,
 * ShowTrafficText, LevelFailed, TruckReached and HorseReached. HorseReached schedules
 * CheckLevelEnd, which calls LevelSuccess once StopsCount is zero or below, and LevelSuccess
 * switches CurrentPart between 1 and 2 before it either shows the success panel or loads a scene.
 * Later methods use Bus, CurrentLevelObject and the objects Awake finds under them, so Awake has
 * to run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Checks the game state and accordingly the player status i.e Died/InGame/GameOver.
// It is also responsible for updating the UI texts, and calling respective panel pops
// after each level/game completion.
public class GameManager : MonoBehaviour
{

    public SkinnedMeshRenderer HorseSkin;
    public Material[] horseMaterials;
    public string[] pauseBriefings;
    public GameObject CurrentCharacter;
    /// <summary>
    /// LiftObjectScript reports a fall, a level end or lifter contact only while the state is
    /// InGame; every other state stops those checks.
    /// </summary>
    public enum GameState
    {
        None,
        InGame,
        LevelSuccess,
        LevelFail
    }
    public GameState gameState;
    public GameObject CameraMain;

    /// <summary>
    /// This is the number of stops left. StopDone lowers it, and CheckLevelEnd counts zero or below
    /// as a finished level.
    /// </summary>
    public int StopsCount;
    public GameObject[] ForkLifters;
    [HideInInspector]
    public GameObject Bus;
    public GameObject[] Levels;
    public GameObject StartPoint, EndPoint;
    public int CurrentLevelNum, CurrentForkLifterNum;
    private GameObject CurrentLevelObject;
    public bool isLifterFull;
    public bool PickupLevel;
    /// <summary>
    /// This is the position in objectsList of the nearest stop found by GetClosestStop, and it is
    /// the entry StopDone removes.
    /// </summary>
    private int index;
    /// <summary>
    /// LevelSuccess sets this build index, and either LevelSuccess or the wait coroutine loads it.
    /// </summary>
    private int sceneToLoad;
    private List<GameObject> objectsList;

    public Text CarCountText;
    public GameObject briefingPanel;

    bool pointToCar = false;
    bool noFind = false;
    public GameObject Map;

    public Texture[] BriefingPopups;

    bool MoveToEnd = false;
    public GameObject TrafficText;

    UIController UI_Controller;

    public GameObject SideCam;
    public GameObject parkingImage;
    public GameObject CamPos;
    public GameObject currentCamTarget;
    public Animation BusDoor;
    public AudioSource EngineSound;
    // Use this for initialization

    void Awake()
    {

        // Time.timeScale carries over between scene loads in Unity, so it is reset to 1 before
        // anything else runs.
        Time.timeScale = 1;
        // SOUND
        BGSound = GameObject.Find("BGsound");
        // The music object is looked up by name and may not exist. When it does, its volume is set
        // to 0.1 and it is moved to the main camera's position.
        if (BGSound)
        {
            BGSound.GetComponent<AudioSource>().volume = 0.1f;
            BGSound.GetComponent<AudioSource>().Play();
            BGSound.transform.position = CameraMain.transform.position;
        }
        UI_Controller = GameObject.Find("UIController").GetComponent<UIController>();

        // Level numbers start at 1, so a saved value of 3 selects Levels[2]. A saved value past
        // the end of the array throws.
        CurrentLevelNum = PlayerPrefs.GetInt("CurrentLevel", 1);
        // CurrentForkLifterNum is always 1 here, so Bus is always ForkLifters[0].
        CurrentForkLifterNum = 1;

        objectsList = new List<GameObject>();

        //Enable Bus and Get Respective Level
        Bus = ForkLifters[CurrentForkLifterNum - 1];
        CurrentLevelObject = Levels[CurrentLevelNum - 1];
        QualitySettings.pixelLightCount = 0;
        Bus.SetActive(true);
        CurrentLevelObject.SetActive(true);

        // Get Start and End Points
        foreach (Transform child in CurrentLevelObject.transform)
        {

            // This scan covers only the direct children of the level object.
            if (child.gameObject.name == "START")
            {
                StartPoint = child.gameObject;

            }

            if (child.gameObject.name == "EndPoint")
            {
                EndPoint = child.gameObject;

            }
            // A child tagged time holds the countdown length as its name, so a child named 90
            // gives 90 seconds. A name that is not a number makes int.Parse throw.
            if (child.gameObject.tag == "time")
            {
                GetComponent<TimerScript>().countDownSeconds = int.Parse(child.gameObject.name);

            }

            // PickupLevel is overwritten for every child, so after the loop it reflects only the
            // last child visited.
            if (child.gameObject.name == "PickupLevel")
            {
                PickupLevel = true;
            }
            else
            {
                PickupLevel = false;
            }
            print("PICK UP LEVEL: " + PickupLevel);

            if (child.gameObject.name == "Stop")
            {
                objectsList.Add(child.gameObject);
            }

        }
        
        // Whatever value the loop left, PickupLevel ends Awake as true.
        PickupLevel = true;
        print("Lift Object Count: " + StopsCount);

        // CurrentLifter starts at 1, so the default of 1 picks horseMaterials[0].
        HorseSkin.material = horseMaterials[PlayerPrefs.GetInt("CurrentLifter", 1) - 1];

        // CurrentPart (default 1) picks the Part1 or Part2 child of the level, and that child's
        // START and EndPoint replace any the loop above found.
        CurrentLevelObject.transform.FindChild("Part" + PlayerPrefs.GetInt("CurrentPart", 1)).gameObject.SetActive(true);
        StartPoint = CurrentLevelObject.transform.FindChild("Part" + PlayerPrefs.GetInt("CurrentPart", 1)).FindChild("START").gameObject;
        EndPoint = CurrentLevelObject.transform.FindChild("Part" + PlayerPrefs.GetInt("CurrentPart", 1)).FindChild("EndPoint").gameObject;
        Bus.transform.position = StartPoint.transform.position;
        Bus.transform.rotation = StartPoint.transform.rotation;
        // Children 3 to 6 of the vehicle are taken by position, so the vehicle's child order must
        // stay: camera anchor, door, camera target, lights.
        CamPos = Bus.transform.GetChild(3).gameObject;
        BusDoor = Bus.transform.GetChild(4).GetComponent<Animation>();
        currentCamTarget = Bus.transform.GetChild(5).gameObject;
        busLights = Bus.transform.GetChild(6).gameObject;
        // If CharacterNum is anything other than 1 or 2, CurrentCharacter keeps whatever the
        // Inspector assigned before it is activated.
        if (PlayerPrefs.GetInt("CharacterNum", 1) == 1)
        {
            CurrentCharacter = Bus.transform.FindChild("man").gameObject;
        }
        else if (PlayerPrefs.GetInt("CharacterNum", 1) == 2)
        {
            CurrentCharacter = Bus.transform.FindChild("woman").gameObject;
        }

        CurrentCharacter.SetActive(true);
        // Part 1 shows the airport briefing and keeps the map; any other part shows the derby
        // briefing and hides the map.
        if (PlayerPrefs.GetInt("CurrentPart", 1) == 1)
        {
            briefingPanel.transform.FindChild("Text").GetComponent<Text>().text = "Drive to the Airport and LOAD the truck in the airplane";
        }
        else
        {
            briefingPanel.transform.FindChild("Text").GetComponent<Text>().text = "Drive the truck to the derby track";
            Map.SetActive(false);
        }

        print("CURRENT PART " + PlayerPrefs.GetInt("CurrentPart", 1));
    }

    IEnumerator RemoveTweenVol()
    {

        yield return new WaitForSeconds(1.0f);
        Destroy(BGSound.GetComponent<TweenVolume>());
    }


    /// <summary>
    /// The search starts from 1000 as a cap, so a stop farther than 1000 units away can never be
    /// chosen as nearest.
    /// </summary>
    float currentMin = 1000;
    /// <summary>
    /// A linear search for the stop nearest the vehicle. With distances 12, 5 and 8, index ends at
    /// 1. If the list is empty or every stop is beyond 1000, index keeps its earlier value.
    /// </summary>
    void GetClosestStop()
    {
        float currentVal;
        currentMin = 1000;
        for (int i = 0; i < objectsList.Count; i++)
        {
            currentVal = Vector3.Distance(Bus.transform.position, objectsList[i].transform.position);
            if (currentVal < currentMin)
            {
                currentMin = currentVal;
                index = i;
            }
        }

    }

    /// <summary>
    /// This enters InGame after a 3-second delay rather than at once.
    /// </summary>
    public IEnumerator StartGame()
    {
        yield return new WaitForSeconds(3f);
        gameState = GameState.InGame;
    }


    public void StartGamePressed()
    {
        // The briefing panel's tween plays forward to move the panel away, and InGame starts at
        // once.
        briefingPanel.GetComponent<TweenPosition>().PlayForward();
        gameState = GameState.InGame;
    }

    public void EngineStarted()
    {
        EngineSound.Play();
        // The coroutine is started by name, so StopCoroutine can stop it with the same string.
        StartCoroutine("StartActions");
    }

    /// <summary>
    /// After 2 seconds the camera follows the vehicle itself, children named engineidle are
    /// switched on and the gameplay UI replaces the briefing. In part 2 the damage bar and map are
    /// hidden as well.
    /// </summary>
    IEnumerator StartActions()
    {
        yield return new WaitForSeconds(2f);

        gameState = GameState.InGame;
        currentCamTarget = Bus;

        foreach (Transform Eng in Bus.transform)
        {
            if (Eng.name == "engineidle")
            {
                Eng.gameObject.SetActive(true);
            }
        }

        // Change to Ingame UI
        GameObject.Find("UIManager").GetComponent<UIManager>().EnableGamePlayUI();
        if (PlayerPrefs.GetInt("CurrentPart", 1) == 1)
        {

        }
        else
        {

            timeBarDamge.SetActive(false);
            Map.SetActive(false);
        }
    }



    public GameObject busLights;
    public Light Directional;
    public void lightActions()
    {
        // This is an exact float comparison: only an intensity of exactly 0.5 turns the light off,
        // and any other value sets it to 0.5. The vehicle lights toggle on their own.
        if (Directional.intensity == 0.5f)
        {
            Directional.intensity = 0f;
        }
        else
        {
            Directional.intensity = 0.5f;
        }
        busLights.SetActive(!busLights.activeSelf);
    }

    void Start()
    {
    }

    /// <summary>
    /// HorseReached calls this 3 seconds after the animal arrives. It applies the brake through
    /// UIController and ends the level only when no stops remain.
    /// </summary>
    public void CheckLevelEnd()
    {
        print("==========CHECK LEVEL END==============");
        print("stopcount ?" + StopsCount);

        if (StopsCount <= 0)
        {
            UI_Controller.isBrake(true);
            LevelSuccess();
        }

    }

    /// <summary>
    /// Each finished stop lowers StopsCount. While stops remain, the entry at index is removed and
    /// the nearest remaining stop is found; at zero the EndPoint is shown. For example, StopsCount
    /// 2 drops to 1 and one stop is removed, and the next call brings it to 0 and activates
    /// EndPoint.
    /// </summary>
    public void StopDone()
    {
        StopsCount--;
        if (StopsCount > 0)
        {
            objectsList.RemoveAt(index);
            currentMin = 1000;
            GetClosestStop();
        }
        else
        {
            EndPoint.SetActive(true);
        }
    }

    // This function is called by CheckLevelEnd when the level has completed
    // it calls LevelSuccess Panel pop up or loads the next scene.
    public void LevelSuccess()
    {
        print("=============LEVEL SUCCESS=============");
        gameState = GameState.LevelSuccess;

        print("LOADED LEVEL "+Application.loadedLevel);
        // Part 1 targets the next build index and part 2 skips one. With scene 2 loaded, part 1
        // gives 3 and part 2 gives 4.
        if (PlayerPrefs.GetInt("CurrentPart", 1) == 1)
        {
            sceneToLoad = Application.loadedLevel+1;
        }
        else
        {
            sceneToLoad = Application.loadedLevel + 2;
        }
        int part;
        if (PlayerPrefs.GetInt("CurrentPart", 1) == 1)
        {
            // Loading for Part 2;
            part = 2;
        }
        else
        {
            part = 1;
        }
        // CurrentPart is saved before any load, so the next Awake sets up the other part: 1
        // becomes 2, and any other value becomes 1.
        PlayerPrefs.SetInt("CurrentPart", part);
        foreach (Transform Eng in Bus.transform)
        {
            if (Eng.name == "reversebeep")
            {
            }
        }

        Debug.Log("SCENE TO LOAD" + sceneToLoad);
        // This is true only for part 1. Part 1's success panel waits for NextBTN to load
        // sceneToLoad, while part 2 loads straight away behind the loading image.
        if (sceneToLoad == Application.loadedLevel + 1)
        {
            GameObject.Find("UIManager").GetComponent<UIManager>().ShowLevelSuccess();

        }
        else
        {
            loadingImage.SetActive(true);
            Application.LoadLevel(sceneToLoad);
        }
    }
    public void NextBTN()
    {
        Time.timeScale = 1;
        // An interstitial ad tagged LevelSelection is requested before the delayed load.
        AlternateAdCall.CallInterstitialAd("LevelSelection");

        StartCoroutine(wait());

    }

    /// <summary>
    /// WaitForSeconds runs on scaled time, so the 2-second wait before loading sceneToLoad depends
    /// on NextBTN resetting timeScale to 1 first.
    /// </summary>
    IEnumerator wait()
    {
        loadingImage.SetActive(true);
        yield return new WaitForSeconds(2f);
        Application.LoadLevel(sceneToLoad);
    }

    // it contols LevelFail Panel pop up.
    public void LevelFailed()
    {
        print("=============LEVEL FAILED=============");
        // LiftObjectScript calls this only while the state is InGame, so setting LevelFail stops
        // it from calling again.
        gameState = GameState.LevelFail;
        Map.SetActive(false);
        foreach (Transform Eng in Bus.transform)
        {
            if (Eng.name == "reversebeep")
            {
            }
        }
        GameObject.Find("UIManager").GetComponent<UIManager>().ShowLevelFail();
    }




    public Slider damageSlider;
    public GameObject timeBarDamge;

    public Material skybox1, skybox2;
    public void ShowTrafficText(float damage)
    {
        // Each hit takes damage off the slider. At 0 or below, the game-over text is set first and
        // then LevelFailed runs.
        damageSlider.value = damageSlider.value - damage;
        print("DAMAGE HIT");
        if (damageSlider.value <= 0)
        {
            gameoverTextGM = "Truck Crashed";
            LevelFailed();
        }
    }
    /// <summary>
    /// This helper hides the given object after 2 seconds; ShowWarningText uses it for WarningText.
    /// </summary>
    IEnumerator HideTrafficText(GameObject Obj)
    {
        yield return new WaitForSeconds(2f);
        Obj.SetActive(false);
    }



    public AudioSource dooropen;
    public AudioSource doorclose;
    GameObject BGSound;

   
    public GameObject ItsManager;
    public GameObject ItsSpawner;

    public GameObject WarningText;
    public void ShowWarningText()
    {
        WarningText.SetActive(true);
        StartCoroutine(HideTrafficText(WarningText));
    }

    public GameObject loadingImage;
    public GameObject controller;
    public GameObject endingCam;
    public GameObject CurrentAnimal;
    /// <summary>
    /// Switches to the animal camera, makes the vehicle's rigidbody kinematic and swaps the level's
    /// still animal for its moving copy. Both animal child lists are indexed by CurrentLevelNum -
    /// 1.
    /// </summary>
    public void TruckReached()
    {
        CameraMain.GetComponent<Camera>().farClipPlane = 100f;
        AnimalCam.SetActive(true);
        // A speed of -0.5, starting from time equal to the clip length, plays the clip from end to
        // start at half rate. A 2-second clip takes 4 seconds this way.
        Bus.transform.FindChild("truck").GetComponent<Animation>()["close"].speed = -0.5f;
        Bus.transform.FindChild("truck").GetComponent<Animation>()["close"].time = Bus.transform.FindChild("truck").GetComponent<Animation>()["close"].length;
        Bus.transform.FindChild("truck").GetComponent<Animation>().Play();
        CurrentLevelObject.transform.FindChild("AnimalEnd").gameObject.SetActive(true);
        controller.SetActive(true);
        Bus.rigidbody.isKinematic = true;
        Bus.transform.FindChild("Animals").GetChild(CurrentLevelNum - 1).gameObject.SetActive(false);
        Bus.transform.FindChild("AnimalsMove").GetChild(CurrentLevelNum - 1).gameObject.SetActive(true);
        CurrentAnimal = Bus.transform.FindChild("AnimalsMove").GetChild(CurrentLevelNum - 1).gameObject;
        // The animal is detached so it moves on its own instead of with the vehicle.
        CurrentAnimal.transform.parent = null;
    }

    /// <summary>
    /// The ending camera takes AnimalCam's position and rotation, Update starts orbiting it, animal
    /// movement is stopped and CheckLevelEnd runs 3 seconds later.
    /// </summary>
    public void HorseReached()
    {
        GameObject.Find("Sounds").transform.FindChild("Levelcompletesound").GetComponent<AudioSource>().Play();

        endingCam.transform.position = AnimalCam.transform.position;
        endingCam.transform.rotation = AnimalCam.transform.rotation;
        AnimalCam.SetActive(false);
        endingCam.SetActive(true);
        GameObject.Find("CanMove").GetComponent<CanMoveAnimal>().canMove = false;
        CurrentAnimal.animation.CrossFade("Idle");

        CanRotateEnd = true;
        controller.SetActive(false);
        Invoke("CheckLevelEnd", 3f);
    }

    bool CanRotateEnd = false;
    void Update()
    {
        if (CanRotateEnd)
        {
            // The camera turns 1 degree per frame around the animal's up axis, so its speed
            // follows the frame rate: at 60 fps a full circle takes 6 seconds.
            endingCam.transform.RotateAround(CurrentAnimal.transform.position, CurrentAnimal.transform.up, 1);
        }
    }


    public GameObject AnimalCam;
    public string gameoverTextGM;

    public void ChangeCamTarget()
    {
        // The target switches between CamPos and the vehicle; any other current target switches to
        // CamPos.
        currentCamTarget = (currentCamTarget == CamPos) ? Bus : CamPos;
    }
}
