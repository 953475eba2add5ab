/*
 * The player avatar, moved through its Rigidbody by the cmX, cmZ, cmR and cmH axes. It walks at 30
 * percent speed and turns with the car while riding a train unit. Touching any collider under a
 * trainUnit makes that unit rideCar, enables its rotation tracking and counts the contact; losing
 * the last counted contact releases the car. Each physics step also forwards turn and height input
 * to the camera and writes the ridden car's speed to the speedometer text.
 */
using UnityEngine;
using System.Collections;

public class characterX : MonoBehaviour {

	public float movSpeed;
	public float rotSpeed;
	public Transform camTarget;

	private Rigidbody RB;
	private Vector3 inputs;
	private float rot;
	private float rotH;
	private Vector3 oldRot;
	private bool onCar;
	public trainUnit rideCar;
	private float rideRot;
	private int contactPoints;
	private bool canJump;
	private bool wallStop;
	private camFollow camScript;
	public Transform tt;


	// Use this for initialization
	void Awake () {

	RB = GetComponent<Rigidbody>();
	camScript = gpControl.oo.camScript;
	tt = transform;
	}

	void FixedUpdate ()
	{
		// get movement input
		inputs = Vector3.zero;
		inputs.x = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("cmX");
		inputs.z = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("cmZ");
		rot = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("cmR");
		rotH = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("cmH");
		if (wallStop) 
		{
			// For 0.1 seconds after touching a car, input is reversed and cut to a tenth, nudging
			// the player back from the contact.
			inputs.x *= -0.1f;
			inputs.z *= -0.1f;
		}



		//use character orientation
		inputs = transform.TransformDirection(inputs);

		// move
		if (onCar)
			{
				RB.MovePosition(transform.localPosition + inputs * Time.fixedDeltaTime * (movSpeed *0.3f));
			}
			else
			{
				RB.MovePosition(transform.localPosition + inputs * Time.fixedDeltaTime * movSpeed);
			}
		// rotate

		if (onCar && (Mathf.Abs(rideCar.deltaRotY) < 5))
		{
			// The car's yaw change, negated, is added to the player's turn; changes of 5 degrees
			// or more in size are ignored.
			rideRot = -rideCar.deltaRotY;
		}
		else
		{
			rideRot = 0;
		}
		Quaternion rotY = Quaternion.Euler(0f, ((rot * rotSpeed) * Time.fixedDeltaTime) + rideRot , 0f);

		RB.MoveRotation(RB.rotation * rotY);


		// reseting canjump
		canJump = false;

		// supply cam script with axis movements
		camScript.changeH(rotH);
		camScript.changeA(rot);

		if (rideCar != null)
		{
		// Rounds to one decimal: 12.34 becomes 123.4, rounds to 123, then becomes 12.3.
		gpControl.oo.txt_Speedo.text = ((Mathf.Round(rideCar.speed * 10)/10).ToString() + " KMH");
		}
		else
		{
		gpControl.oo.txt_Speedo.text = "0.0 km/h";
		}


	}
	
	void OnCollisionEnter (Collision col)
	{
		if (col.transform.GetComponentsInParent<trainUnit>().Length > 0)
		{
			rideCar = col.transform.GetComponentsInParent<trainUnit>()[0];
			rideCar.calcDeltaRot = true;
			onCar = true;
			contactPoints += 1;
			wallStop = true;
			StartCoroutine(hitWall());
		}
	}

	void OnCollisionExit (Collision col)
	{
		if (onCar && col.gameObject.GetComponentsInParent<trainUnit>().Length > 0)
		{
			contactPoints -= 1;
			if (contactPoints <= 0)
			{
				rideCar.calcDeltaRot = false;
				onCar = false;
				rideCar = null;
			}
		}
	}

	void OnCollisionStay ()
	{
		// use collision to set bool for jump
		canJump = true;
	}

	public void jump ()
	{
		if (canJump)
		{
			RB.AddRelativeForce(Vector3.up * 5, ForceMode.Impulse );
		}
	}

	IEnumerator hitWall ()
	{
		yield return new WaitForSeconds(0.1f); 
		wallStop = false;
	}
}
