using UnityEngine;

public class lookAtPlayer : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {
		transform.LookAt(gpControl.oo.player);
	}
}
