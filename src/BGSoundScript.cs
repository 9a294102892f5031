using UnityEngine;

/// <summary>
/// Keeps one music object across scene loads; any copy made when a scene reloads destroys itself.
/// </summary>
public class BGSoundScript : MonoBehaviour 
{
	public static BGSoundScript instance;
	void Awake()
	{
		DontDestroyOnLoad(this);
		if(instance == null)
		{
			instance = this;
		}else
		{
			Destroy(this.gameObject);
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
