/*
 * With DATA present, checks every 6 seconds; when yardLoads is 0 and nothing has crashed, it shows
 * the finish panel and freezes time and audio.
 */
using UnityEngine;

public class lvlControl : MonoBehaviour {

	public int yardLoads;
	public Material[] yardInd;
	public GameObject pnlFinish;

	// Use this for initialization
	void Start ()
	{
		if (DATA.oo != null)
		{
			InvokeRepeating("checkLoad", 10, 6);
		}
	}

	void checkLoad ()
	{
		if (yardLoads == 0 && !gpControl.oo.crashed)
		{
			pnlFinish.SetActive(true);
			CancelInvoke("checkLoad");
			AudioListener.pause = true;
			Time.timeScale = 0;
		}

	}
}
