/*
 * Drives one bus stop or pickup point: a trigger zone that fills a progress image while the player
 * stays inside for about one second, then halts the bus, runs the stop sequence and reports to
 * GameManager. The trigger callbacks share curr_time and isDone, and once isDone is set they
 * ignore the player. On completion, BrakeBus applies the brake after 0.2 seconds, and
 * StartDogAnimation waits for the stop sound's length plus one second before lifting the barrier,
 * restoring controls and calling StopDone. PlayStudentAnimation spawns passengers beside the bus
 * and moves the side camera to the Campos child, and ChangeCam hands the view back six seconds
 * later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StopCollision : MonoBehaviour
{

    /// <summary>
    /// Set once the one-second hold completes, after which all three trigger callbacks ignore the
    /// player.
    /// </summary>
    public bool isDone;
    GameManager GM;
    /// <summary>
    /// isRight picks the bus side a spawned passenger appears on, and OnTriggerStay recomputes it
    /// every frame from the approach direction.
    /// </summary>
    bool CanMove, MoveManOut1, MoveManOut2, isRight;
    UIManager UI_Manager;
    UIController UI_Controller;
    GameObject SideCam;
    GameObject MainCamera;
    bool CanLookat;
    /// <summary>
    /// Says which side of the road this stop sits on, relative to its own forward axis.
    /// </summary>
    public bool isOnRight;
    /// <summary>
    /// Camera mode saved at completion so that ChangeCam can restore UI_Controller.CamPos.
    /// </summary>
    int LastCamPos;
    public GameObject parkingImage;
    /// <summary>
    /// Seconds the player has held inside the zone, and the fill amount is this value divided by
    /// one second.
    /// </summary>
    float curr_time;
    Quaternion originalBusRotation;
    bool canMoveDog;
    AudioSource StopTruckSound, GoSound;
    GameObject MAN;

    // Use this for initialization
    void Start()
    {
        // These lookups need scene objects named GameManager, UIManager, UIController and Sounds,
        // and a missing one makes GetComponent throw on null.
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        UI_Manager = GameObject.Find("UIManager").GetComponent<UIManager>();
        UI_Controller = GameObject.Find("UIController").GetComponent<UIController>();
        SideCam = GM.SideCam;
        parkingImage = GM.parkingImage;

        StopTruckSound = GameObject.Find("Sounds").transform.FindChild("StopTruck").GetComponent<AudioSource>();
        GoSound = GameObject.Find("Sounds").transform.FindChild("GoTruck").GetComponent<AudioSource>();
    }


    void Update()
    {
        if (CanMove)
            foreach (Transform child in gameObject.transform)
            {
            }

        if (CanLookat && SideCam)
            SideCam.transform.LookAt(MAN.transform.position);

        if (canMoveDog)
        {
            // Moves the Dog child two units per second along its own forward axis.
            transform.FindChild("Dog").Translate(0f, 0f, 2f * Time.deltaTime);
        }
    }


    void PlayStudentAnimation()
    {

        // Pickup levels only set child animator speeds, while other levels spawn passengers from
        // the bus.
        if (GM.PickupLevel)
        {
            Animator[] anims = gameObject.GetComponentsInChildren<Animator>();
            foreach (Animator anim in anims)
            {
                anim.SetFloat("Speed", .6f);
            }


            foreach (Transform child in gameObject.transform)
            {
                if (child.name == "Campos")
                {
                    SideCam.transform.position = child.transform.position;
                    SideCam.transform.rotation = child.transform.rotation;
                    SideCam.GetComponent<Camera>().depth = 1;
                    UI_Manager.DisableGamePlayUI();
                    UI_Controller.isBrake(true);
                    StartCoroutine("ChangeCam");
                }
            }

            CanMove = true;
        }
        else
        {

            // A StopPoint spawns two passengers 1.7 seconds apart, and any other tag spawns one.
            if (gameObject.tag == "StopPoint")
            {
                print("STOP POINTTTT");
                MakeMan1();
                Invoke("MakeMan1", 1.7f);
            }
            else
            {
                print("HOME POINTTTT");
                MakeMan1();
            }

            foreach (Transform child in gameObject.transform)
            {
                if (child.name == "Campos")
                {
                    SideCam.transform.position = child.transform.position;
                    SideCam.transform.rotation = child.transform.rotation;
                    SideCam.GetComponent<Camera>().depth = 1;

                    UI_Manager.DisableGamePlayUI();
                    UI_Controller.isBrake(true);
                    StartCoroutine("ChangeCam");
                }
            }
        }
        // Hiding the marker and ground, then disabling the collider and renderer, keeps the zone
        // from firing again before GameManager is told.
        transform.FindChild("stopicon").gameObject.SetActive(false);
        transform.FindChild("ground 16").gameObject.SetActive(false);

        GetComponent<BoxCollider>().enabled = false;
        gameObject.renderer.enabled = false;
        GM.StopDone();
    }
    void MakeMan1()
    {
        // Random.Range with int arguments excludes the upper bound, so rnd is 1, 2 or 3 and the
        // Resources prefab is Man1, Man2 or Man3.
        int rnd = Random.Range(1, 4);
        GameObject man = Instantiate(Resources.Load("Man" + rnd)) as GameObject;
        MAN = man;
        // Bus child 1 is the right-side spawn anchor and child 2 the left.
        if (isRight)
        {
            man.transform.position = GM.Bus.transform.GetChild(1).position;
            man.transform.rotation = GM.Bus.transform.GetChild(1).rotation;
        }
        else
        {
            man.transform.position = GM.Bus.transform.GetChild(2).position;
            man.transform.rotation = GM.Bus.transform.GetChild(2).rotation;
        }
        // Freezing every constraint stops physics from moving the passenger, which is destroyed
        // four seconds later.
        if (man.GetComponent<Rigidbody>().constraints != RigidbodyConstraints.FreezeAll)
        {
            man.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        }
        man.GetComponent<Animator>().SetFloat("Speed", .5f);
        MoveManOut1 = true;
        Destroy(man, 4);
    }
    void OnTriggerEnter(Collider ColObj)
    {
        if (ColObj.tag == "Player" && !isDone)
        {
            parkingImage.GetComponent<Image>().fillAmount = 0;
            parkingImage.SetActive(true);
        }

    }
    void OnTriggerStay(Collider ColObj)
    {
        if (ColObj.tag == "Player" && !isDone)
        {
            print("STOP DONE");


            // The angle between the player-to-stop vector and the stop's forward gives the
            // approach direction. Under 90 degrees isRight copies isOnRight, and over 90 it is
            // inverted. For example, a player coming from behind the stop along its forward axis
            // gives about 0 degrees, so with isOnRight true isRight becomes true. At exactly 90
            // degrees the old value stays.
            Vector3 toStop = transform.position - ColObj.transform.position;
            Vector3 forward = transform.forward;
            float angle = Vector3.Angle(toStop, forward);

            if (angle < 90)
            {
                if (isOnRight)
                {
                    isRight = true;
                }
                else
                {
                    isRight = false;
                }
            }
            else if (angle > 90)
            {
                if (isOnRight)
                {
                    isRight = false;
                }
                else
                {
                    isRight = true;
                }
            }

            // The fill grows while curr_time is at most 1, so the hold lasts just over a second.
            // The else branch clamps it to 1 and finishes the stop.
            if (curr_time <= 1)
            {
                curr_time += Time.deltaTime;
                parkingImage.GetComponent<Image>().fillAmount = curr_time / 1;
            }
            else
            {
                LastCamPos = UI_Controller.CamPos;
                curr_time = 1;
                parkingImage.GetComponent<Image>().fillAmount = curr_time / 1;
                parkingImage.SetActive(false);
                isDone = true;
                print("STOPPED " + GM.Bus.transform.position);
                // ChangeCam restores this rotation.
                originalBusRotation = GM.Bus.transform.rotation;
                // Zeroing velocity halts the bus at once.
                GM.Bus.GetComponent<Rigidbody>().velocity = Vector3.zero;
                StartCoroutine("BrakeBus");
                StartCoroutine("StartDogAnimation");
            }


        }
    }

    void OnTriggerExit(Collider ColObj)
    {
        if (ColObj.tag == "Player" && !isDone)
        {
            // Leaving before completion throws away the progress, so the hold starts again from
            // zero.
            curr_time = 0;
            parkingImage.GetComponent<Image>().fillAmount = 0;
            parkingImage.SetActive(false);
        }

    }

    IEnumerator StartDogAnimation()
    {
        // The wait equals the stop truck sound's clip length, so StopTruckSound needs a clip
        // assigned.
        yield return new WaitForSeconds(StopTruckSound.clip.length);
        PlayDogAnimation();
    }

    void PlayDogAnimation()
    {
        StartCoroutine("StopDogMove");
    }

    IEnumerator StopDogMove()
    {
        yield return new WaitForSeconds(1f);
        // The barrier's Box002 child plays its rotation tween as the brake and gameplay UI are
        // released.
        transform.FindChild("barrier").FindChild("Box002").GetComponent<TweenRotation>().PlayForward();
        UI_Controller.isBrake(false);
        UI_Manager.EnableGamePlayUI();
        transform.FindChild("stopicon").gameObject.SetActive(false);
        transform.FindChild("ground 16").gameObject.SetActive(false);
        GetComponent<BoxCollider>().enabled = false;
        GM.StopDone();
    }

	/// <summary>
	/// Opens the bus door after half a second and starts the passenger sequence two seconds after
	/// that.
	/// </summary>
	IEnumerator StartAnimations()
	{
		yield return new WaitForSeconds(.5f);
		GM.BusDoor["Door"].speed = 1f;
		GM.BusDoor.Play();
        GM.dooropen.Play();
		
		yield return new WaitForSeconds(2f);
		
		PlayStudentAnimation();
	}
    /// <summary>
    /// Releases the brake after three seconds. Three seconds later it restores the UI, the saved
    /// bus rotation, the camera target and the saved camera mode.
    /// </summary>
    IEnumerator ChangeCam()
    {
        yield return new WaitForSeconds(3);

        UI_Controller.isBrake(false);
        yield return new WaitForSeconds(3f);
        UI_Manager.EnableGamePlayUI();
        GM.Bus.transform.rotation = originalBusRotation;
        GM.ChangeCamTarget();
        UI_Controller.CamPos = LastCamPos;
    }
    IEnumerator BrakeBus()
    {
        yield return new WaitForSeconds(.2f);
        UI_Controller.isBrake(true);
    }
}
