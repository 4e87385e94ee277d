/*
 * Pulses a hand graphic for a level's powerup tutorial until passetuto is set, which removes the
 * tutorial, clears gestionscript.tutoenplace and sets modemove to move.
 */
using UnityEngine;
using System;

[System.Serializable]
public class tutopowerup : MonoBehaviour {

	private GameObject tutolefthand;
	private float tcar;
	private bool tcarloop;
	private int etapetuto;
	
	
	public bool passetuto;

	// Use this for initialization
	void Start () {
	
		// The path uses the level number: numlevel 3 looks for /tuto3(Clone)/lefthand.
		tutolefthand = GameObject.Find("/tuto"+ ((gestionscript)Camera.main.GetComponent (typeof(gestionscript))).numlevel +"(Clone)/lefthand");
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (passetuto == true){
			Destroy(gameObject);
			((gestionscript)Camera.main.GetComponent (typeof(gestionscript))).tutoenplace = false;
			((gestionscript)Camera.main.GetComponent (typeof(gestionscript))).modemove = "move";
		}
	
		if (tcarloop == false) tcar += Time.deltaTime; else tcar -= Time.deltaTime; 
		
		if (tcar > 1) tcarloop = true; else if (tcar < 0) tcarloop = false;

		// The hand is larger on the falling half of the two-second tcar cycle.
		if (tcarloop == true) tutolefthand.transform.localScale = new Vector2 (1.5f,1.5f); else tutolefthand.transform.localScale = new Vector2 (1.2f,1.2f);	
		
	}
}
