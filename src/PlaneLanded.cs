using UnityEngine;

public class PlaneLanded : MonoBehaviour {
	
	private PlaneGameManager PLGM;
	// Use this for initialization
	void Start () {
		PLGM=GameObject.Find("GameManager").GetComponent<PlaneGameManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Animation event. Passes the end of the landing animation on to the PlaneGameManager found in
	/// Start.
	/// </summary>
	public void PlaneLandedAnimComplete () {
		
		PLGM.planeLandedanimationdone();
	}
}
