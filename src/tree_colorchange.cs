/*
 * Starting after 2 seconds and repeating every 8 to 13 seconds, tints the material to twice the
 * scene's ambient light.
 */
using UnityEngine;

public class tree_colorchange : MonoBehaviour {

	private Material mat;

	// Use this for initialization
	void Start () {
	
		mat = gameObject.GetComponent<Renderer>().material;
		InvokeRepeating("doColorChange", 2, Random.Range(8f, 13f));

	}

	void doColorChange ()
	{
		
		mat.color = RenderSettings.ambientLight * 2;
	}
}
