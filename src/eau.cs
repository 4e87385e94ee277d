/*
 * Animates a two-layer water body and pushes bodies inside it. Start tiles both textures from
 * their scales. Update scrolls them from gestionscript.tguifond. The trigger adds lift and drag
 * while a body stays inside.
 */
using UnityEngine;

[System.Serializable]
public class eau : MonoBehaviour {

	private gestionscript vgestionscript;
	
	private Renderer eautranrend;
	private Renderer eaufondrend;
	
	public float viteau;
	
	// Use this for initialization
	void Start () {
		
		((MeshRenderer)GetComponent(typeof(MeshRenderer))).sortingOrder = 200;
		vgestionscript = (gestionscript)Camera.main.GetComponent (typeof(gestionscript));
		
		eautranrend = renderer;
		eaufondrend = transform.GetChild(0).gameObject.renderer;
		
		// A zero viteau is treated as 1, so an unset speed still scrolls.
		if (viteau == 0)
		{
			viteau = 1;
		}
		
		// Negative y tiling flips the texture vertically; a surface scaled 20 by 5 tiles 2 by
		// -0.5.
		eautranrend.material.mainTextureScale = new Vector2 (transform.localScale.x / 10, - transform.localScale.y / 10);
		eaufondrend.material.mainTextureScale = new Vector2 (transform.GetChild(0).gameObject.transform.localScale.x / 8, - transform.GetChild(0).gameObject.transform.localScale.y / 8);

	}
	
	// Update is called once per frame
	void Update () {

		eautranrend.material.SetTextureOffset ("_MainTex",new Vector2(0,vgestionscript.tguifond * 10 * viteau));
		// The back layer scrolls at 4/10 of the surface rate.
		eaufondrend.material.SetTextureOffset("_MainTex",new Vector2(0,vgestionscript.tguifond * 4 * viteau));

	}
	
	void OnTriggerStay2D (Collider2D roue) {
	
		// The entering object needs its own Rigidbody2D. Lift comes along the water's up axis plus
		// world up, and horizontal speed is damped on both axes: at velocity.x 20, each axis gets
		// -200000 times deltaTime.
		roue.gameObject.rigidbody2D.AddForce((Vector2)transform.TransformDirection(new Vector2(0, 700000 * Time.deltaTime)));
		roue.gameObject.rigidbody2D.AddForce(new Vector2(0, 200000 * Time.deltaTime));
		roue.gameObject.rigidbody2D.AddForce(new Vector2((roue.gameObject.rigidbody2D.velocity.x * -10000)	* Time.deltaTime, (roue.gameObject.rigidbody2D.velocity.x * -10000) * Time.deltaTime));
}
}
