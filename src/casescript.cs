/*
 * Keeps a spawned box in step with the race. The box destroys itself once its car's bonus time has
 * passed. It is shifted back one lap length so it stays near the player on the looping track. Its
 * physics freezes or resumes as gestionscript.modemove switches between pause and move. All race
 * state is read each frame from the gestionscript on the main camera.
 */
using UnityEngine;
using System;

[System.Serializable]
public class casescript : MonoBehaviour {

	public String lanceurbox;
	public int numerodepart;
	public UnityScript.Lang.Array roueavanttab;
	public UnityScript.Lang.Array rouearrieretab;
	public int flags;
	public GameObject crbox;
	public Vector2 oldboxvelocity;
	public float oldboxangularvelocity;
	public float lapsize;
	public bool dobotnextlap= false;

	void Start () {
		lapsize = ((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).lapsize;
	}
	
	// Update is called once per frame
	void Update () {
        // numerodepart picks the car in gestionscript.voiture whose timebonus3 limits this box's
        // life.
        if (((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).voiture[numerodepart]
				.timebonus3 < Time.time)
		{
			Destroy(gameObject);
		}
		// Nested ifs mean only a box past the lap end and more than 30 units ahead of the player
		// jumps back: with lapsize 500, a box at 510 and the player at 20 moves to x 10.
		if (transform.position.x >= lapsize)
		if (transform.position.x > ((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).positionxplayer + 30){
			transform.position = new Vector3(transform.position.x - lapsize,transform.position.y,transform.position.z);
		}

		// A box near the lap end but behind the player is marked to wrap as soon as it passes the
		// player.
		if (transform.position.x > lapsize - 10)
		if (transform.position.x < ((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).positionxplayer)
		{
				dobotnextlap = true;
			}

		if (dobotnextlap == true)
		if (transform.position.x > ((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).positionxplayer){
			transform.position = new Vector3(transform.position.x - lapsize,transform.position.y,transform.position.z);
				dobotnextlap = false;
			}
		
		
		
		// Velocity is saved on every paused frame and restored once, when move returns while the
		// body is still kinematic; other modemove values leave the body as it is.
		if (((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).modemove == "pause"){
			oldboxvelocity = rigidbody2D.velocity;
			oldboxangularvelocity = rigidbody2D.angularVelocity;
			rigidbody2D.isKinematic = true;
		}
		else if (((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).modemove == "move")
		if (rigidbody2D.isKinematic == true){
			rigidbody2D.isKinematic = false;
			rigidbody2D.velocity = oldboxvelocity;
			rigidbody2D.angularVelocity = oldboxangularvelocity;
				
				
			}
	}
}
