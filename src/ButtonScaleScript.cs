using UnityEngine;

public class ButtonScaleScript : MonoBehaviour 
{
	Vector3 originalScale;
	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{	
	}

	/// <summary>
	/// Stores the scale before shrinking to 85%, so a 1.0 button shows at 0.85; pressing twice
	/// before release would store the shrunk size.
	/// </summary>
	public void ScaleDown(GameObject button)
	{
		originalScale = button.transform.localScale;
		button.transform.localScale = button.transform.localScale * 0.85f;
	}

	public void ScaleUp(GameObject button)
	{
		button.transform.localScale = originalScale;
	}
}
