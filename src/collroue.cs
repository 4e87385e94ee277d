/*
 * Tracks a wheel's ground contact in two ways. grounded flips between sol and jump on trigger
 * contact with anything. realgrounded changes only on solid contact with surfaces named
 * EasyHill2DSegment, damierbas or magnetic. Magnetic surfaces also push the parent car.
 */
using UnityEngine;
using UnityScript.Lang;


[System.Serializable]
public class collroue : MonoBehaviour {

	public string grounded;
	public string realgrounded;
	public Array rouetab;
	public Collider2D roue1;
	public Collider2D roue2;
	public string roue2transname;

	GameObject voiture;
	
	void Start(){
	
		// The object needs at least two Collider2D components; the first two become roue1 and
		// roue2.
		rouetab = (Array)GetComponents(typeof(Collider2D));
		roue1 = rouetab[0] as Collider2D;
		roue2 = rouetab[1] as Collider2D;
		voiture = transform.parent.gameObject;

	}
	
	void OnTriggerEnter2D (Collider2D other) {

		grounded = "sol";
		
	}
	
	void OnTriggerStay2D (Collider2D other) {

		grounded = "sol";


	}
	
	void OnTriggerExit2D (Collider2D other) {
		
		grounded = "jump";

		
	}
	
	void OnCollisionEnter2D (Collision2D other) {

		roue2transname = other.transform.name;

		if (roue2transname == "EasyHill2DSegment" || roue2transname == "damierbas" || roue2transname == "magnetic")
		{
			 realgrounded = "sol";
		}
		
		roue2transname = "";
	}
		
	void OnCollisionStay2D (Collision2D other) {

		roue2transname = other.transform.name;

		if (roue2transname == "EasyHill2DSegment" || roue2transname == "damierbas" || roue2transname == "magnetic")
		{
			 realgrounded = "sol" ;
		}
		
		// Both magnetic names push the car in its own frame, forward and downward, scaled by
		// Time.deltaTime; magneticss pushes but never sets realgrounded.
		if (roue2transname == "magnetic" || roue2transname == "magneticss")
		{
			voiture.rigidbody2D.AddRelativeForce(new Vector2(2000000*Time.deltaTime,-2000000*Time.deltaTime));
		}
		
		
		roue2transname = "";
		
		
	}
	
	void OnCollisionExit2D (Collision2D other) {
		
		roue2transname = other.transform.name;
		
		if (roue2transname == "EasyHill2DSegment" || roue2transname == "damierbas" || roue2transname == "magnetic")
		{
			realgrounded = "jump";
		}
		
		roue2transname = "";
		
	}


}
