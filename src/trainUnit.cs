using UnityEngine;

public class trainUnit : MonoBehaviour {

	public train myTrain;
	public float tAxis;
	public float bAxis;
	public float power; // 0 for cars
	public float brakes;
	public float topSpeed;
	public float speed; // km/h
	public Transform exitPos;
	public engineAudio engSounds;
	public engineLights engLights;
	public bool calcDeltaRot;
	public float deltaRotY;
	public bool derailed;
	private Rigidbody RB;
	private float lastRotY;

	void Awake ()
	{
		RB = GetComponent<Rigidbody>();
		lastRotY = transform.eulerAngles.y;
	}

	void FixedUpdate ()
	{
		speed = RB.velocity.magnitude * 3.6f;

		// Yaw change since the last step, negated so a rider turning by -deltaRotY turns with the car.
		if (calcDeltaRot)
		{
			deltaRotY = Mathf.Repeat(lastRotY - transform.eulerAngles.y + 180, 360) - 180;
		}
		lastRotY = transform.eulerAngles.y;

		if (!derailed && speed > topSpeed)
		{
			derailed = true;
			gpControl.oo.setCrash();
		}
		if (!derailed)
		{
			RB.AddForce(transform.forward * tAxis * power);
		}
		RB.AddForce(-RB.velocity * bAxis * brakes, ForceMode.Acceleration);
	}

	public void manualSplit (Transform coupling)
	{
		// The coupling's end of this unit tells which neighbour is let go: units ahead of a front
		// coupling, or behind a rear one, leave in a new train.
		int i = myTrain.units.IndexOf(this);
		bool front = Vector3.Distance(coupling.position, transform.position + transform.forward) < Vector3.Distance(coupling.position, transform.position - transform.forward);
		int from = front ? 0 : i + 1;
		int count = front ? i : myTrain.units.Count - i - 1;
		if (count == 0)
		{
			return;
		}
		train nt = new GameObject("train").AddComponent<train>();
		nt.units = myTrain.units.GetRange(from, count);
		myTrain.units.RemoveRange(from, count);
	}
}
