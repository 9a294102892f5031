using UnityEngine;

public class ManWalk : MonoBehaviour
{
	protected Animator animator;
	private float speed;

	private Rigidbody body;
	// Use this for initialization
	void Start ()
	{
		body = GetComponent<Rigidbody> ();
		animator = GetComponent<Animator> ();
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (animator)
		{
			if (body.constraints != RigidbodyConstraints.FreezeRotation)
			{
				body.constraints=RigidbodyConstraints.FreezeRotation;
			}
			animator.SetFloat ("Speed", 1);
		}
	}
}
