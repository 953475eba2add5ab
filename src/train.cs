using UnityEngine;
using System.Collections.Generic;

public class train : MonoBehaviour {

	public List<trainUnit> units; // front first
	public float tAxis;
	public float bAxis;
	public float rAxis;
	public bool pBrake;

	void Start ()
	{
		gpControl.oo.trains.Add(this);
		foreach (trainUnit tu in units)
		{
			tu.myTrain = this;
		}
	}

	void FixedUpdate ()
	{
		foreach (trainUnit tu in units)
		{
			// The reverser gives the throttle its direction; the parking brake holds full brakes.
			tu.tAxis = tAxis * rAxis;
			tu.bAxis = pBrake ? 1 : bAxis;
		}
	}
}
