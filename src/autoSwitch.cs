using UnityEngine;

public class autoSwitch : MonoBehaviour {

	public bool autoPush; // does this automatically switch the track ?
	public int pushPos; // 0 = left , 1 = right
	private switchBox sb;

	void Awake ()
	{
		sb = GetComponentInParent<switchBox>();
	}

	/// <summary>
	/// A unit entering the trigger can throw the switch to pushPos and then takes the switch's
	/// layer.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if (autoPush )
		{
			// Only throws when the switch is not already in the wanted position, because
			// switchTrack toggles.
			if (pushPos != sb.pos) {sb.switchTrack();}
		}
		other.gameObject.layer = sb.layer;
	}
}
