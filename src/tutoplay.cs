/*
 * Steps through a two-part controls tutorial, with etapetuto as the state. Step 0 sets the ground
 * titles and resets the car. Step 1 slides the car back and forth for three seconds. Step 2 sets
 * the air titles. Step 3 rocks the car for three seconds. Step 4 removes the tutorial and clears
 * gestionscript.modemove. Setting passetuto advances one step.
 */
using UnityEngine;
using System;

[System.Serializable]
public class tutoplay : MonoBehaviour {

	private GameObject tutotitre;
	private GameObject tutosoustitre;
	private GameObject tutovoiture;
	private GameObject tutoroueavant;
	private GameObject tutorouearriere;
	private GameObject tutolefthand;
	private GameObject tutorighthand;

	private float timecontrol;

	private float tcar;
	private bool tcarloop;

	private int etapetuto;

	public bool passetuto;
	

	// Update is called once per frame
	void Update () {
	
	
	// A skip during step 1 jumps to step 2 on the same frame, without the three-second wait; a
	// skip during step 3 ends the tutorial.
	if (passetuto == true){
		etapetuto ++;
		passetuto = false;
	}
	
	timecontrol += Time.deltaTime;
	

	
	// The same 0-to-1 ping-pong drives steps 1 and 3. It runs before the step logic, so a step
	// that resets tcar overrides this frame's change.
	if (tcarloop == false) tcar += Time.deltaTime; else tcar -= Time.deltaTime; 
	if (tcar > 1) tcarloop = true; else if (tcar < 0) tcarloop = false;
	
	
	if (etapetuto == 0)
	{
			((TextMesh)tutotitre.GetComponent(typeof(TextMesh))).text = "On the Ground";
			((TextMesh)tutosoustitre.GetComponent(typeof(TextMesh))).text = "Accelerate, Brake and Reverse";
					// Setting tcarloop true with tcar 0 makes the next frame's tcar go negative,
					// which turns tcarloop off and starts the slide from the left.
					Vector3 vtp = tutovoiture.transform.localPosition; vtp.x = -2; tutovoiture.transform.localPosition = vtp; Quaternion vtr = tutovoiture.transform.rotation; vtr.z = 0; tutovoiture.transform.rotation = vtr; etapetuto ++; tcar = 0; tcarloop = true; timecontrol = 0;	
	} else if (etapetuto == 1)
	{
		// Lerp clamps tcar to the range 0 to 1, so x stays between -2 and 2.
		Vector3 vtp = tutovoiture.transform.localPosition; vtp.x =  Mathf.Lerp(-2,2,tcar); tutovoiture.transform.localPosition = vtp;
		
	
// The wheels turn one way while the car backs up and the other way while it advances, at 300
// degrees per second.
if (tcarloop == true)
	{
	tutoroueavant.transform.Rotate(new Vector3(0, 0, Time.deltaTime * 300));
	tutorouearriere.transform.Rotate(new Vector3(0, 0, Time.deltaTime * 300));
	} else {
	tutoroueavant.transform.Rotate(new Vector3(0, 0, -Time.deltaTime * 300));
	tutorouearriere.transform.Rotate(new Vector3(0, 0, -Time.deltaTime * 300));
	}

 // The right hand grows while the car backs up, and the left hand while it advances.
 if (tcarloop == true) {tutorighthand.transform.localScale = new Vector2 (1.5f,1.5f);tutolefthand.transform.localScale = new Vector2 (-1.2f,1.2f);}
 else {tutorighthand.transform.localScale = new Vector2 (1.2f,1.2f);tutolefthand.transform.localScale = new Vector2 (-1.5f,1.5f);}

if (timecontrol > 3) etapetuto ++;
	} else if (etapetuto == 2)
	{
		((TextMesh)tutotitre.GetComponent(typeof(TextMesh))).text = "In the Air";
		((TextMesh)tutosoustitre.GetComponent(typeof(TextMesh))).text = "Flip Up and Down";
		Vector3 vtp = tutovoiture.transform.localPosition; vtp.x = 0; tutovoiture.transform.localPosition = vtp; Quaternion vtr = tutovoiture.transform.rotation; vtr.z = - 0.2f; tutovoiture.transform.rotation = vtr; etapetuto ++; tcar = 0; tcarloop = true; timecontrol = 0;	
	} else if (etapetuto == 3)
	{
		
// Writes straight into the quaternion's z component, swinging it from -0.2 to 0.2.
Quaternion vtr = tutovoiture.transform.rotation; vtr.z =  Mathf.Lerp(-0.2f,0.2f,tcar); tutovoiture.transform.rotation = vtr;

if (tcarloop == true) {tutorighthand.transform.localScale = new Vector2 (1.5f,1.5f);tutolefthand.transform.localScale = new Vector2 (-1.2f,1.2f);}
 else {tutorighthand.transform.localScale = new Vector2 (1.2f,1.2f);tutolefthand.transform.localScale = new Vector2 (-1.5f,1.5f);}

if (timecontrol > 3) etapetuto ++;
	}  else if (etapetuto == 4){
	// This path leaves modemove empty, not move.
	Destroy(gameObject);
	((gestionscript)Camera.main.GetComponent (typeof(gestionscript))).tutoenplace = false;
	((gestionscript)Camera.main.GetComponent (typeof(gestionscript))).modemove = "";
	}
		 	}
		 
	/// <summary>
	/// Update depends on these lookups, which need the prefab at the scene root as tutoplay(Clone).
	/// </summary>
	void Main () {
	
	tutotitre = GameObject.Find("/tutoplay(Clone)/titre");
	tutosoustitre = GameObject.Find("/tutoplay(Clone)/soustitre");
	tutovoiture = GameObject.Find("/tutoplay(Clone)/voituretuto");
	tutoroueavant = GameObject.Find("/tutoplay(Clone)/voituretuto/roueavant");
	tutorouearriere = GameObject.Find("/tutoplay(Clone)/voituretuto/rouearriere");
	tutolefthand = GameObject.Find("/tutoplay(Clone)/lefthand");
	tutorighthand = GameObject.Find("/tutoplay(Clone)/righthand");
		
	} 
}
