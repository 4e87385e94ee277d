/*
 * Loops a nitro tutorial animation. A car dashes right with spinning wheels and red-tinted wheels
 * and exhaust, then sits back at the start with normal colours while a hand graphic pulses.
 * Setting passetuto ends it, clearing gestionscript.tutoenplace and setting modemove to move.
 */
using UnityEngine;
using System;

[System.Serializable]
public class tutonitro : MonoBehaviour {

	private GameObject tutovoiture;
	private GameObject tutoroueavant;
	private GameObject tutorouearriere;
	private GameObject tutoechappement;
	private GameObject tutolefthand;

	private float tcar;
	private bool tcarloop;

	public bool passetuto;

	// Use this for initialization
	void Start () {
		// Start reads tutovoiture, so Main's lookups must already have run.
		Vector3 vtp = tutovoiture.transform.localPosition; vtp.x = -2; tutovoiture.transform.localPosition = vtp;
		Quaternion vtr = tutovoiture.transform.rotation; vtr.z = 0; tutovoiture.transform.rotation = vtr;
		
	}
	
	void Main () {
	
	// The paths are absolute, so the prefab must sit at the scene root as tutonitro(Clone).
	tutovoiture = GameObject.Find("/tutonitro(Clone)/voituretuto");
	tutoroueavant = GameObject.Find("/tutonitro(Clone)/voituretuto/roueavant");
	tutorouearriere = GameObject.Find("/tutonitro(Clone)/voituretuto/rouearriere");
	tutoechappement = GameObject.Find("/tutonitro(Clone)/voituretuto/echappement");
	tutolefthand = GameObject.Find("/tutonitro(Clone)/lefthand");
		
	}
	
	// Update is called once per frame
	void Update () {
	
	if (passetuto == true)
	{
// Destroy takes effect at the end of the frame, so the rest of this Update still runs once.
Destroy(gameObject);
	((gestionscript)Camera.main.GetComponent (typeof(gestionscript))).tutoenplace = false;
	((gestionscript)Camera.main.GetComponent (typeof(gestionscript))).modemove = "move";
	}
	
	// tcar ping-pongs between 0 and 1 at one unit per second, so a full cycle takes about two
	// seconds; tcarloop is true on the falling half.
	if (tcarloop == false) tcar += Time.deltaTime; else tcar -= Time.deltaTime;
	
	if (tcar > 1) tcarloop = true; else if (tcar < 0) tcarloop = false;
	
	Vector3 vtp = tutovoiture.transform.localPosition;
	if (tcarloop == true) vtp.x = -2; else vtp.x =  Mathf.Lerp(-2,18,tcar);
	tutovoiture.transform.localPosition = vtp;
	// The red tint is set only on the frame tcar dips below 0 and lasts through the rising half;
	// white returns on every falling-half frame.
	if (tcarloop == true)
	{
	((SpriteRenderer)tutoroueavant.GetComponent(typeof(SpriteRenderer))).color = new Color (1,1,1,1);
	((SpriteRenderer)tutorouearriere.GetComponent(typeof(SpriteRenderer))).color = new Color (1,1,1,1);
	((ParticleSystem)tutoechappement.GetComponent(typeof(ParticleSystem))).startColor = new Color (0.9f,0.7f,0,0.25f);
	} else if (tcar < 0){
	((SpriteRenderer)tutoroueavant.GetComponent(typeof(SpriteRenderer))).color = new Color (1,0.2f,0.1f,1);
	((SpriteRenderer)tutorouearriere.GetComponent(typeof(SpriteRenderer))).color = new Color (1,0.2f,0.1f,1);
	((ParticleSystem)tutoechappement.GetComponent(typeof(ParticleSystem))).startColor = new Color (1,0.2f,0.1f,1);
	}
	 
	 // The wheels spin at 1500 degrees per second only while the car is moving.
	 if (tcarloop == false)
	 {
	 tutoroueavant.transform.Rotate(new Vector3(0, 0, -Time.deltaTime * 1500));
	tutorouearriere.transform.Rotate(new Vector3(0, 0, -Time.deltaTime * 1500));
	 }
	 
	 // Negative x mirrors the hand, and it is larger while the car moves.
	 if (tcarloop == true) tutolefthand.transform.localScale = new Vector2 (-1.2f,1.2f); else tutolefthand.transform.localScale = new Vector2 (-1.5f,1.5f);
	 
	}


	
}
