using UnityEngine;

public class switchBox : MonoBehaviour {

	public int pos; // 0 = left , 1 = right
	public int[] layers; // layer for each position
	public int load; // units on the switch, counted by loadBox

	public int layer
	{
		get { return layers[pos]; }
	}

	public void switchTrack ()
	{
		// The switch can't be thrown under a train.
		if (load > 0)
		{
			return;
		}
		pos = 1 - pos;
	}
}
