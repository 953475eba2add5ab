/*
 * Places map pins by scaling the world x and z offsets from the map center mc, over a 5000 by 5000
 * area, to the panel's size. setMap repeats every second while the map panel is open. selTrain
 * cycles through the controller's train list, wrapping at both ends, and pins the chosen train's
 * first unit.
 */
using UnityEngine;
using UnityEngine.UI;

public class map : MonoBehaviour {

	public Transform mc;
	public Transform pos1;
	public RectTransform pin1;
	public RectTransform mapPan;
	public GameObject pnlMap;
	public RectTransform tsPin;
	private Transform tPos;
	private int tSel;
	private float wdX = 5000;
	private float wdY = 5000;
	// Use this for initialization
	void Start () {
	


	}


	public void setMap ()
	{
		float panW = mapPan.rect.width;
		float panH = mapPan.rect.height;

		float wdx = pos1.position.x - mc.position.x;
		float wdz = pos1.position.z - mc.position.z;

		// Example: an x offset of 2500 on a 400-wide panel puts the pin at 200.
		pin1.anchoredPosition = new Vector2(panW * (wdx/wdX), panH * (wdz/wdY));


		if(pnlMap.activeSelf)
		{
			Invoke ("setMap", 1);
		}
	}

	public void selTrain (int d)
	{
		tSel += d;
	
		if (tSel >= gpControl.oo.trains.Count)
		{
			tSel = 0;
		}
		else if (tSel < 0)
		{
			tSel = gpControl.oo.trains.Count - 1;
		}

		tPos = gpControl.oo.trains[tSel].units[0].transform;
		float panWt = mapPan.rect.width;
		float panHt = mapPan.rect.height;
		
		float wdx1 = tPos.position.x - mc.position.x;
		float wdz1 = tPos.position.z - mc.position.z;
		
		tsPin.anchoredPosition = new Vector2(panWt * (wdx1/wdX), panHt * (wdz1/wdY));
	}

	public void jumpTrain ()
	{
		gpControl.oo.jumpToTrain(gpControl.oo.trains[tSel].units[0]);
	}
}
