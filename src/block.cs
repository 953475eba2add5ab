/*
 * Every 8 to 12 seconds, an interval picked once per object, copies the color of the
 * skyLight-tagged light onto this object's material.
 */
using UnityEngine;

public class block : MonoBehaviour {

	private Material mat;
	private Light skyLight;

	// Use this for initialization
	void Start () {
	
		mat = gameObject.GetComponent<Renderer>().material;
		skyLight = GameObject.FindGameObjectWithTag("skyLight").GetComponent<Light>();
		InvokeRepeating("doColorChange", 0, Random.Range(8f, 12f));

	}

	void doColorChange ()
	{
		mat.color = skyLight.color;
	}
}
