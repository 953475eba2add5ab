/*
 * In mode 1, lifts the camera while its trigger overlaps anything, up to a height of 10.
 */
using UnityEngine;

public class camSensor : MonoBehaviour {

	public camFollow camScript;

	void OnTriggerStay  (Collider other)
	{
		if (camScript.mode == 1 ) // cab cam up
		{
			camScript.height = Mathf.Clamp(camScript.height + 6 * Time.fixedDeltaTime,0,10);
		}
	}
}
