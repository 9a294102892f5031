/*
 * Holds the driving input that UI buttons write, such as steering, gas, brake, gear and camera
 * mode, for other scripts to read. StopCollision and UIManager also force braking through isBrake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour {

	public GameManager GM;
	public float isAccelerate;
	public bool isBraking;

	public int CamPos;
    public GameObject UI_LevelObjective, UI_MilkSlider, UI_GearHandle;
	public float SteerValue;
    public GameObject HUDImage;

    public float gearNo;
	public bool isReverse;
	// Use this for initialization
	void Start () 
	{
		GM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		isAccelerate = 0;
		// Starts braked, so the vehicle stays held until gas or reverse is pressed.
		isBraking = true;
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void SteerRight()
	{
		print ("STEER RIGHT");
		SteerValue = .67f;
	}
	public void SteerLeft()
	{
		SteerValue  = -.67f;
	}
	public void SteerIdle()
    {
        print("STEER IDLE");
		SteerValue  = 0;
	}
    /// <summary>
    /// gearNo is 1 while gas is held, 0 after release or isBrake, and -1 after ReverseBtnPressed.
    /// </summary>
    public void HitGasDown()
	{
		gearNo = 1;
		isBraking = false;
	}

	public void HitGasUp()
	{
		isReverse = false;
		gearNo = 0;
	}
	public void Gear_Drive()
	{
		isAccelerate = 1;
		UI_GearHandle.GetComponent<RectTransform> ().localPosition = new Vector3 (24.8f, 48.7f, 0);
	}
	public void Gear_N()
	{
		isAccelerate = 0;
		UI_GearHandle.GetComponent<RectTransform> ().localPosition = new Vector3 (24.8f, -7.5f, 0);
	}
	public void Gear_Reverse()
	{
		isAccelerate = -1;
		UI_GearHandle.GetComponent<RectTransform> ().localPosition = new Vector3 (24.8f, -64.3f, 0);
	}

	public void ReverseBtnPressed()
	{
		isReverse = true;
		isBraking = false;
		gearNo = -1;
	}

	public void ReverseCam()
	{
		// Switches the camera target between the bus and its child at index 7.
		GM.currentCamTarget = GM.currentCamTarget == GM.Bus ? GM.Bus.transform.GetChild (7).gameObject : GM.Bus;
	}

	public void isBrake(bool brake)
    {
		isBraking = brake;
		gearNo = 0;
	}

    public void ChangeCamera()
    {
        // CamPos alternates between 0 and 1, and the HUD image is toggled with it.
        CamPos = CamPos == 0 ? 1 : 0;
        HUDImage.SetActive(!HUDImage.activeSelf);
    }
}
