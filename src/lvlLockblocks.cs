/*
 * Registers this object as the controller's lock block container during Awake.
 */
using UnityEngine;

public class lvlLockblocks : MonoBehaviour {

	void Awake ()
	{
		gpControl.oo.lbContainer = this.gameObject;
	}
}
