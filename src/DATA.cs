using UnityEngine;

public class DATA : MonoBehaviour {

	// Options handed over by the menu scene.
	public static DATA oo;
	public int lvl;
	public float optHour;
	public bool optAdvTime;

	void Awake ()
	{
		oo = this;
	}
}
