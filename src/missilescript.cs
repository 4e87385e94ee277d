/*
 * Homing missile aimed at a target car. Start caches the lap length from the camera's
 * gestionscript, sets a ten-second life and hangs a crosshair on the target. Each frame the
 * missile dies when its car's timebonus2 expires, and it is shifted back one lap to stay near the
 * player. While modemove is "move", it turns toward the target and moves. When paused, it freezes.
 */
using UnityEngine;

[System.Serializable]
public class missilescript : MonoBehaviour
{
public GameObject target;
public GameObject viseur;
public int numerodepart;
public Vector2 carvelocity;
public float timemissile = 0;
public float departtimemissile = 0;
public int vitessemissile;
public float lapsize;
public bool dobotnextlap;
public Transform missiletransform;

public virtual void Start (){
missiletransform = transform;
lapsize = ((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).lapsize;
// With death at start + 10 and departtimemissile in 9 to 9.9, the missile rides carvelocity for
// 0.1 to 1 s, then homes under force.
timemissile = Time.time + 10;
departtimemissile = Random.Range(9.9f, 9); 
vitessemissile = Random.Range(30, 50);
Vector3 missilepos = missiletransform.position;
missilepos.z = -10;
missiletransform.position = missilepos;
viseur = (GameObject)Instantiate(Resources.Load("deco/viseur"),target.transform.position, Quaternion.identity);
if (target.transform.localScale.x != 1) {viseur.transform.localScale = target.transform.localScale;}//les bots miniatures
 viseur.transform.parent = target.transform;
}
public virtual void Update (){
if ( !(((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).voiture[numerodepart].timebonus2 >= Time.time))
{
Destroy(gameObject);Destroy(viseur);
}
if ( !(missiletransform.position.x < lapsize) ) { if ( !(missiletransform.position.x <= ((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).positionxplayer + 30) ) { Vector3 missilepos = missiletransform.position; missilepos.x = missiletransform.position.x - lapsize; missiletransform.position = missilepos;}}
if ( !(missiletransform.position.x <= lapsize-10) ) { if ( !(missiletransform.position.x >= ((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).positionxplayer) ) { dobotnextlap = true;}}
if ( dobotnextlap ) {if ( !(missiletransform.position.x <= ((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).positionxplayer )) {Vector3 missilepos = missiletransform.position; missilepos.x = missiletransform.position.x - lapsize; missiletransform.position = missilepos; dobotnextlap = false;}}
if (((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).modemove == "move"){
if (!(timemissile >= Time.time)) {Destroy(gameObject);Destroy(viseur);}
//target
missiletransform.LookAt(target.transform);
Quaternion missilerot = missiletransform.rotation;
// Zeroing x and y leaves a turn about z, in the 2D plane.
missilerot.x = 0;
missiletransform.rotation = missilerot;
missilerot = missiletransform.rotation;
missilerot.y = 0;
missiletransform.rotation = missilerot;
//move
if (!(timemissile - departtimemissile >= Time.time)){
 rigidbody2D.velocity = new Vector2(0.0f , 0.0f);
 rigidbody2D.AddRelativeForce(new Vector2(vitessemissile * Time.deltaTime ,0.0f)); }
else {
 rigidbody2D.velocity = carvelocity;}
//end move
}
else
{ rigidbody2D.velocity = new Vector2(0.0f , 0.0f);
 // Each paused frame pushes death later, so remaining life is kept across pauses.
 timemissile = timemissile + Time.deltaTime;//incrementation tant que le jeu est en pause
}
}
public virtual void OnTriggerEnter2D (Collider2D other){
 if (other.transform.parent != null)
  {
  // Matching by parent name lets any collider of the target car count.
  if (other.transform.parent.name == target.transform.parent.name && target.layer != 20)
   {
   Destroy(gameObject);
   Destroy(viseur);
  if (target.transform.name != "pitstopfin")
   {
   target.transform.rigidbody2D.AddTorque(Time.deltaTime * 100000000);
   target.transform.rigidbody2D.AddForce(new Vector2(-Time.deltaTime * 100000000 ,Time.deltaTime * 10000000));
   }
   }
  }
}
public virtual void Main () {}
}
