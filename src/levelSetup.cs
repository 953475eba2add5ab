using UnityEngine;

public class levelSetup : MonoBehaviour {

	public GameObject[] levelStuff;
	public int[] lvlPlrSpawnPoint;
	public Transform[] plrSpawnPoints;

	// Use this for initialization
	void Start ()
	{
		if (DATA.oo != null) // use data lvl to enable level specific content
		{
			levelStuff[DATA.oo.lvl].SetActive(true);
			gpControl.oo.jumpToStart(plrSpawnPoints[lvlPlrSpawnPoint[DATA.oo.lvl]]);

		}		
		else // use default level 
		{
			gpControl.oo.jumpToStart(plrSpawnPoints[lvlPlrSpawnPoint[0]]);
		}	
	}

}
