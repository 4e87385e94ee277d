/*
 * A nitro bottle pickup that hides by dropping 1000 units below its start height and shows again
 * at its start height once the lap count on the main camera's gestionscript reaches the lap it was
 * last reset on plus uplap. While shown it pulses its scale, and a trigger contact with the
 * player's car hides it and adds its value to the shared nitro total. Start must run first because
 * it caches gestionscript, the start height and the value.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class getnitro : MonoBehaviour
{
	public int uplap;
	/// <summary>
	/// Set from the object's name in Start; any other name leaves it at 0.
	/// </summary>
	private float valeurnitro;
	private bool scaleloop;
	private float t;
	private int oldlap;
	private float starty;
	private gestionscript vgestionscript;
	private Transform nitrotransform;

	public virtual void Start()
	{
		vgestionscript = (gestionscript)Camera.main.GetComponent(typeof(gestionscript));
		nitrotransform = transform;
		starty = nitrotransform.position.y;
		oldlap = 1;
		if (nitrotransform.name == "nitrobtl")
		{
			valeurnitro = 1f;
		}
		else if (nitrotransform.name == "nitrobtl2")
		{
			valeurnitro = 0.5f;
		}
		else if (nitrotransform.name == "nitrobtl4")
		{
			valeurnitro = 0.25f;
		}
		else if (nitrotransform.name == "nitrobtl8")
		{
			valeurnitro = 0.125f;
		}
		// An uplap of 0 hides the bottle from the start and then counts as 1, so with oldlap 1 it
		// first appears on lap 2.
		if (uplap == 0)
		{
			Vector3 position = nitrotransform.position;
			position.y = nitrotransform.position.y - 1000f;
			nitrotransform.position = position;
			uplap = 1;
		}
	}

	public virtual void Update()
	{
		// Equality test: taken on lap 3 with uplap 2, it returns exactly when lap is 5.
		if (nitrotransform.position.y != starty && oldlap + uplap == vgestionscript.lap)
		{
			Vector3 position = nitrotransform.position;
			position.y = starty;
			nitrotransform.position = position;
			oldlap = vgestionscript.lap;
		}
		if (nitrotransform.position.y == starty)
		{
			// t rises and falls at about 0.3 s per direction and can pass 0 or 1 by a frame's step
			// before flipping.
			nitrotransform.localScale = Vector3.Lerp(Vector3.one, new Vector3(1.2f, 1.2f, 1f), t);
			if (!scaleloop)
			{
				t += Time.deltaTime / 0.3f;
			}
			else
			{
				t -= Time.deltaTime / 0.3f;
			}
			if (t > 1)
			{
				scaleloop = true;
			}
			else if (t < 0)
			{
				scaleloop = false;
			}
		}
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		// Only a car with mode "player" whose grandparent is departvoitures collects it. Hiding
		// the bottle stops repeat pickups until uplap laps after the one it is taken on.
		if (nitrotransform.position.y == starty && other.transform.parent != null && other.transform.parent.parent != null && other.transform.parent.parent.name == "departvoitures" && ((moteur)other.GetComponent(typeof(moteur))).mode == "player")
		{
			Vector3 position = nitrotransform.position;
			position.y = nitrotransform.position.y - 1000;
			nitrotransform.position = position;
			oldlap = vgestionscript.lap;
			((AudioSource)GetComponentInChildren(typeof(AudioSource))).Play();
			// Overflow above 4 is kept: 3.75 plus 0.5 sets nbrnitro to 4 and adds 0.25 to
			// notusednitro.
			if (vgestionscript.nbrnitro + valeurnitro >= 4)
			{
				vgestionscript.notusednitro = vgestionscript.notusednitro + (vgestionscript.nbrnitro + valeurnitro - 4);
				vgestionscript.nbrnitro = 4;
			}
			else
			{
				vgestionscript.nbrnitro = vgestionscript.nbrnitro + valeurnitro;
			}
		}
	}

	public virtual void OnTriggerStay2D(Collider2D other)
	{
		// Same pickup as on entry, so a player car already inside the trigger when the bottle
		// reappears still collects it.
		if (nitrotransform.position.y == starty && other.transform.parent != null && other.transform.parent.parent != null && other.transform.parent.parent.name == "departvoitures" && ((moteur)other.GetComponent(typeof(moteur))).mode == "player")
		{
			Vector3 position = nitrotransform.position;
			position.y = nitrotransform.position.y - 1000;
			nitrotransform.position = position;
			oldlap = vgestionscript.lap;
			((AudioSource)GetComponentInChildren(typeof(AudioSource))).Play();
			if (vgestionscript.nbrnitro + valeurnitro >= 4)
			{
				vgestionscript.notusednitro = vgestionscript.notusednitro + (vgestionscript.nbrnitro + valeurnitro - 4);
				vgestionscript.nbrnitro = 4;
			}
			else
			{
				vgestionscript.nbrnitro = vgestionscript.nbrnitro + valeurnitro;
			}
		}
	}
}
