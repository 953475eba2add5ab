/*
 * Sets the sky cycle's hour from the saved options and enables time progression only if that
 * option is set.
 */
using UnityEngine;

public class gpOptions : MonoBehaviour {


	// Use this for initialization
	void Start () {

		TOD_Sky.Instance.Cycle.Hour = DATA.oo.optHour;

		if (DATA.oo.optAdvTime )
		{
			TOD_Sky.Instance.GetComponent<TOD_Time>().ProgressTime = true;
		}
		else
		{
			TOD_Sky.Instance.GetComponent<TOD_Time>().ProgressTime = false;
		}
	}
}
