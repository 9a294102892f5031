using UnityEngine;

/// <summary>
/// Shared flag read by the horse movement; AnimalGameManager clears it when loading finishes.
/// </summary>
public class CanMoveAnimal : MonoBehaviour {
	public bool canMove = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
