/*
 * Runs the title screen. Main must first fill the scene references that Start and Update read.
 * Start picks one of ten country groups, spawns that group's backdrop with depth-scaled pieces and
 * parks the camera aside. Once the global object is ready, Update spawns ten looping intro cars.
 * Each frame it also animates the colours and the play button, and keeps the login labels in step
 * with the global connection flag. Clicks or new touches are sent to buttons by collider name.
 */
using UnityEngine;

//comunity/gestiontitre.js
//écran titre
[System.Serializable]
public class gestiontitre : MonoBehaviour
{
private GameObject fond2;
//tfond2 texture fond2
private float tfond2 = 0.0f;
private Transform playtrans;
/// <summary>
/// Blend factor for the play button pulse, moved back and forth between 0 and 1 under scaleloop.
/// </summary>
private float tscale = 0;
//scaleloop variable pour engranger/desengranger le changement d'echelle play
private bool scaleloop = false;
//colorloop variable pour engranger/desengranger  le changement de couleur du fond color
private bool colorloop = false;
private Color startcolor;
/// <summary>
/// Background blend factor, moved back and forth between 0 and 1 at a tenth per second, so one
/// sweep takes about ten seconds.
/// </summary>
private float t = 0.0f;
private Color backgroundcolorbis;
private int nbrtouch = 0;
private string platforme;
private bool touchcontrol = false;
private RaycastHit2D hit;
private GameObject animfond;
private GameObject objetsfond;
/// <summary>
/// Last connection state written to the login labels; starting false means a connected global flag
/// rewrites them on the first frame.
/// </summary>
private bool oldfacebookconnect;
private Transform cameratransform;
private bool voitureenplace = false;
/// <summary>
/// Filled at indices 1 to 10 by Update; slot 0 stays empty.
/// </summary>
private GameObject[] carintrotab;
private UnityScript.Lang.Array suspensiontab; //(WheelJoint2D)
private WheelJoint2D suspensionavant;
private WheelJoint2D suspensionarriere;
private JointMotor2D carintromoteur;
private int randomspeed;
private int randomgroup;
private int randomflag;

public virtual void  Start (){
platforme = string.Empty + Application.platform;
// Only the two mobile players switch input from mouse to touches.
if (platforme == "Android" || platforme == "IPhonePlayer")
 {
    this.touchcontrol = true;
 }
// The camera starts at x = 100, away from the scene; Update returns it to 0 after five seconds.
Vector3 camerapos = cameratransform.position;
camerapos.x = 100;
cameratransform.position = camerapos;
@global.newmusic = 0;
randomgroup = Random.Range(0, 10);
// randomgroup 0..9 selects folder country1..country10 and the car block used in Update.
animfond = (GameObject)Instantiate(Resources.Load("level/country" + (randomgroup + 1) + "/animfond"),new Vector3 (0, 0.5f, 2), Quaternion.identity);
foreach (Transform deco in animfond.transform){
Vector3 decoscale = deco.localScale;
// Each piece is scaled in x and y by 10 divided by its local z: z = 20 halves it, z = 5 doubles
// it, z = 10 leaves it unchanged.
decoscale.x = (deco.localScale.x) / ((deco.localPosition.z) / 10);
deco.localScale = decoscale;
decoscale = deco.localScale;
decoscale.y = (deco.localScale.y) / ((deco.localPosition.z) / 10);
deco.localScale = decoscale;}
startcolor = this.camera.backgroundColor;
backgroundcolorbis = new Color(0, 0.5f, 1);
// Sorting order 500 makes the button texts and sprites draw over lower-order renderers.
GameObject.Find("/ecrantitre/play").GetComponent<MeshRenderer>().sortingOrder = 500;
GameObject.Find("/ecrantitre/play/playbis").GetComponent<MeshRenderer>().sortingOrder = 500;
GameObject.Find("/ecrantitre/play/btleveldouble").GetComponent<SpriteRenderer>().sortingOrder = 500;
GameObject.Find("/ecrantitre/loginfacebook").GetComponent<MeshRenderer>().sortingOrder = 500;
GameObject.Find("/ecrantitre/loginfacebook/playbis").GetComponent<MeshRenderer>().sortingOrder = 500;
GameObject.Find("/ecrantitre/loginfacebook/btleveldouble").GetComponent<SpriteRenderer>().sortingOrder = 500;
}
//---
public virtual void  Update (){
// An exact match works because only Start puts x at 100, so the camera snaps back once.
if (cameratransform.position.x == 100 && !(Time.time < 5)) {Vector3 camerapos = cameratransform.position; camerapos.x = 0; cameratransform.position = camerapos;}
if (@global.globalready && voitureenplace == false)
 {
 GameObject.Find("/global(Clone)").SendMessage("sendview", "titre");
 for (int i = 1; i <= 10; i++)
  {
  // Picks one of the group's five cars: for randomgroup = 2 the index is 11 to 15, since the int
  // upper bound is exclusive. Car i = 3 starts at (-36, 8, 30).
  carintrotab[i] = (GameObject)Instantiate(Resources.Load("voitures/" + @global.datacar[randomgroup * 5 + Random.Range(1, 6)].ressource),
  new Vector3 (-6 - (i * 10), 2 + (i * 2), 30), Quaternion.identity);
  // The moteur component is switched off, so only the wheel motors set below move the car.
  carintrotab[i].GetComponent<moteur>().enabled = false;
  carintrotab[i].transform.localScale = new Vector2(1, 1);
  suspensiontab = carintrotab[i].GetComponents<WheelJoint2D>();
  suspensionavant = (WheelJoint2D)suspensiontab[0];
  suspensionarriere = (WheelJoint2D)suspensiontab[1];
  randomspeed = Random.Range(-3000, -5000);
  // JointMotor2D is a struct, so it is copied, edited and assigned back for the change to apply.
  carintromoteur = suspensionavant.motor;
  carintromoteur.maxMotorTorque = 5000;
  carintromoteur.motorSpeed = randomspeed;
  suspensionavant.motor =carintromoteur;
  carintromoteur = suspensionarriere.motor;
  carintromoteur.maxMotorTorque = 5000;
  carintromoteur.motorSpeed = randomspeed;
  suspensionarriere.motor =carintromoteur;  
  // One flag, flags/1 to flags/10, is shared by the crbig and crlittle children.
  randomflag = Random.Range(1,11);
  foreach (Transform child in carintrotab[i].transform){
  if(child.name == "crbig" )
   {
   child.gameObject.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("flags/" + randomflag, typeof(Sprite));
   }
    if(child.name == "crlittle" )
   {
   child.gameObject.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("flags/" + randomflag, typeof(Sprite));
   }
  }
  }
 voitureenplace = true;
 }
 if ( voitureenplace )
  {for(int i = 1; i <= 10; i++)
   {
    // A car past x = 20 returns to its own start point, keeping the parade looping.
    if (carintrotab[i].transform.position.x >= 20 ){
     carintrotab[i].transform.position = new Vector3 (-6 - (i * 10), 2 + (i * 2), 30);
    }
   }
  }
//changement tres doux de couleur du background
this.camera.backgroundColor =  Color.Lerp(startcolor, backgroundcolorbis, t);
// Direction flips once t leaves 0..1. The small overshoot is harmless because Color.Lerp clamps
// it.
if (colorloop == false) { t = t + Time.deltaTime / 10; } else {t = t - Time.deltaTime / 10;}
if (t > 1) {
   colorloop = true;}
   else if (t < 0) {
    colorloop = false;}
//scroll fond2
tfond2 += Time.deltaTime / 2;
if (tfond2 > 1)
{
// Wrapping keeps the offset in 0..1, and the texture scrolls one width every two seconds.
tfond2 = tfond2 - 1;
}
fond2.renderer.material.SetTextureOffset ("_MainTex", new Vector2(tfond2, 0)); 
//play en mouvement d'échelle
if (scaleloop == false) { tscale = tscale + Time.deltaTime / 0.3f; } else { tscale = tscale - Time.deltaTime / 0.3f;}
if (tscale > 1) {
   scaleloop = true;}
else if (tscale < 0) {
    scaleloop = false;}
playtrans.localScale = Vector3.Lerp(new Vector3(1,1,1), new Vector3(1.1f, 1.1f,1), tscale);
if (oldfacebookconnect != @global.facebookconnect)
 {
  if (@global.facebookconnect )
   {
    oldfacebookconnect = true;
    GameObject.Find("/ecrantitre/loginfacebook").GetComponent<TextMesh>().text =  "<size=40>f</size> disconnect";
    GameObject.Find("/ecrantitre/loginfacebook/playbis").GetComponent<TextMesh>().text =  "<size=40>f</size> disconnect";
   }
  else
   {
    oldfacebookconnect = false;
    GameObject.Find("/ecrantitre/loginfacebook").GetComponent<TextMesh>().text = "<size=40>f</size>acebook connect";
    GameObject.Find("/ecrantitre/loginfacebook/playbis").GetComponent<TextMesh>().text = "<size=40>f</size>acebook connect";
   }
 }
//---clic ou touch
nbrtouch = 0;
// On desktop, only the frame of a left-button press counts, as one hit.
if ( this.touchcontrol ) { nbrtouch = Input.touchCount; }
else {
 if (Input.GetMouseButtonDown(0)) {nbrtouch = 1;}}
for (int k = 0; k < nbrtouch; k++){
if ( this.touchcontrol ){
  hit = Physics2D.Raycast(Camera.main.camera.ScreenToWorldPoint(Input.GetTouch(k).position), Vector2.zero);}
else { 
  hit = Physics2D.Raycast(Camera.main.camera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);}
//sur l'objet
 if( hit.collider != null)
  {
   if (this.touchcontrol)
    {
    // Skipping touches past the Began phase makes a held finger fire once.
    if (Input.GetTouch(k).phase != TouchPhase.Began){continue;}
    }
   if (hit.collider.name == "play")
    {
   Application.LoadLevel("country");
   }
   if (hit.collider.name == "loginfacebook" ){
    // Other actions are sent as messages to the global object.
    GameObject.Find("/global(Clone)").SendMessage("loginfacebook", string.Empty);
   }
     if (hit.collider.name == "garage" ){
    GameObject.Find("/global(Clone)").SendMessage("messagebox", "Garage ?");
   }
     if (hit.collider.name == "options" ){
    GameObject.Find("/global(Clone)").SendMessage("messagebox", "Options ?");
   }
    if (hit.collider.name == "exit")
    {
     Application.Quit();
    }
  }
 }
}
/// <summary>
/// Must run before Start, which reads cameratransform, and before Update, which reads fond2,
/// playtrans and carintrotab.
/// </summary>
public virtual void Main () {
fond2 = GameObject.Find("/ecrantitre/fond2");
playtrans = GameObject.Find("/ecrantitre/play").transform;
cameratransform = Camera.main.transform;
carintrotab = new GameObject[20];
}
}
