/*
 * Drives a train unit's engine, air brake, bell and horn sounds. Two callbacks, each repeating
 * five times a second, handle the engine and brake sounds. One sets engine pitch from the throttle
 * and stops for good once the unit derails. The other turns brake lever motion into an air flow
 * level that sets the brake hiss volume and leaks 0.1 per tick. The bell and horn are toggled or
 * set on demand.
 */
using UnityEngine;

public class engineAudio : MonoBehaviour {

	public trainUnit unit;
	public AudioSource sndEngine;
	public AudioSource sndAirbrake;
	public AudioSource sndBell;
	public AudioSource sndHorn;
	private float brakeLeverShift;
	private float lastBrake = 1;
	private float airFlowLevel;
	private int hornState;

	// Use this for initialization

	void Start ()
	{
		sndEngine.Play ();

		InvokeRepeating("engineSound",0f,0.2f);
		InvokeRepeating("airBrakeSound",0f,0.2f);
	}

	void engineSound () // bind engine pitch to throttle
	{
		sndEngine.pitch = 1 + ((Mathf.Abs(unit.tAxis))/2);

		if (unit.derailed)
		{
			sndEngine.Stop();
			CancelInvoke("engineSound");
		}
	}

	void airBrakeSound ()
	{
		brakeLeverShift = Mathf.Abs(unit.bAxis - lastBrake);
		lastBrake = unit.bAxis;
		
		if (brakeLeverShift > 0)
		{
			// Example: moving the brake from 1 to 0.6 from rest adds 0.4, which gives volume 0.8
			// for that tick before the level leaks to 0.3.
			airFlowLevel = Mathf.Clamp(airFlowLevel + brakeLeverShift, 0, 1);
		}
		
		if (airFlowLevel > 0)
		{	
			sndAirbrake.volume = (airFlowLevel * 2);
			if (!sndAirbrake.isPlaying)
			{
				sndAirbrake.Play();
			}
		}
		else
		{
			sndAirbrake.Stop();
		}

		// natural leaking of pressure
		airFlowLevel = Mathf.Clamp(airFlowLevel - 0.1f, 0, 1);
	}


	public void setBell ()
	{
		if (sndBell.isPlaying)
		{
			sndBell.Stop();
		}
		else
		{
			sndBell.Play();
		}
	}

	public void setHorn (float str)
	{
		sndHorn.volume = str;
	}

	public void startHorn ()
	{
		sndHorn.Play();
	}

	public void stopHorn ()
	{
		sndHorn.Stop();
	}
}
