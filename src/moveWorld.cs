/*
 * Each physics step, once the player is more than 200 units from the origin, moves the player and
 * every move-tagged object back by the player's horizontal offset, leaving the player at x and z
 * zero.
 */
using UnityEngine;

public class moveWorld : MonoBehaviour {

	public Transform playerTransform;
	private Vector3 resetValue;

	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
	RelocateUpdate ();
	}

	void RelocateUpdate ()
	{
		resetValue = playerTransform.position;
		resetValue.y = 0;
		if (playerTransform.position.magnitude > 200)
		{
			playerTransform.position =  playerTransform.position - resetValue;
			GameObject[] allPoints = GameObject.FindGameObjectsWithTag("move");
			foreach (GameObject point in allPoints)
			{
				point.transform.position =  point.transform.position - resetValue;
			}
		}
	}

}
