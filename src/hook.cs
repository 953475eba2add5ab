using UnityEngine;

public class hook : MonoBehaviour {

	public bool isF; // Is this hook on the front of the unit ?
	public GameObject clamp;
	public bool closed;

	// Use this for initialization
	void Start ()
	{
		clamp.SetActive(false);
		 closed = false;
	}

	void OnCollisionEnter (Collision col)
	{
		if (!closed)
		{
			if (isF && col.collider.name == "nestB"  )
			{
				clamp.SetActive(true);
				closed = true;
			}
			else if (!isF && col.collider.name == "nestF")
			{
				clamp.SetActive(true);
				closed = true;
			}
		}
	}
}
