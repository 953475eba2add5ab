using UnityEngine;

public class speedo : MonoBehaviour {

	public Rigidbody rb;

	// Use this for initialization
	void Start () {
	}

	void Update ()
	{
		// Writes the speed in units per second to the log every frame.
		print (rb.velocity.magnitude);
	}

}
