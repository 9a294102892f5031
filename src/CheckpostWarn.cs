using UnityEngine;

public class CheckpostWarn : MonoBehaviour 
{
	GameManager GM;
	// Use this for initialization
	void Start () 
	{
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Turns itself off after the first warning so each checkpoint warns only once.
	/// </summary>
	void OnTriggerEnter(Collider Col)
	{
		if(Col.tag == "Player")
		{
			GM.ShowWarningText();
			gameObject.SetActive(false);
		}
	}
}
