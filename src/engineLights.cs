using UnityEngine;

/// <summary>
/// Holds a unit's front headlight, rear headlight and cab light objects; the headlights start off,
/// and each setter flips its object's active state.
/// </summary>
public class engineLights : MonoBehaviour {

	public GameObject hlF;
	public GameObject hlB;
	public GameObject cabLight;

	void Start ()
	{
		hlF.SetActive(false);
		hlB.SetActive(false);
	}

	public void setHLF ()
	{
		if (hlF.activeSelf)
		{
			hlF.SetActive(false);
		}
		else
		{
			hlF.SetActive(true);
		}
	}

	public void setHLB ()
	{
		if (hlB.activeSelf)
		{
			hlB.SetActive(false);
		}
		else
		{
			hlB.SetActive(true);
		}
	}

	public void setCabLight ()
	{
		if (cabLight.activeSelf)
		{
			cabLight.SetActive(false);
		}
		else
		{
			cabLight.SetActive(true);
		}
	}
}
