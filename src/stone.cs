/*
 * Resets a falling rock. When it enters restonearea or touches an object whose grandparent is
 * departvoitures, its polygon collider turns off and its height is noted. Once it has fallen 100
 * units below that height, it returns to its start with zero velocity and the collider back on.
 */
using UnityEngine;
using System;

[System.Serializable]
public class stone : MonoBehaviour {

	private Vector3 startposition;
	private int poscollisiony;
	private Transform stonetrans;
	private PolygonCollider2D stonepoly;
	// Use this for initialization
	void Start () {
	
	stonetrans = transform;
	startposition = stonetrans.position;
	stonepoly = (PolygonCollider2D)gameObject.GetComponent(typeof(PolygonCollider2D));
	// Mass grows with size: a scale of 2 by 3 gives 350.
	gameObject.rigidbody2D.mass = (stonetrans.localScale.x +stonetrans.localScale.y) * 50 + 100;
		
	}
	
	void Update () {

		if (stonepoly.enabled == false)
		if (stonetrans.position.y <= poscollisiony - 100)
		{
			stonetrans.position = startposition;
			rigidbody2D.velocity = new Vector3(0,0,0);
			stonepoly.enabled = true;
		}
		}

	void OnTriggerEnter2D (Collider2D other) {
	
	if (other.transform.name == "restonearea")
	{
		stonepoly.enabled = false;
		poscollisiony = (int)stonetrans.position.y;
	}

	}



	void OnCollisionStay2D (Collision2D other) {
	
	if (other.transform.parent != null)
	if (other.transform.parent.parent != null)
	if (other.transform.parent.parent.name == "departvoitures")
	{
		stonepoly.enabled = false;
		poscollisiony = (int)stonetrans.position.y;
	}

	}
}
