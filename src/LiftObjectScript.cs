/*
 * Measures the load's height above the ground with a downward raycast every frame and reports to
 * GameManager. A drop of more than 30 units, or nothing below, fails the level. Setting the load
 * down inside the EndPoint trigger asks GameManager to end the level.
 */
using UnityEngine;

public class LiftObjectScript : MonoBehaviour
{

    GameManager GM;
    // Use this for initialization
    public bool isLifted = false;
    float hitDistance = 0f;
    bool isDone = false;
    void Start()
    {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, -transform.up, out hit))
        {
            // This keeps the last distance that hit something; the trigger and collision checks
            // below read it.
            hitDistance = hit.distance;
        }
        else
        {
            // When the ray misses there is nothing under the load, so it counts as an endless drop.
            hit.distance = Mathf.Infinity;
        }
        Debug.DrawLine(transform.position, hit.point);

        // Between 3 and 6 the load counts as lifted, and it counts as lowered again only below 2.
        // Between 2 and 3, or between 6 and 30, the previous state holds.
        if (hit.distance > 3 && hit.distance < 6)
        {
            isLifted = true;
        }
        else if (hit.distance < 2 && isLifted)
        {
            isLifted = false;
        }
        if (hit.distance > 30f)
        {
            isLifted = false;
            if (GM.gameState == GameManager.GameState.InGame)
            { 
                GM.LevelFailed();
            }
        }
    }
    void OnTriggerStay(Collider colObj)
    {
        if (colObj.tag == "EndPoint" && GM.gameState == GameManager.GameState.InGame && !isDone)
        {
            // A hitDistance under 2.2 means the load rests low enough. isDone limits this to a
            // single CheckLevelEnd call.
            if (hitDistance < 2.2f)
            {
                isDone = true;
                GM.CheckLevelEnd();
            }
        }
    }

    void OnCollisionEnter(Collision collObj)
    {
    }

    void OnCollisionStay(Collision collObj)
    {
        if (collObj.gameObject.tag == "Player" && GM.gameState == GameManager.GameState.InGame && !isDone)
        {
            // Touching the player while more than 2.5 units up marks the lifter as full.
            if (hitDistance > 2.5f)
            {
                GM.isLifterFull = true;
            }
            else
            {
                GM.isLifterFull = false;
            }
        }
    }

}
