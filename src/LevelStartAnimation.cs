/*
 * Plays the intro cutscene before the animal task, driven by flags checked in Update and a chain
 * of coroutines. The player walks to PlayerDest, then player and farmer turn to face each other
 * and the first dialogue plays with typed subtitles. On levels 1, 2, 5, 6 and 9 the farmer then
 * walks to FarmerDest with the player following, turns, speaks the second dialogue and, when that
 * clip ends, starts the animal game through AnimalGameManager. On other levels the drive scene
 * starts instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelStartAnimation : MonoBehaviour
{
    GameObject Farmer;
    GameObject Player;
    GameObject FarmerDest;
    GameObject PlayerDest;
    NavMeshAgent FarmerAgent;
    NavMeshAgent PlayerAgent;
    bool isMoving;
    bool isPlayerReached;
    bool isFarmerReached;
    AudioSource PlayerReachedSound;
    AudioSource FarmerReachedSound;
    private AnimalGameManager AGM;

    void Start()
    {
        AGM = GameObject.Find("AnimalGameManager").GetComponent<AnimalGameManager>();
        Farmer = transform.FindChild("Farmer").gameObject;
        Player = transform.FindChild("Player").gameObject;
        FarmerDest = transform.FindChild("FarmerDest").gameObject;
        PlayerDest = transform.FindChild("PlayerDest").gameObject;
        PlayerAgent = Player.GetComponent<NavMeshAgent>();
        FarmerAgent = Farmer.GetComponent<NavMeshAgent>();
        PlayerReachedSound = transform.FindChild("PlayerReachedDialogue").GetComponent<AudioSource>();
        FarmerReachedSound = transform.FindChild("FarmerReachedDialogue").GetComponent<AudioSource>();
        Farmer.GetComponent<Animator>().SetBool("Sit", true);
        StartCoroutine(StartMovePlayer());
    }

    void Update()
    {
        // pathPending is checked so the frames after SetDestination, before a path exists, are not
        // taken as arrival. PlayerReachedFarmer clears isMoving, so this fires only once.
        if (isMoving && !PlayerAgent.pathPending && PlayerAgent.remainingDistance <= PlayerAgent.stoppingDistance)
        {
            PlayerReachedFarmer();
        }
        if (isPlayerReached&&!isFarmerReached)
        {
            // The player's destination is refreshed every frame so the player trails the walking
            // farmer, stopping 5 units away.
            PlayerAgent.SetDestination(Farmer.transform.position);
            if (FarmerAgent.remainingDistance <= FarmerAgent.stoppingDistance)
            {
                FarmerReachedAnimal();
            }
        }
        // The child TweenPosition runs only while the agent is moving.
        if (PlayerAgent.velocity != Vector3.zero)
        {
            Player.GetComponentInChildren<TweenPosition>().enabled = true;
        }
        else
        {
            Player.GetComponentInChildren<TweenPosition>().enabled = false;
        }
           
    }
    void PlayerReachedFarmer()
    {
        isMoving = false;
        Farmer.transform.LookAt(Player.transform);
        // LookAt can tilt the body, so only the yaw is kept and both characters stay upright.
        Farmer.transform.eulerAngles = new Vector3(0, Farmer.transform.eulerAngles.y, 0);
        PlayerAgent.enabled = false;
        Player.transform.LookAt(Farmer.transform);
        Player.transform.eulerAngles = new Vector3(0, Player.transform.eulerAngles.y, 0);
        Farmer.GetComponent<Animator>().SetBool("Sit", false);
        Farmer.GetComponent<Animator>().SetBool("TalkStand", true);
        StartCoroutine(FarmerToAnimal());
    }

    void FarmerReachedAnimal()
    {
        isFarmerReached = true;
        Farmer.GetComponent<Animator>().applyRootMotion = true;
        Farmer.GetComponent<Animator>().SetFloat("Speed", 0f);
        // With root motion on, Direction 90 during the 1.25 seconds of StopTurnFarmer lets the
        // animation turn the farmer in place before Direction returns to 0.
        Farmer.GetComponent<Animator>().SetFloat("Direction", 90f);
        StartCoroutine(StopTurnFarmer());
    }
    IEnumerator StopTurnFarmer()
    {
        yield return new WaitForSeconds(1.25f);
        Farmer.GetComponent<Animator>().SetFloat("Direction", 0f);
        FarmerAgent.enabled = false;
        yield return new WaitForSeconds(1f);
        Farmer.GetComponent<Animator>().SetBool("TalkStand", true);
        FarmerReachedSound.Play();
        StartCoroutine(writeText(AGM.Subtitles, AGM.Dialog2[AGM.CurrentLevelNum - 1], 0.035f));
        StartCoroutine("AnimalMoveStart");
    }

    IEnumerator AnimalMoveStart()
    {
        // The wait lasts the full clip length, so the animal game starts only after the farmer
        // finishes speaking.
        yield return new WaitForSeconds(FarmerReachedSound.clip.length);
        AGM.Subtitles.text = string.Empty;
        AGM.StartAnimalGame();
    }
    IEnumerator FarmerToAnimal()
    {
        yield return new WaitForSeconds(1f);
        PlayerReachedSound.Play();
        PlayerAgent.enabled = true;
        // The dialogue arrays are indexed by CurrentLevelNum - 1, so level 1 uses entry 0.
        StartCoroutine(writeText(AGM.Subtitles, AGM.Dialog1[AGM.CurrentLevelNum-1], 0.035f));
        yield return new WaitForSeconds(PlayerReachedSound.clip.length);
        AGM.Subtitles.text = string.Empty;
        // Only these levels walk the farmer to FarmerDest; every other level goes straight to the
        // drive scene.
        if (AGM.CurrentLevelNum == 1 || AGM.CurrentLevelNum == 2 || AGM.CurrentLevelNum == 5 || AGM.CurrentLevelNum == 6 || AGM.CurrentLevelNum == 9)
        {
            Farmer.GetComponent<Animator>().SetBool("TalkStand", false);
            yield return new WaitForSeconds(.5f);
            Farmer.GetComponent<Animator>().applyRootMotion = false;
            Farmer.GetComponent<Animator>().SetFloat("Speed", 1.0f);
            FarmerAgent.SetDestination(FarmerDest.transform.position);
            yield return new WaitForSeconds(1f);
            PlayerAgent.stoppingDistance = 5.0f;
            isPlayerReached = true;
        }
        else
        {
            StartCoroutine(AGM.CallDriveScene());
        }
    }

    IEnumerator StartMovePlayer()
    {
        yield return new WaitForSeconds(1f);
        PlayerAgent.SetDestination(PlayerDest.transform.position);
        isMoving = true;
    }

    /// <summary>
    /// The text is built one character per step and then written in full once more. For example, a
    /// 40-character line at 0.035 seconds per step takes about 1.4 seconds.
    /// </summary>
    IEnumerator writeText(Text obj, string text, float speed)
    {
        string gradualText = string.Empty;
        obj.text = "_";
        for (int i = 0; i < text.Length; i++)
        {
            gradualText += text[i];
            obj.text = gradualText;
            yield return new WaitForSeconds(speed);
        }
        obj.text = text;
    }
}
