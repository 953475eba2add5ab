/*
 * Each physics step, any upward velocity above 0.5 is reduced to 70 percent of itself.
 */
using UnityEngine;

public class drag : MonoBehaviour {

	public Rigidbody RB;


	// Use this for initialization
	void Start () {

		RB = GetComponent<Rigidbody>();
	
	}
	
	void FixedUpdate () {

			if (RB.velocity.y > 0.5f)
			{
				Vector3 v;
				v = RB.velocity;
				v.y = v.y*0.7f;
				RB.velocity =  v;
			}
		
	}
}
