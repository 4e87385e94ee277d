/*
 * Runs random sandstorms that tint the view, spin and push the opponent cars. It first caches the
 * cars' bodies once gestionscript.cameraonbody is set. Then, while modemove is move and the race
 * is over 5 seconds old, it may start a storm that fades in, acts, and fades out.
 */
using UnityEngine;
using System;

[System.Serializable]
public class sandstorm : MonoBehaviour {

	private gestionscript vgestionscript;
	private Renderer sandrend;
	private float sandrendacolor;
	private bool tabenplace;

	private Rigidbody2D[] voiturerigidtab;
	private int nbrvoiture;
	private int inbrvoiture;
	private float tempsstorm;
	private int dureestorm;
	private int rotatestorm;
	private Vector3 stormforce;
	// Use this for initialization
	void Start () {
	
	// The storm starts at x -1000 with zero alpha, so nothing shows until a storm fades in.
	transform.position = new Vector3(-1000,0,-40);
	vgestionscript = (gestionscript)Camera.main.GetComponent (typeof(gestionscript));
	sandrend = renderer;
	sandrend.material.color = new Color (1,0.7f,0,0);
	
	}

	void Update () {
	
	if (tabenplace == false && vgestionscript.cameraonbody != "")
	{
		// Caches voiture[1] through voiture[nbrvoiture-1], leaving index 0 out; the array from
		// Main holds ten, so this needs gestionscript.nbrvoiture of at most 11.
		nbrvoiture	= vgestionscript.nbrvoiture - 1;
		inbrvoiture = 1;

		while (inbrvoiture <= nbrvoiture)
		{
			voiturerigidtab [inbrvoiture - 1] = vgestionscript.voiture [inbrvoiture].objetvoiture.rigidbody2D;
			inbrvoiture ++;
		}
		tabenplace = true;
	}
	
	else if (vgestionscript.modemove == "move"){
	
	if (Time.time > tempsstorm){
	 if (vgestionscript.racetime > 5){
	// Integer Range excludes the top, so each eligible frame has a 1 in 1000 chance; the duration
	// is 6 to 59 seconds and the spin -10 to 10.
	if (UnityEngine.Random.Range(0,1000) == 1){
		
			float vrz = UnityEngine.Random.Range(-1f,1f); 
			Quaternion vzz = transform.rotation;vzz.z = vrz;transform.rotation = vzz;
			dureestorm = UnityEngine.Random.Range(6,60);
			rotatestorm = UnityEngine.Random.Range(-10,11);
			tempsstorm = Time.time + dureestorm;
		}
	}
		}
		
	else if (Time.time <= tempsstorm)
	{
				if (sandrend.enabled == false) sandrend.enabled = true;
	sandrendacolor = sandrend.material.color.a;

// The storm fades in over its first 3 seconds at a rate of 1/3 per second, and fades out over its
// last 3 seconds at the same rate.
if (tempsstorm - (dureestorm - 3) >= Time.time){
	// With a 10 second storm from t 100, tempsstorm is 110: alpha rises while t is at most 103 and
	// falls from t 107.
	if (sandrendacolor < 1){
	float vcc = sandrendacolor + Time.deltaTime / 3;
	Color vcv = sandrend.material.color;vcv.a = vcc;sandrend.material.color = vcv;
	}
	}
	
	if (tempsstorm - 3 <= Time.time){
	if (sandrendacolor > 0){
	float vcc =  sandrendacolor - Time.deltaTime / 3;
	Color vcv = sandrend.material.color;vcv.a = vcc;sandrend.material.color = vcv;
	}
	}
	
	// Spin, texture scroll and downward push all scale with alpha, so the storm's strength follows
	// its fade.
	transform.Rotate(Vector3.forward * Time.deltaTime * rotatestorm * sandrendacolor);
	sandrend.material.SetTextureOffset ("_MainTex",new Vector2(0,vgestionscript.tguifond * sandrendacolor * 100));
	stormforce = transform.TransformDirection(0,-1000000 * Time.deltaTime * sandrendacolor,0);
	inbrvoiture = 0;
	while (inbrvoiture < nbrvoiture)
	{
	voiturerigidtab[inbrvoiture].AddForce(stormforce);
	inbrvoiture ++;
	}
	}
	}
	
	else if (sandrend.enabled == true)
	{
	sandrend.enabled = false;
	}
	}

	/// <summary>
	/// Allocates room for ten car bodies; the caching loop in Update writes into this array.
	/// </summary>
	void Main () {
	
	voiturerigidtab = new Rigidbody2D[10];
	
	}
}
