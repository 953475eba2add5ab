/*
 * Applies the yard material for the given id to each indicator and decrements yardLoads.
 */
using UnityEngine;

public class destAgent : MonoBehaviour {

	public int did;
	public MeshRenderer[] ind;

	public void setUp (int id)
	{
		did = id;
		foreach (MeshRenderer mr in ind)
		{
			mr.material = gpControl.oo.lvlScript.yardInd[did];
		}
		gpControl.oo.lvlScript.yardLoads--;
	}

}
