/*
 * Counts objects inside the trigger into the parent switchBox's load field.
 */
using UnityEngine;

public class loadBox : MonoBehaviour {

	private switchBox sb;

	void Awake ()
	{
		sb = GetComponentInParent<switchBox>();
	}

	void OnTriggerEnter (Collider other)
	{
		sb.load++;
	}

	void OnTriggerExit ()
	{
		sb.load--;
	}
}
