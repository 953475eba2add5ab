/*
 * A third-person camera that, each LateUpdate, eases its yaw and height toward the target's and
 * places itself distance units behind the target before looking at it. setMode switches between
 * mode 0, which follows the player's camTarget at close range, and mode 1, which trails the first
 * unit of the player's train with the sensor object active. The player script feeds changeH and
 * changeA with axis input each physics step, and they adjust the height or the yaw offset
 * depending on the mode.
 */
using UnityEngine;

public class camFollow : MonoBehaviour
{
	public float adjust;
	public GameObject sensor;
	public int mode;
	public int view;
	

	void Start ()
	{
	}

	void LateUpdate ()
	{
		if (!target)
			return;
	
		float wantedRotationAngle = target.eulerAngles.y + adjust;
		float wantedHeight = target.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight	= Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x, currentHeight ,transform.position.z);
		transform.LookAt (target);
	}

	public void changeH (float inputH)
	{
		if (mode == 0) // normal cam
		{
			if (inputH != 0 ) // if any axis is activated
			{
				// In mode 0 the height is a small offset clamped to -0.1 to 0.1; with no input it
				// drifts back toward 0.02 at 0.1 per second.
				height = Mathf.Clamp(height - (inputH/10) * Time.fixedDeltaTime,-0.1f,0.1f);
			}
			else if ( height > 0.02f)
			{
				height = Mathf.Clamp(height - 0.1f * Time.fixedDeltaTime,0.02f,0.1f);
			}
			else if (height < 0.02f)
			{
				height = Mathf.Clamp(height + 0.1f * Time.fixedDeltaTime,-0.1f,0.02f);
			}
		}
		else
		{
			height = Mathf.Clamp(height + (inputH *6) * Time.fixedDeltaTime,0,10);
		}
	}

	public void changeA  (float inputA)
	{
		if (mode == 1)
		{
			adjust += (inputA * 90) * Time.fixedDeltaTime;
		}
	}

	public void setMode (int m)
	{
		if(m == 0)
		{
			sensor.SetActive(false);
			mode = 0;
			target = gpControl.oo.player.GetComponent<characterX>().camTarget;
			distance = 0.1f;
			adjust = 0;
		}
		else if (m == 1)
		{
			mode = 1;
			target = gpControl.oo.plrTrain.units[0].transform;
			distance = 15;
			height = 6;
			adjust = 45;
			sensor.SetActive(true);
		}
	}


	public Transform target;

	public float distance = 10.0f;
	
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	

}
