/*
 * Reacts to the vehicle's collisions: hits on traffic or damage objects report damage to
 * GameManager, and touching the Water00 object fails the level.
 */
using UnityEngine;

public class TrafficCollision : MonoBehaviour {

    bool isTextActive;
    GameManager GM;
    float carHealth;
    float damageConstant;
	// Use this for initialization
	void Start () {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        damageConstant = 0.01f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision col)
    {
        print(col.gameObject.name);
        if (col.gameObject.tag == "TrafficCar"||col.gameObject.tag == "DamageObject")
        {
            print("Traffic Collision");
            if (!isTextActive)
            {
                // Damage scales with impact speed, so a relative speed of 20 units per second
                // gives 0.01 × 20 = 0.2.
                GM.ShowTrafficText(damageConstant * col.relativeVelocity.magnitude);
                
                print(damageConstant*col.relativeVelocity.magnitude);
            }
        }
        else if (col.gameObject.name == "Water00" && GM.gameState == GameManager.GameState.InGame)
        {
            print("CALL UNITY");
            // Making Water00 a trigger lets the vehicle pass into it, so later contact arrives
            // through OnTriggerEnter below.
            col.gameObject.GetComponent<BoxCollider>().isTrigger = true;
            GM.gameoverTextGM = "Truck Crashed";
            GM.LevelFailed();
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Water00")
        {
                        GM.gameoverTextGM = "Truck Crashed";
            // This path also freezes time before the level fails.
            Time.timeScale = 0;
            GM.LevelFailed();
        }
    }
}
