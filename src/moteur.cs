/*
 * Runs one car in a 2D physics race, as the player (gas and brake come from the shared
 * gestionscript on the main camera) or as a bot that chooses gas and brake from its tilt and wheel
 * contact. Start gets the car's power figures from its slot in gestionscript.voiture, whose index
 * comes from the parent object's name, and caches the wheels, exhaust, place label, both
 * WheelJoint2D suspensions and both engine AudioSources. Each Update freezes or restores physics
 * on pause and runs the timed bonuses flagged in the shared voiture record. It then wraps the car
 * across the lap length, rolls random bonuses for bots, crossfades the engine sounds and turns gas
 * and brake into wheel motor speeds or airborne torque. The collision callbacks only raise respawn
 * flags, and Update acts on them after the body has stayed against track objects for a second with
 * neither wheel truly grounded.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class moteur : MonoBehaviour
{
	/// <summary>
	/// Step by which wheel motor speed changes per second of gas or brake. Start sets it to 1900
	/// plus 100 per point of carpower.
	/// </summary>
	private int acceleration;

	/// <summary>
	/// Speed cap, checked against the body's x velocity. Start sets it to 180 plus 10 per carpower
	/// point; it is scaled by multivit and doubled under nitro or while the car is enlarged.
	/// </summary>
	private int vitessemax;

	/// <summary>
	/// Torque per second used to spin the car while airborne: 450000 plus 50000 per carpower point,
	/// cut to a third on countrymap 1 and to half on countrymap 2.
	/// </summary>
	private int jumprotation;

	private GameObject roueavant;

	/// <summary>
	/// Rest local position of the front wheel, taken in Start. Update snaps the wheel back to it,
	/// and the enlarge bonus lowers the suspension anchor from this height.
	/// </summary>
	private float roueavantx;

	private float roueavanty;

	private bool verifrouelibreavant;

	private GameObject rouearriere;

	private float rouearrierex;

	private float rouearrierey;

	private GameObject echappement;

	private GameObject affplace;

	private TextMesh affplacetext;

	private UnityScript.Lang.Array suspensiontab;

	private WheelJoint2D suspensionavant;

	private WheelJoint2D suspensionarriere;

	private UnityScript.Lang.Array enginesoundtab;

	private AudioSource enginesoundacc;

	private AudioSource enginesounddec;

	private JointMotor2D suspensionmotor;

	/// <summary>
	/// Wheel motor speeds in whole units. Each frame they are rebuilt from the wheel's current
	/// angular velocity before gas or brake shifts them, so the motor always starts from how fast
	/// the wheel already turns.
	/// </summary>
	private int vitesseroueavant;

	private int vitesserouearriere;

	public float vitessevoiture;

	/// <summary>
	/// True once the accelerating engine clip has played. This lets the decelerating clip take over
	/// when gas stops, and it is cleared when that clip runs out at low speed.
	/// </summary>
	private bool ssdec;

	/// <summary>
	/// Bot engine volume, derived from the x distance to the player.
	/// </summary>
	private float volumeconcurrents;

	/// <summary>
	/// Length of the accelerating clip, used to mirror one engine clip's playback time onto the
	/// other.
	/// </summary>
	private float tailleenginesound;

	/// <summary>
	/// Gas and brake requests for this frame. They are cleared at the top of Update, set from input
	/// or bot rules, and cleared again when a speed cap blocks them.
	/// </summary>
	public bool godroite;

	public bool gogauche;

	/// <summary>
	/// True for the 3 seconds after a nitro starts. It raises the ground speed cap and adds forward
	/// force on the ground and in the air.
	/// </summary>
	public bool gonitro;

	/// <summary>
	/// Set by the collision callbacks: respawnenter while the body touches track objects,
	/// respawnexit once it leaves them.
	/// </summary>
	public bool respawnenter;

	public bool respawnexit;

	private bool tutorespawn;

	/// <summary>
	/// dorespawn is armed from respawnenter, and timerespawn is the time the respawn may happen.
	/// </summary>
	public bool dorespawn;

	public float timerespawn;

	/// <summary>
	/// Refreshed to 0.1 s ahead on every contact frame, so the respawn is cancelled once contact
	/// has been gone longer than that.
	/// </summary>
	public float veriftimerespawn;

	/// <summary>
	/// Seconds accumulated toward the next bot bonus roll; one roll runs per second once the race
	/// timer passes 5.2.
	/// </summary>
	private float deltabonus;

	/// <summary>
	/// Upper bound of the bot bonus roll. The bonuses occupy fixed low values, so a larger bound
	/// makes each bonus rarer.
	/// </summary>
	private int carbonus;

	private int randomcarbonus;

	/// <summary>
	/// Compared with "player" and "bot". Any other value takes the bot input branch but never gets
	/// multivit scaling, because that test needs "bot".
	/// </summary>
	public string mode;

	/// <summary>
	/// Index of this car in vgestionscript.voiture. Other scripts can read it, and it is passed to
	/// missiles and boxes this car launches.
	/// </summary>
	public int numerodepart;

	/// <summary>
	/// True while physics is frozen by a pause-like modemove, so the freeze and the restore each
	/// run only once.
	/// </summary>
	public bool nomovepause;

	public float positionvoiturex;

	public float positionvoiturey;

	/// <summary>
	/// Speed factor from the map and level, applied to far-away bots through multivit.
	/// </summary>
	public float calculmultivit;

	public float multivit;

	/// <summary>
	/// Lap counter, stepped up or down each time the x position wraps by lapsize.
	/// </summary>
	public int lap;

	/// <summary>
	/// Copied from gestionscript on the first Update where it is still 0.
	/// </summary>
	public float lapsize;

	/// <summary>
	/// Bot flag that delays the lap wrap until the bot has moved ahead of the player's x.
	/// </summary>
	private bool dobotnextlap;

	/// <summary>
	/// Body and wheel velocities saved when physics freezes and written back on resume.
	/// </summary>
	private Vector2 oldcarvelocity;

	private float oldcarangularvelocity;

	private Vector2 oldroueavantvelocity;

	private float oldroueavantangularvelocity;

	private Vector2 oldrouearrierevelocity;

	private float oldrouearriereangularvelocity;

	/// <summary>
	/// bulle surrounds this car while another car's zero-gravity bonus holds; bigbulle is the
	/// screen bubble shown to the player who launched it.
	/// </summary>
	private GameObject bulle;

	private GameObject bigbulle;

	/// <summary>
	/// Lerp factor for the enlarge bonus. It rises while the bonus lasts and falls after it, and
	/// Vector3.Lerp and Mathf.Lerp clamp it to 0..1 in effect.
	/// </summary>
	public float tlerpbonus1;

	public GameObject missile;

	public GameObject targetmissile1;

	public GameObject targetmissile2;

	public GameObject targetmissile3;

	public GameObject casebox;

	/// <summary>
	/// Shared race state: the per-car voiture records, modemove, bonus switches and the player's
	/// position and place.
	/// </summary>
	private gestionscript vgestionscript;

	private Transform cartransform;

	public virtual void Start()
	{
		// gestionscript must already be on the main camera, because every later step reads from
		// it.
		vgestionscript = (gestionscript)Camera.main.GetComponent(typeof(gestionscript));
		cartransform = transform;
		// A car placed left of x = 0 starts on lap 0, one behind cars placed at or right of it,
		// since lap only counts up when x wraps at lapsize.
		lap = 1;
		if (!(cartransform.position.x >= 0f))
		{
			lap--;
		}
		// The parent name minus its first three characters is the slot, so a parent named car4
		// gives 4. The same number builds the child paths below.
		numerodepart = UnityBuiltins.parseInt(cartransform.parent.name.Remove(0, 3));
		// Example with carpower 3: acceleration 2200, vitessemax 210, jumprotation 600000, which
		// drops to 200000 on countrymap 1 or 300000 on countrymap 2.
		acceleration = 1900 + vgestionscript.voiture[numerodepart].carpower * 100;
		vitessemax = 180 + vgestionscript.voiture[numerodepart].carpower * 10;
		jumprotation = 450000 + vgestionscript.voiture[numerodepart].carpower * 50000;
		if (vgestionscript.countrymap == 1)
		{
			jumprotation /= 3;
		}
		else if (vgestionscript.countrymap == 2)
		{
			jumprotation /= 2;
		}
		// Example: leveltab[5] = 10 and carpower 3 give floor(20000 / 12.5) = 1600. A value of 0
		// gives carbonus 0, so Random.Range(0, 0) returns 0 and no bonus test in Update matches.
		if (UnityBuiltins.parseInt(vgestionscript.leveltab[5]) == 0)
		{
			carbonus = 0;
		}
		else
		{
			carbonus = (int)Mathf.Floor(20000f / (UnityBuiltins.parseInt(vgestionscript.leveltab[5]) * 0.95f + vgestionscript.voiture[numerodepart].carpower));
		}
		// Children are found by absolute path, so the hierarchy must be departvoitures/carN/<this
		// object's name>/<child>.
		roueavant = GameObject.Find("/departvoitures/car" + numerodepart + "/" + cartransform.name + "/roueavant");
		roueavantx = roueavant.transform.localPosition.x;
		roueavanty = roueavant.transform.localPosition.y;
		rouearriere = GameObject.Find("/departvoitures/car" + numerodepart + "/" + cartransform.name + "/rouearriere");
		rouearrierex = rouearriere.transform.localPosition.x;
		rouearrierey = rouearriere.transform.localPosition.y;
		echappement = GameObject.Find("/departvoitures/car" + numerodepart + "/" + cartransform.name + "/echappement");
		affplace = GameObject.Find("/departvoitures/car" + numerodepart + "/" + cartransform.name + "/affplace");
		// The place label sorts one step below the front wheel, and the ghost bonus later restores
		// the wheel and body sorting relative to this label.
		affplacetext = (TextMesh)affplace.GetComponent(typeof(TextMesh));
		((MeshRenderer)affplace.GetComponent(typeof(MeshRenderer))).sortingOrder = ((SpriteRenderer)roueavant.GetComponent(typeof(SpriteRenderer))).sortingOrder - 1;
		// The first WheelJoint2D on this object is taken as the front suspension and the second as
		// the rear. Likewise the first AudioSource is the accelerating sound and the second the
		// decelerating one, so component order matters.
		suspensiontab = GetComponents(typeof(WheelJoint2D));
		suspensionavant = (WheelJoint2D)suspensiontab[0];
		suspensionarriere = (WheelJoint2D)suspensiontab[1];
		enginesoundtab = GetComponents(typeof(AudioSource));
		enginesoundacc = (AudioSource)enginesoundtab[0];
		enginesounddec = (AudioSource)enginesoundtab[1];
		suspensionmotor = suspensionavant.motor;
		// JointMotor2D is a struct, so it is copied out, edited and written back; changing
		// suspensionmotor alone would not reach the joint.
		suspensionmotor.maxMotorTorque = 50000f;
		suspensionavant.motor = suspensionmotor;
		suspensionmotor = suspensionarriere.motor;
		suspensionmotor.maxMotorTorque = 50000f;
		suspensionarriere.motor = suspensionmotor;
		dorespawn = false;
		respawnenter = false;
		respawnexit = true;
		tailleenginesound = enginesoundacc.clip.length;
		multivit = 1f;
		// 0.018181818 is 1/55 times a level index. For example countrymap 3 and numlevel 5 give
		// 27/55 ≈ 0.49, and the factor reaches 1 at index 55.
		calculmultivit = 0.018181818f * (vgestionscript.countrymap * 11 - 11 + vgestionscript.numlevel);
		if (vgestionscript.aleaeasy)
		{
			calculmultivit /= 2f;
		}
	}

	public virtual void Update()
	{
		godroite = false;
		gogauche = false;
		// Read here rather than in Start because gestionscript's lapsize may still be 0 when Start
		// runs.
		if (lapsize == 0f)
		{
			lapsize = vgestionscript.lapsize;
		}
		// Places of 10 or more show "0". The text is only assigned when it differs from what is
		// shown.
		if (vgestionscript.voiture[numerodepart].place >= 10)
		{
			if (affplacetext.text != "0")
			{
				affplacetext.text = "0";
			}
		}
		else if (affplacetext.text != string.Empty + vgestionscript.voiture[numerodepart].place)
		{
			affplacetext.text = string.Empty + vgestionscript.voiture[numerodepart].place;
		}
		// World x velocity, not speed along the car, so climbing or flipping lowers the measured
		// value.
		vitessevoiture = rigidbody2D.velocity.x;
		positionvoiturex = cartransform.position.x;
		positionvoiturey = cartransform.position.y;
		// Example: with calculmultivit 0.49, a bot ranked 2nd against the player's 4th and 50
		// units ahead gets multivit 0.49. Inside the window from 20 behind to 40 ahead of the
		// player it gets 1. A factor above 1 applies to any bot outside that window.
		if (mode == "bot" && (vgestionscript.voiture[numerodepart].place < vgestionscript.placeplayer || !(calculmultivit <= 1f)) && (positionvoiturex < vgestionscript.positionxplayer - 20f || !(positionvoiturex <= vgestionscript.positionxplayer + 40f)))
		{
			multivit = calculmultivit;
		}
		else
		{
			multivit = 1f;
		}
		// A wheel that drifts more than 0.4 vertically from its anchor, or 0.2 horizontally from
		// its rest x, is put back so the joints cannot pull the car apart.
		if (roueavant.transform.localPosition.y < suspensionavant.anchor.y - 0.4f || !(roueavant.transform.localPosition.y <= suspensionavant.anchor.y + 0.4f))
		{
			Vector3 localPosition = roueavant.transform.localPosition;
			localPosition.y = suspensionavant.anchor.y;
			roueavant.transform.localPosition = localPosition;
		}
		if (roueavant.transform.localPosition.x < roueavantx - 0.2f || !(roueavant.transform.localPosition.x <= roueavantx + 0.2f))
		{
			Vector3 localPosition = roueavant.transform.localPosition;
			localPosition.x = roueavantx;
			roueavant.transform.localPosition = localPosition;
		}
		if (rouearriere.transform.localPosition.y < suspensionarriere.anchor.y - 0.4f || !(rouearriere.transform.localPosition.y <= suspensionarriere.anchor.y + 0.4f))
		{
			Vector3 localPosition = rouearriere.transform.localPosition;
			localPosition.y = suspensionarriere.anchor.y;
			rouearriere.transform.localPosition = localPosition;
		}
		if (rouearriere.transform.localPosition.x < rouearrierex - 0.2f || !(rouearriere.transform.localPosition.x <= rouearrierex + 0.2f))
		{
			Vector3 localPosition = rouearriere.transform.localPosition;
			localPosition.x = rouearrierex;
			rouearriere.transform.localPosition = localPosition;
		}
		// Saves the velocities and makes all three bodies kinematic. The isKinematic test keeps it
		// from overwriting the saved values on later frames.
		if ((vgestionscript.modemove == "pause" || vgestionscript.modemove == "finish" || vgestionscript.modemove == "continue" || vgestionscript.modemove == "gameover") && !nomovepause && !rigidbody2D.isKinematic)
		{
			nomovepause = true;
			oldcarvelocity = rigidbody2D.velocity;
			oldcarangularvelocity = rigidbody2D.angularVelocity;
			rigidbody2D.isKinematic = true;
			oldroueavantvelocity = roueavant.rigidbody2D.velocity;
			oldroueavantangularvelocity = roueavant.rigidbody2D.angularVelocity;
			roueavant.rigidbody2D.isKinematic = true;
			oldrouearrierevelocity = rouearriere.rigidbody2D.velocity;
			oldrouearriereangularvelocity = rouearriere.rigidbody2D.angularVelocity;
			rouearriere.rigidbody2D.isKinematic = true;
			enginesoundacc.Pause();
			enginesounddec.Pause();
		}
		// Bonuses, input, laps, sound and driving only run while modemove is "move".
		if (vgestionscript.modemove == "move")
		{
			// Resume writes back the velocities saved at the freeze.
			if (nomovepause && rigidbody2D.isKinematic)
			{
				nomovepause = false;
				rigidbody2D.isKinematic = false;
				rigidbody2D.velocity = oldcarvelocity;
				rigidbody2D.angularVelocity = oldcarangularvelocity;
				roueavant.rigidbody2D.isKinematic = false;
				roueavant.rigidbody2D.velocity = oldroueavantvelocity;
				roueavant.rigidbody2D.angularVelocity = oldroueavantangularvelocity;
				rouearriere.rigidbody2D.isKinematic = false;
				rouearriere.rigidbody2D.velocity = oldrouearrierevelocity;
				rouearriere.rigidbody2D.angularVelocity = oldrouearriereangularvelocity;
				enginesoundacc.Play();
				enginesounddec.Play();
			}
			// donitro is a one-shot request from the shared record. It starts a 3 s nitro, tints
			// the wheels and exhaust red and gives both wheels a 20-unit kick along the car's x
			// axis.
			if (vgestionscript.voiture[numerodepart].donitro)
			{
				gonitro = true;
				vgestionscript.voiture[numerodepart].timenitro = Time.time + 3f;
				vgestionscript.voiture[numerodepart].donitro = false;
				((SpriteRenderer)roueavant.GetComponent(typeof(SpriteRenderer))).color = new Color(1f, 0.2f, 0.1f, 1f);
				((SpriteRenderer)rouearriere.GetComponent(typeof(SpriteRenderer))).color = new Color(1f, 0.2f, 0.1f, 1f);
				((ParticleSystem)echappement.GetComponent(typeof(ParticleSystem))).startColor = new Color(1f, 0.2f, 0.1f, 1f);
				if (mode == "player")
				{
					GameObject.Find("/guicamera/sound/nitro").audio.Play();
				}
				// The kick is skipped unless the body rotation is strictly between -90 and 90.
				if (!(rigidbody2D.rotation >= 90f) && !(rigidbody2D.rotation <= -90f))
				{
					roueavant.rigidbody2D.velocity = roueavant.rigidbody2D.velocity + (Vector2)cartransform.TransformDirection(20f, 0f, 0f);
					rouearriere.rigidbody2D.velocity = rouearriere.rigidbody2D.velocity + (Vector2)cartransform.TransformDirection(20f, 0f, 0f);
				}
			}
			// When the nitro time has passed, colours go back to normal.
			if (gonitro && !(vgestionscript.voiture[numerodepart].timenitro >= Time.time))
			{
				gonitro = false;
				((SpriteRenderer)roueavant.GetComponent(typeof(SpriteRenderer))).color = new Color(1f, 1f, 1f, 1f);
				((SpriteRenderer)rouearriere.GetComponent(typeof(SpriteRenderer))).color = new Color(1f, 1f, 1f, 1f);
				((ParticleSystem)echappement.GetComponent(typeof(ParticleSystem))).startColor = new Color(0.8f, 0.8f, 0.8f, 0.5f);
			}
			// Enlarge bonus: 10 s, and the lerp factor restarts from 0.
			if (vgestionscript.openbonus1 && vgestionscript.voiture[numerodepart].dobonus1)
			{
				vgestionscript.voiture[numerodepart].timebonus1 = Time.time + 10f;
				tlerpbonus1 = 0f;
				vgestionscript.voiture[numerodepart].dobonus1 = false;
			}
			// The factor grows by 3 × fixedDeltaTime each frame; with a step of 0.02 that is 0.06.
			// Growth stops on the frame the body scale reaches 2, at t 0.72 (scale 2.08).
			// Meanwhile the car is lifted and its anchors are lowered up to 0.3.
			if (!(vgestionscript.voiture[numerodepart].timebonus1 <= Time.time) && !(cartransform.localScale.x >= 2f))
			{
				roueavant.rigidbody2D.velocity = roueavant.rigidbody2D.velocity + (Vector2)cartransform.TransformDirection(100f * Time.fixedDeltaTime, 0f, 0f);
				rouearriere.rigidbody2D.velocity = rouearriere.rigidbody2D.velocity + (Vector2)cartransform.TransformDirection(100f * Time.fixedDeltaTime, 0f, 0f);
				Vector3 position = cartransform.position;
				position.y = cartransform.position.y + 10f * Time.fixedDeltaTime;
				cartransform.position = position;
				tlerpbonus1 += Time.fixedDeltaTime * 3f;
				cartransform.localScale = Vector3.Lerp(new Vector3(1f, 1f, 1f), new Vector3(2.5f, 2.5f, 1f), tlerpbonus1);
				roueavant.transform.localScale = Vector3.Lerp(new Vector3(1f, 1f, 1f), new Vector3(1.5f, 1.5f, 1f), tlerpbonus1);
				rouearriere.transform.localScale = Vector3.Lerp(new Vector3(1f, 1f, 1f), new Vector3(1.5f, 1.5f, 1f), tlerpbonus1);
				Vector2 anchor = suspensionavant.anchor;
				anchor.y = Mathf.Lerp(roueavanty, roueavanty - 0.3f, tlerpbonus1);
				suspensionavant.anchor = anchor;
				anchor = suspensionarriere.anchor;
				anchor.y = Mathf.Lerp(rouearrierey, rouearrierey - 0.3f, tlerpbonus1);
				suspensionarriere.anchor = anchor;
				((ParticleSystem)echappement.GetComponent(typeof(ParticleSystem))).startSize = 20f;
				((ParticleSystem)echappement.GetComponent(typeof(ParticleSystem))).emissionRate = 20f;
				roueavant.rigidbody2D.mass = 550f;
				rouearriere.rigidbody2D.mass = 450f;
			}
			// After expiry the same lerps run backward until t drops to 0 and the scale is back at
			// 1. Exhaust size and wheel masses return to their usual values.
			if (!(vgestionscript.voiture[numerodepart].timebonus1 >= Time.time) && !(cartransform.localScale.x <= 1f))
			{
				roueavant.rigidbody2D.velocity = roueavant.rigidbody2D.velocity + (Vector2)cartransform.TransformDirection(100f * Time.fixedDeltaTime, 0f, 0f);
				rouearriere.rigidbody2D.velocity = rouearriere.rigidbody2D.velocity + (Vector2)cartransform.TransformDirection(100f * Time.fixedDeltaTime, 0f, 0f);
				tlerpbonus1 -= Time.fixedDeltaTime * 3f;
				cartransform.localScale = Vector3.Lerp(new Vector3(1f, 1f, 1f), new Vector3(2.5f, 2.5f, 1f), tlerpbonus1);
				roueavant.transform.localScale = Vector3.Lerp(new Vector3(1f, 1f, 1f), new Vector3(1.5f, 1.5f, 1f), tlerpbonus1);
				rouearriere.transform.localScale = Vector3.Lerp(new Vector3(1f, 1f, 1f), new Vector3(1.5f, 1.5f, 1f), tlerpbonus1);
				Vector2 anchor = suspensionavant.anchor;
				anchor.y = Mathf.Lerp(roueavanty, roueavanty - 0.3f, tlerpbonus1);
				suspensionavant.anchor = anchor;
				anchor = suspensionarriere.anchor;
				anchor.y = Mathf.Lerp(rouearrierey, rouearrierey - 0.3f, tlerpbonus1);
				suspensionarriere.anchor = anchor;
				((ParticleSystem)echappement.GetComponent(typeof(ParticleSystem))).startSize = 5f;
				((ParticleSystem)echappement.GetComponent(typeof(ParticleSystem))).emissionRate = 5f;
				roueavant.rigidbody2D.mass = 500f;
				rouearriere.rigidbody2D.mass = 500f;
			}
			// Missiles aim at the cars up to three places ahead. For example a car in place 5 aims
			// at places 4, 3 and 2. A leader sends all three to pitstopfin.
			if (vgestionscript.openbonus2 && vgestionscript.voiture[numerodepart].dobonus2)
			{
				// Slots start at 1, and the loop also checks this car's own record.
				for (int i = 1; i < vgestionscript.nbrvoiture; i++)
				{
					if (vgestionscript.voiture[numerodepart].place == 1)
					{
						targetmissile1 = vgestionscript.pitstopfin;
						targetmissile2 = vgestionscript.pitstopfin;
						targetmissile3 = vgestionscript.pitstopfin;
					}
					else if (vgestionscript.voiture[numerodepart].place == 2)
					{
						if (vgestionscript.voiture[i].place == 1)
						{
							targetmissile1 = vgestionscript.voiture[i].objetvoiture;
						}
						targetmissile2 = vgestionscript.pitstopfin;
						targetmissile3 = vgestionscript.pitstopfin;
					}
					else if (vgestionscript.voiture[numerodepart].place == 3)
					{
						if (vgestionscript.voiture[i].place == 1)
						{
							targetmissile1 = vgestionscript.voiture[i].objetvoiture;
						}
						else if (vgestionscript.voiture[i].place == 2)
						{
							targetmissile2 = vgestionscript.voiture[i].objetvoiture;
						}
						targetmissile3 = vgestionscript.pitstopfin;
					}
					else if (vgestionscript.voiture[numerodepart].place >= 4)
					{
						if (vgestionscript.voiture[i].place == vgestionscript.voiture[numerodepart].place - 1)
						{
							targetmissile1 = vgestionscript.voiture[i].objetvoiture;
						}
						else if (vgestionscript.voiture[i].place == vgestionscript.voiture[numerodepart].place - 2)
						{
							targetmissile2 = vgestionscript.voiture[i].objetvoiture;
						}
						else if (vgestionscript.voiture[i].place == vgestionscript.voiture[numerodepart].place - 3)
						{
							targetmissile3 = vgestionscript.voiture[i].objetvoiture;
						}
					}
				}
				// Three missiles start at the car and at offsets (-2, +2) and (-2, -2). Each gets
				// its target, the car's current velocity and the launcher's slot.
				missile = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("deco/missile"), cartransform.position, Quaternion.identity);
				((missilescript)missile.GetComponent(typeof(missilescript))).target = targetmissile1;
				((missilescript)missile.GetComponent(typeof(missilescript))).carvelocity = rigidbody2D.velocity;
				((missilescript)missile.GetComponent(typeof(missilescript))).numerodepart = numerodepart;
				missile = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("deco/missile"), new Vector2(cartransform.position.x - 2f, cartransform.position.y + 2f), Quaternion.identity);
				((missilescript)missile.GetComponent(typeof(missilescript))).target = targetmissile2;
				((missilescript)missile.GetComponent(typeof(missilescript))).carvelocity = rigidbody2D.velocity;
				((missilescript)missile.GetComponent(typeof(missilescript))).numerodepart = numerodepart;
				missile = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("deco/missile"), new Vector2(cartransform.position.x - 2f, cartransform.position.y - 2f), Quaternion.identity);
				((missilescript)missile.GetComponent(typeof(missilescript))).target = targetmissile3;
				((missilescript)missile.GetComponent(typeof(missilescript))).carvelocity = rigidbody2D.velocity;
				((missilescript)missile.GetComponent(typeof(missilescript))).numerodepart = numerodepart;
				// These end times act as cooldowns: the bot roll will not request this bonus again
				// until they pass.
				vgestionscript.voiture[numerodepart].timebonus2 = Time.time + 8f;
				vgestionscript.voiture[numerodepart].dobonus2 = false;
			}
			// Drops three boxes ahead and above the car. Each box records the launching car's
			// path, flags and slot.
			if (vgestionscript.openbonus3 && vgestionscript.voiture[numerodepart].dobonus3)
			{
				casebox = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("deco/casebox"), new Vector2(cartransform.position.x + 5f, cartransform.position.y + 5f), Quaternion.identity);
				((casescript)casebox.GetComponent(typeof(casescript))).lanceurbox = "/departvoitures/car" + numerodepart + "/" + cartransform.name;
				((casescript)casebox.GetComponent(typeof(casescript))).flags = vgestionscript.voiture[numerodepart].flags;
				((casescript)casebox.GetComponent(typeof(casescript))).numerodepart = numerodepart;
				// Only the first box is given a launch velocity of 10 along the car's right axis.
				casebox.rigidbody2D.velocity = (Vector2)cartransform.TransformDirection(Vector3.right * 10f);
				casebox = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("deco/casebox"), new Vector2(cartransform.position.x + 11f, cartransform.position.y + 7f), Quaternion.identity);
				((casescript)casebox.GetComponent(typeof(casescript))).lanceurbox = "/departvoitures/car" + numerodepart + "/" + cartransform.name;
				((casescript)casebox.GetComponent(typeof(casescript))).flags = vgestionscript.voiture[numerodepart].flags;
				((casescript)casebox.GetComponent(typeof(casescript))).numerodepart = numerodepart;
				casebox = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("deco/casebox"), new Vector2(cartransform.position.x + 17f, cartransform.position.y + 9f), Quaternion.identity);
				((casescript)casebox.GetComponent(typeof(casescript))).lanceurbox = "/departvoitures/car" + numerodepart + "/" + cartransform.name;
				((casescript)casebox.GetComponent(typeof(casescript))).flags = vgestionscript.voiture[numerodepart].flags;
				((casescript)casebox.GetComponent(typeof(casescript))).numerodepart = numerodepart;
				vgestionscript.voiture[numerodepart].timebonus3 = Time.time + 6f;
				vgestionscript.voiture[numerodepart].dobonus3 = false;
			}
			// Zero gravity is a global switch. Only one car holds lanceurgravity at a time, so the
			// latest launcher owns the 5 s timer.
			if (vgestionscript.openbonus4 && vgestionscript.voiture[numerodepart].dobonus4)
			{
				vgestionscript.zerogravity = true;
				if (mode == "player")
				{
					bigbulle = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("deco/bulle"), transform.position, Quaternion.identity);
					bigbulle.transform.parent = GameObject.Find("/guicamera").transform;
					bigbulle.transform.localPosition = new Vector3(0f, 0f, 95f);
					bigbulle.transform.localScale = new Vector3(3f, 3f, 1f);
					((SpriteRenderer)bigbulle.GetComponent(typeof(SpriteRenderer))).sortingOrder = 0;
				}
				for (int j = 1; j < vgestionscript.nbrvoiture; j++)
				{
					vgestionscript.voiture[j].lanceurgravity = false;
				}
				vgestionscript.voiture[numerodepart].lanceurgravity = true;
				vgestionscript.voiture[numerodepart].timebonus4 = Time.time + 5f;
				vgestionscript.voiture[numerodepart].dobonus4 = false;
			}
			// Only the launcher turns zero gravity off, and it does so when its own timer passes.
			if (vgestionscript.zerogravity && vgestionscript.voiture[numerodepart].lanceurgravity && !(vgestionscript.voiture[numerodepart].timebonus4 >= Time.time))
			{
				vgestionscript.zerogravity = false;
				vgestionscript.voiture[numerodepart].lanceurgravity = false;
				UnityEngine.Object.Destroy(bigbulle);
			}
			// A gravity scale of exactly 3 marks the normal state. Every other car floats with
			// gravity 0 and is wrapped in a bubble parented to it.
			if (vgestionscript.zerogravity && roueavant.rigidbody2D.gravityScale == 3f && !vgestionscript.voiture[numerodepart].lanceurgravity)
			{
				roueavant.rigidbody2D.gravityScale = 0f;
				rouearriere.rigidbody2D.gravityScale = 0f;
				UnityEngine.Object.Destroy(bigbulle);
				bulle = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("deco/bulle"), cartransform.position, Quaternion.identity);
				bulle.transform.localScale = cartransform.localScale;
				bulle.transform.parent = cartransform;
			}
			else if (!vgestionscript.zerogravity || vgestionscript.voiture[numerodepart].lanceurgravity)
			{
				// Normal gravity 3 returns when zero gravity ends or this car becomes the
				// launcher.
				if (roueavant.rigidbody2D.gravityScale == 0f)
				{
					roueavant.rigidbody2D.gravityScale = 3f;
					rouearriere.rigidbody2D.gravityScale = 3f;
					UnityEngine.Object.Destroy(bulle);
				}
			}
			// Ghost bonus: 10 s on layer 20 at 0.7 alpha.
			if (vgestionscript.openbonus5 && vgestionscript.voiture[numerodepart].dobonus5)
			{
				vgestionscript.voiture[numerodepart].timebonus5 = Time.time + 10f;
				vgestionscript.voiture[numerodepart].dobonus5 = false;
			}
			// Moving from layer 19 to 20 and raising sorting orders happens once, the first frame
			// the bonus is active.
			if (!(vgestionscript.voiture[numerodepart].timebonus5 <= Time.time) && vgestionscript.voiture[numerodepart].objetvoiture.layer == 19)
			{
				vgestionscript.voiture[numerodepart].objetvoiture.layer = 20;
				((SpriteRenderer)roueavant.GetComponent(typeof(SpriteRenderer))).sortingOrder = 104;
				roueavant.layer = 20;
				((SpriteRenderer)rouearriere.GetComponent(typeof(SpriteRenderer))).sortingOrder = 104;
				rouearriere.layer = 20;
				Color color = ((SpriteRenderer)vgestionscript.voiture[numerodepart].objetvoiture.GetComponent(typeof(SpriteRenderer))).color;
				color.a = 0.7f;
				((SpriteRenderer)vgestionscript.voiture[numerodepart].objetvoiture.GetComponent(typeof(SpriteRenderer))).color = color;
				((SpriteRenderer)vgestionscript.voiture[numerodepart].objetvoiture.GetComponent(typeof(SpriteRenderer))).sortingOrder = 100;
			}
			// At expiry, each other car within 5 units in x and 3 in y adds 0.1 s. The check below
			// then fails, so the car stays a ghost while overlapping.
			if (!(vgestionscript.voiture[numerodepart].timebonus5 >= Time.time) && vgestionscript.voiture[numerodepart].objetvoiture.layer == 20)
			{
				for (int k = 1; k < vgestionscript.nbrvoiture; k++)
				{
					if (k != numerodepart)
					{
						if (!(vgestionscript.voiture[k].objetvoiture.transform.position.x + 5f <= cartransform.position.x))
						{
							if (!(vgestionscript.voiture[k].objetvoiture.transform.position.x - 5f >= cartransform.position.x))
							{
								if (!(vgestionscript.voiture[k].objetvoiture.transform.position.y + 3f <= cartransform.position.y))
								{
									if (!(vgestionscript.voiture[k].objetvoiture.transform.position.y - 3f >= cartransform.position.y))
									{
										vgestionscript.voiture[numerodepart].timebonus5 = vgestionscript.voiture[numerodepart].timebonus5 + 0.1f;
									}
								}
							}
						}
					}
				}
			}
			// Back to layer 19, full alpha, and sorting relative to the place label as set in
			// Start.
			if (!(vgestionscript.voiture[numerodepart].timebonus5 >= Time.time) && vgestionscript.voiture[numerodepart].objetvoiture.layer == 20)
			{
				vgestionscript.voiture[numerodepart].objetvoiture.layer = 19;
				((SpriteRenderer)roueavant.GetComponent(typeof(SpriteRenderer))).sortingOrder = ((MeshRenderer)affplace.GetComponent(typeof(MeshRenderer))).sortingOrder + 1;
				roueavant.layer = 19;
				((SpriteRenderer)rouearriere.GetComponent(typeof(SpriteRenderer))).sortingOrder = ((MeshRenderer)affplace.GetComponent(typeof(MeshRenderer))).sortingOrder + 1;
				rouearriere.layer = 19;
				Color color = ((SpriteRenderer)vgestionscript.voiture[numerodepart].objetvoiture.GetComponent(typeof(SpriteRenderer))).color;
				color.a = 1;
				((SpriteRenderer)vgestionscript.voiture[numerodepart].objetvoiture.GetComponent(typeof(SpriteRenderer))).color = color;
				((SpriteRenderer)vgestionscript.voiture[numerodepart].objetvoiture.GetComponent(typeof(SpriteRenderer))).sortingOrder = ((MeshRenderer)affplace.GetComponent(typeof(MeshRenderer))).sortingOrder - 3;
			}
			// The player reads gas and brake from gestionscript.
			if (mode == "player")
			{
				godroite = vgestionscript.gas;
				gogauche = vgestionscript.brake;
				// After a level-1 respawn, the first airborne moment with rotation from 60 to
				// under 180 while gas is held raises the tutorial flag once.
				if (this.tutorespawn && ((collroue)rouearriere.GetComponent(typeof(collroue))).grounded != "sol" && !(rigidbody2D.rotation < 60f) && !(rigidbody2D.rotation >= 180f) && godroite)
				{
					vgestionscript.dotutorespawn = true;
					this.tutorespawn = false;
				}
				// Example: with lapsize 1000, x 1003 becomes 3 and lap goes up by one. Going back
				// below 0 undoes it only from lap 1 upward.
				if (!(cartransform.position.x < lapsize))
				{
					Vector3 position = cartransform.position;
					position.x = cartransform.position.x - lapsize;
					cartransform.position = position;
					lap++;
				}
				if (!(cartransform.position.x >= 0f) && lap >= 1)
				{
					Vector3 position = cartransform.position;
					position.x = lapsize + cartransform.position.x;
					cartransform.position = position;
					lap--;
				}
			}
			else
			{
				// Bot rules: gas when the rear wheel is on the ground and the body is tilted 30 or
				// less or the front is also down. Gas in the air below 10 degrees, brake in the
				// air above 30.
				if (((collroue)rouearriere.GetComponent(typeof(collroue))).grounded == "sol" && (rigidbody2D.rotation <= 30f || ((collroue)roueavant.GetComponent(typeof(collroue))).grounded == "sol"))
				{
					godroite = true;
				}
				if (((collroue)rouearriere.GetComponent(typeof(collroue))).grounded != "sol" && !(rigidbody2D.rotation >= 10f))
				{
					godroite = true;
				}
				if (((collroue)rouearriere.GetComponent(typeof(collroue))).grounded != "sol" && !(rigidbody2D.rotation <= 30f))
				{
					gogauche = true;
				}
				// From countrymap 3 up the same three rules are applied again; flags already true
				// stay true.
				if (vgestionscript.countrymap >= 3)
				{
					if (((collroue)rouearriere.GetComponent(typeof(collroue))).grounded == "sol" && (rigidbody2D.rotation <= 30f || ((collroue)roueavant.GetComponent(typeof(collroue))).grounded == "sol"))
					{
						godroite = true;
					}
					if (((collroue)rouearriere.GetComponent(typeof(collroue))).grounded != "sol" && !(rigidbody2D.rotation >= 10f))
					{
						godroite = true;
					}
					if (((collroue)rouearriere.GetComponent(typeof(collroue))).grounded != "sol" && !(rigidbody2D.rotation <= 30f))
					{
						gogauche = true;
					}
				}
				else if (vgestionscript.countrymap == 2)
				{
					if (((collroue)rouearriere.GetComponent(typeof(collroue))).grounded == "sol" && (rigidbody2D.rotation <= 30f || ((collroue)roueavant.GetComponent(typeof(collroue))).grounded == "sol"))
					{
						godroite = true;
					}
				}
				else
				{
					// Below countrymap 2 a bot holds gas all the time.
					godroite = true;
				}
				// A bot wraps at lapsize only when it is more than 30 units ahead of the player's
				// x.
				if (!(cartransform.position.x < lapsize) && !(cartransform.position.x <= vgestionscript.positionxplayer + 30f))
				{
					Vector3 position = cartransform.position;
					position.x = cartransform.position.x - lapsize;
					cartransform.position = position;
					lap++;
				}
				// A bot within 10 units of lapsize and behind the player is marked. It wraps as
				// soon as it passes the player's x.
				if (!(cartransform.position.x <= lapsize - 10f) && !(cartransform.position.x >= vgestionscript.positionxplayer))
				{
					dobotnextlap = true;
				}
				if (dobotnextlap && !(cartransform.position.x <= vgestionscript.positionxplayer))
				{
					Vector3 position = cartransform.position;
					position.x = cartransform.position.x - lapsize;
					cartransform.position = position;
					lap++;
					dobotnextlap = false;
				}
				// Bots wrap backward only below -10, and only from lap 1 upward.
				if (!(cartransform.position.x >= -10f) && lap >= 1)
				{
					Vector3 position = cartransform.position;
					position.x = lapsize + cartransform.position.x;
					cartransform.position = position;
					lap--;
				}
				deltabonus += Time.deltaTime;
				if (!(deltabonus < 1f) && !(vgestionscript.racetime < 5.2f))
				{
					// The roll is 0 to carbonus - 1. Nitro matches 20–39, enlarge 16–23, missiles
					// 12–15, boxes 8–9, zero gravity exactly 5 and ghost 18–20, so one roll can
					// request several bonuses. With carbonus 1600, nitro comes at 20 in 1600 per
					// second.
					randomcarbonus = UnityEngine.Random.Range(0, carbonus);
					if (randomcarbonus / 20 == 1)
					{
						vgestionscript.voiture[numerodepart].donitro = true;
					}
					if (randomcarbonus / 8 == 2 && !(vgestionscript.voiture[numerodepart].timebonus1 >= Time.time))
					{
						vgestionscript.voiture[numerodepart].dobonus1 = true;
					}
					if (randomcarbonus / 4 == 3 && !(vgestionscript.voiture[numerodepart].timebonus2 >= Time.time))
					{
						vgestionscript.voiture[numerodepart].dobonus2 = true;
					}
					if (randomcarbonus / 2 == 4 && !(vgestionscript.voiture[numerodepart].timebonus3 >= Time.time))
					{
						vgestionscript.voiture[numerodepart].dobonus3 = true;
					}
					if (randomcarbonus == 5 && !(vgestionscript.voiture[numerodepart].timebonus4 >= Time.time))
					{
						vgestionscript.voiture[numerodepart].dobonus4 = true;
					}
					if (randomcarbonus / 3 == 6 && !(vgestionscript.voiture[numerodepart].timebonus5 >= Time.time))
					{
						vgestionscript.voiture[numerodepart].dobonus5 = true;
					}
					// Subtracting keeps any leftover time, so rolls stay one per second.
					deltabonus -= 1f;
				}
				// Example: 20 units from the player gives 0.25, clamped to 0.1; 80 units gives
				// 0.0625; beyond 100 the result is under 0.05 and becomes 0, which pauses both
				// sounds. A distance of 0 gives infinity, which also clamps to 0.1.
				volumeconcurrents = 5f / Mathf.Abs(cartransform.position.x - vgestionscript.positionxplayer);
				if (!(volumeconcurrents <= 0.1f))
				{
					volumeconcurrents = 0.1f;
				}
				else if (!(volumeconcurrents >= 0.05f))
				{
					volumeconcurrents = 0f;
				}
				if (volumeconcurrents == 0f)
				{
					enginesoundacc.Pause();
					enginesounddec.Pause();
				}
				else
				{
					if (!enginesoundacc.isPlaying)
					{
						enginesoundacc.Play();
						enginesounddec.Play();
					}
					enginesoundacc.volume = volumeconcurrents;
					enginesounddec.volume = volumeconcurrents;
				}
			}
			// Gas on the ground unmutes the accelerating clip at the mirrored point of the
			// decelerating one. Example: clip 4 s, dec.time 1, pitch 2 gives acc.time 3.5.
			if (godroite && ((collroue)rouearriere.GetComponent(typeof(collroue))).grounded == "sol" && enginesoundacc.mute)
			{
				if (!enginesounddec.mute)
				{
					enginesoundacc.time = tailleenginesound - enginesounddec.time / enginesounddec.pitch;
				}
				else
				{
					enginesoundacc.time = 0f;
				}
				enginesoundacc.mute = false;
				enginesounddec.mute = true;
				ssdec = true;
			}
			else if (!godroite || ((collroue)rouearriere.GetComponent(typeof(collroue))).grounded != "sol")
			{
				// Releasing gas or leaving the ground switches to the decelerating clip at the
				// mirrored point, but only after the accelerating one has played.
				if (enginesounddec.mute && ssdec)
				{
					enginesounddec.time = tailleenginesound - enginesoundacc.time / enginesoundacc.pitch;
					enginesounddec.mute = false;
					enginesoundacc.mute = true;
					ssdec = true;
				}
			}
			// Once the decelerating clip is within 0.1 s of its end below speed 30, it mutes too,
			// and both stay silent until gas.
			if (!enginesounddec.mute && !(enginesounddec.time <= tailleenginesound - 0.1f) && !(vitessevoiture >= 30f))
			{
				enginesounddec.mute = true;
				ssdec = false;
			}
			// Pitch runs from 1 at rest to 2.5 at |speed| 100 and above, since Lerp clamps.
			enginesoundacc.pitch = Mathf.Lerp(1f, 2.5f, Mathf.Abs(vitessevoiture) / 100f);
			enginesounddec.pitch = enginesoundacc.pitch;
			vitesseroueavant = (int)((Rigidbody2D)roueavant.GetComponent(typeof(Rigidbody2D))).angularVelocity;
			vitesserouearriere = (int)((Rigidbody2D)rouearriere.GetComponent(typeof(Rigidbody2D))).angularVelocity;
			// Lowering motor speed drives the car forward and raising it brakes. Example:
			// acceleration 2200, multivit 1 and a 0.016 s frame shift it by about 35 per frame.
			if (((collroue)rouearriere.GetComponent(typeof(collroue))).grounded == "sol")
			{
				// Gas while rolling backward faster than 5 with both wheels down uses ten times
				// the step.
				if (godroite && !(vitessevoiture >= -5f) && ((collroue)roueavant.GetComponent(typeof(collroue))).grounded == "sol")
				{
					vitesseroueavant = (int)(vitesseroueavant - acceleration * 10f * multivit * Time.deltaTime);
					suspensionmotor = suspensionavant.motor;
					suspensionmotor.motorSpeed = vitesseroueavant;
					suspensionavant.motor = suspensionmotor;
					vitesserouearriere = (int)(vitesserouearriere - acceleration * 10f * multivit * Time.deltaTime);
					suspensionmotor = suspensionarriere.motor;
					suspensionmotor.motorSpeed = vitesserouearriere;
					suspensionarriere.motor = suspensionmotor;
				}
				// Nitro adds twice the step plus a forward force; an enlarged car (scale 1.1 or
				// more) gets one step plus the force; otherwise one step. The first two cap at
				// twice multivit × vitessemax, the last at once.
				if (godroite && gonitro && !(vitessevoiture > multivit * vitessemax * 2f))
				{
					vitesseroueavant = (int)(vitesseroueavant - acceleration * 2f * multivit * Time.deltaTime);
					suspensionmotor = suspensionavant.motor;
					suspensionmotor.motorSpeed = vitesseroueavant;
					suspensionavant.motor = suspensionmotor;
					vitesserouearriere = (int)(vitesserouearriere - acceleration * 2f * multivit * Time.deltaTime);
					suspensionmotor = suspensionarriere.motor;
					suspensionmotor.motorSpeed = vitesserouearriere;
					suspensionarriere.motor = suspensionmotor;
					rigidbody2D.AddRelativeForce(new Vector2(100000f * Time.deltaTime, 0f));
				}
				else if (godroite && !(transform.localScale.x < 1.1f) && !(vitessevoiture > multivit * vitessemax * 2f))
				{
					vitesseroueavant = (int)(vitesseroueavant - acceleration * multivit * Time.deltaTime);
					suspensionmotor = suspensionavant.motor;
					suspensionmotor.motorSpeed = vitesseroueavant;
					suspensionavant.motor = suspensionmotor;
					vitesserouearriere = (int)(vitesserouearriere - acceleration * multivit * Time.deltaTime);
					suspensionmotor = suspensionarriere.motor;
					suspensionmotor.motorSpeed = vitesserouearriere;
					suspensionarriere.motor = suspensionmotor;
					rigidbody2D.AddRelativeForce(new Vector2(100000f * Time.deltaTime, 0f));
				}
				else if (godroite && !gonitro && !(vitessevoiture > multivit * vitessemax))
				{
					vitesseroueavant = (int)(vitesseroueavant - acceleration * multivit * Time.deltaTime);
					suspensionmotor = suspensionavant.motor;
					suspensionmotor.motorSpeed = vitesseroueavant;
					suspensionavant.motor = suspensionmotor;
					vitesserouearriere = (int)(vitesserouearriere - acceleration * multivit * Time.deltaTime);
					suspensionmotor = suspensionarriere.motor;
					suspensionmotor.motorSpeed = vitesserouearriere;
					suspensionarriere.motor = suspensionmotor;
				}
				else
				{
					// Over the cap, gas counts as released, so the motors can be switched off
					// below.
					godroite = false;
				}
				// Braking while moving forward faster than 5 with both wheels down uses ten times
				// the step, without multivit.
				if (gogauche && !(vitessevoiture <= 5f) && ((collroue)roueavant.GetComponent(typeof(collroue))).grounded == "sol")
				{
					vitesseroueavant = (int)(vitesseroueavant + acceleration * 10f * Time.deltaTime);
					suspensionmotor = suspensionavant.motor;
					suspensionmotor.motorSpeed = vitesseroueavant;
					suspensionavant.motor = suspensionmotor;
					vitesserouearriere = (int)(vitesserouearriere + acceleration * 10f * Time.deltaTime);
					suspensionmotor = suspensionarriere.motor;
					suspensionmotor.motorSpeed = vitesserouearriere;
					suspensionarriere.motor = suspensionmotor;
				}
				else if (gogauche && !(vitessevoiture < -vitessemax / 10))
				{
					vitesseroueavant = (int)(vitesseroueavant + acceleration * Time.deltaTime);
					suspensionmotor = suspensionavant.motor;
					suspensionmotor.motorSpeed = vitesseroueavant;
					suspensionavant.motor = suspensionmotor;
					vitesserouearriere = (int)(vitesserouearriere + acceleration * Time.deltaTime);
					suspensionmotor = suspensionarriere.motor;
					suspensionmotor.motorSpeed = vitesserouearriere;
					suspensionarriere.motor = suspensionmotor;
				}
				else
				{
					gogauche = false;
				}
				if (!gogauche && !godroite)
				{
					suspensionavant.useMotor = false;
					suspensionarriere.useMotor = false;
				}
			}
			else
			{
				// In the air the motors are off. Gas spins the body one way and brake the other,
				// scaled by its size, and nitro or an enlarged body also pushes it up and forward.
				suspensionavant.useMotor = false;
				suspensionarriere.useMotor = false;
				if (godroite)
				{
					rigidbody2D.AddTorque(jumprotation * transform.localScale.x * Time.deltaTime);
				}
				if (gogauche)
				{
					rigidbody2D.AddTorque(-jumprotation * transform.localScale.x * Time.deltaTime);
				}
				if (gonitro || !(transform.localScale.x < 1.1f))
				{
					rigidbody2D.AddForce(new Vector2(100000f * Time.deltaTime, 100000f * Time.deltaTime));
				}
			}
		}
		// Arms a respawn one second after contact with track objects begins.
		if (respawnenter && !dorespawn)
		{
			dorespawn = true;
			timerespawn = Time.time + 1f;
		}
		// Leaving contact for more than 0.1 s cancels it.
		if (respawnexit && !(veriftimerespawn >= Time.time))
		{
			dorespawn = false;
		}
		// Either wheel reporting real ground contact cancels it too. Since respawnenter stays set,
		// the one-second timer restarts on the next frame.
		if (((collroue)roueavant.GetComponent(typeof(collroue))).realgrounded == "sol" || ((collroue)rouearriere.GetComponent(typeof(collroue))).realgrounded == "sol")
		{
			dorespawn = false;
		}
		// The spot 5 units above must be free of other cars within 5 in x and 3 in y, or the
		// respawn is cancelled and re-armed.
		if (dorespawn && !(timerespawn > Time.time))
		{
			for (int l = 1; l < vgestionscript.nbrvoiture; l++)
			{
				if (l != numerodepart)
				{
					if (!(vgestionscript.voiture[l].objetvoiture.transform.position.x + 5f <= transform.position.x))
					{
						if (!(vgestionscript.voiture[l].objetvoiture.transform.position.x - 5f >= transform.position.x))
						{
							if (!(vgestionscript.voiture[l].objetvoiture.transform.position.y + 3f <= transform.position.y + 5f))
							{
								if (!(vgestionscript.voiture[l].objetvoiture.transform.position.y - 3f >= transform.position.y + 5f))
								{
									dorespawn = false;
								}
							}
						}
					}
				}
			}
		}
		if (!dorespawn || timerespawn > Time.time)
		{
			return;
		}
		// Only x velocity is cleared, so vertical motion carries over after the 5-unit lift.
		Vector2 velocity = rigidbody2D.velocity;
		velocity.x = 0;
		rigidbody2D.velocity = velocity;
		Vector3 respawnposition = transform.position;
		respawnposition.y = transform.position.y + 5f;
		transform.position = respawnposition;
		// The z component of the rotation quaternion is set to 0 directly.
		Quaternion rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
		dorespawn = false;
		// The player's respawn is reported to gestionscript, and on level 1 it enables the
		// tutorial check above.
		if (mode == "player")
		{
			vgestionscript.eventdata = "respawn";
			if (vgestionscript.numlevel == 1)
			{
				this.tutorespawn = true;
			}
		}
	}

	/// <summary>
	/// Contact with objects named EasyHill2DSegment, damierbas, pitstop, pitstopfin or magnetic
	/// refreshes the respawn flags every frame it lasts.
	/// </summary>
	public virtual void OnCollisionStay2D(Collision2D other)
	{
		if (other.transform.name == "EasyHill2DSegment" || other.transform.name == "damierbas" || other.transform.name == "pitstop" || other.transform.name == "pitstopfin" || other.transform.name == "magnetic")
		{
			respawnenter = true;
			respawnexit = false;
			veriftimerespawn = Time.time + 0.1f;
		}
		else if (mode == "player" && other.transform.parent != null && other.transform.parent.parent != null && other.transform.parent.parent.name == "departvoitures" && !(other.transform.position.x + 3f < cartransform.position.x))
		{
			// When the player touches another car, found as an object two levels under
			// departvoitures, that is not more than 3 units behind, that car gets a large torque
			// each contact frame.
			other.gameObject.rigidbody2D.AddTorque(5000000f * Time.deltaTime);
		}
	}

	/// <summary>
	/// Ending contact with the same objects sets respawnexit, so Update cancels the respawn 0.1 s
	/// later.
	/// </summary>
	public virtual void OnCollisionExit2D(Collision2D other)
	{
		if (other.transform.name == "EasyHill2DSegment" || other.transform.name == "damierbas" || other.transform.name == "pitstop" || other.transform.name == "pitstopfin" || other.transform.name == "magnetic")
		{
			respawnenter = false;
			respawnexit = true;
		}
	}

	public virtual void Main()
	{
	}
}
