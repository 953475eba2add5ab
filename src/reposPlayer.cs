/*
 * Puts the player at this cab and gives gpControl its unit and train before setting up controls.
 */
using UnityEngine;

public class reposPlayer : MonoBehaviour {

	public void enterCab ()
	{
		trainUnit tu = GetComponentInParent<trainUnit>();
		gpControl.oo.player.position = transform.position;
		gpControl.oo.plrEngine = tu;
		gpControl.oo.plrTrain = tu.myTrain;
		gpControl.oo.setupTrainControls();
	}
}
