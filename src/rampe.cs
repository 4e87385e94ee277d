/*
 * Moves a lift platform round a loop in its parent's local space while modemove is move, and lets
 * it pass through ground pieces.
 */
using UnityEngine;

[System.Serializable]
public class rampe : MonoBehaviour {

	private GameObject montecharge;
	private Transform rampetransform;
	private float trampe;
	private gestionscript vgestionscript;
	
	// Use this for initialization
	void Start () {
		
		vgestionscript = (gestionscript)Camera.main.GetComponent (typeof(gestionscript));
		montecharge = transform.parent.gameObject;
		((MeshRenderer)montecharge.GetComponent(typeof(MeshRenderer))).sortingOrder = 200;
		montecharge.renderer.material.mainTextureScale = new Vector2 (montecharge.transform.localScale.x, - montecharge.transform.localScale.y);
		
		rampetransform = transform;
		// Dividing by the parent's y scale keeps the ramp's world height at 5: a parent scaled 10
		// gives a local y of 0.5.
		float vyy = 5 / montecharge.transform.localScale.y;
		Vector3 vhh = rampetransform.localScale; vhh.y = vyy; rampetransform.localScale = vhh;
	}
	
	void FixedUpdate () {
		

		
		if (vgestionscript.modemove == "move")
		{
		
			// The loop runs up from the lower left, right along the top, then down at the right
			// end. Rising speed is 30 - 50|y|, so 5 at y -0.5 and 30 at y 0. Rightward speed is
			// 10x, so 5 at x 0.5. Once the platform drops below y 0.4 with x at least 1.6, no
			// branch matches and it snaps back to (0.5, -0.5).
			if (rampetransform.localPosition.x >= 1.6f && rampetransform.localPosition.y >= 0.4f)
			{

			rigidbody2D.MovePosition(rigidbody2D.position + (Vector2)rampetransform.TransformDirection(new Vector2(0 ,-15 * Time.deltaTime))); 
			}			
			else if (rampetransform.localPosition.y >= 0.5f)
			{
				
			rigidbody2D.MovePosition(rigidbody2D.position + (Vector2)rampetransform.TransformDirection(new Vector2(10 * rampetransform.localPosition.x * Time.deltaTime ,0))); 
			}
				
			else if (rampetransform.localPosition.y < 0.5f && rampetransform.localPosition.x < 1.6f)
			{
			rigidbody2D.MovePosition(rigidbody2D.position + (Vector2)rampetransform.TransformDirection(new Vector2(0 ,(30 - 50 * Mathf.Abs(rampetransform.localPosition.y)) * Time.deltaTime)));
			}
			else rampetransform.localPosition = new Vector2(0.5f,-0.5f);
		}
	}	
		
	void OnCollisionStay2D (Collision2D other) {

		if (other.transform.name == "damierbas" || other.transform.name == "EasyHill2DSegment")
			{
		// From then on the pair no longer collides, so the ramp passes through these ground
		// pieces.
		Physics2D.IgnoreCollision(other.gameObject.collider2D, collider2D);
			}
		
	}
	
}
