/*
 * Every 10 seconds, if the player is more than 2000 units from the origin, shifts the player,
 * every move-tagged object and each MGO entry back by the player's horizontal position, which
 * keeps relative positions and heights unchanged.
 */
using UnityEngine;

public class moveObjects : MonoBehaviour {

	public GameObject[] MGO;
	private Vector3 resetValue;

	// Use this for initialization
	void Start () {
	InvokeRepeating ("RelocateUpdate", 1, 10);
	}
	
	void FixedUpdate () {
	
	}

	void RelocateUpdate ()
	{
		resetValue = gpControl.oo.player.position;
		resetValue.y = 0;
		Debug.Log(gpControl.oo.player.position.magnitude );
		if (gpControl.oo.player.position.magnitude  > 2000 )
		{
			gpControl.oo.player.position =  gpControl.oo.player.position - resetValue;
			GameObject[] allPoints = GameObject.FindGameObjectsWithTag("move");
			foreach (GameObject point in allPoints)
			{
				point.transform.position =  point.transform.position - resetValue;
			}
			foreach (GameObject point2 in MGO)
			{
				point2.transform.position =  point2.transform.position - resetValue;
			}
		}
	}
}
