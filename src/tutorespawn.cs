/*
 * Plays a looping tutorial hint: a car tilts and a hand pulses on a one-second ping-pong timer.
 * Setting passetuto removes the tutorial and tells gestionscript to resume movement. Main must
 * find both children before Start and Update touch them.
 */
using System;
using UnityEngine;

[Serializable]
public class tutorespawn : MonoBehaviour
{
    private GameObject tutovoiture;

    private GameObject tutolefthand;

    private float tcar;

    private bool tcarloop;

    public bool passetuto;

    public virtual void Start()
    {
        var position = tutovoiture.transform.localPosition;
        position.x = 0;
        tutovoiture.transform.localPosition = position;
        var rotation = tutovoiture.transform.rotation;
        // Writes the raw quaternion z component, not an angle in degrees.
        rotation.z = 0.3f;
        tutovoiture.transform.rotation = rotation;
    }

    public virtual void Update()
    {
        if (passetuto)
        {
            // Destroy completes at the end of the frame, so the rest of this Update still runs
            // once.
            UnityEngine.Object.Destroy(this.gameObject);
            ((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).tutoenplace = false;
            ((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).modemove = "move";
        }
        if (!tcarloop)
        {
            tcar += Time.deltaTime;
        }
        else
        {
            tcar -= Time.deltaTime;
        }
        // tcar climbs from 0 past 1, then falls back below 0, repeating every two seconds.
        if (tcar > 1f)
        {
            tcarloop = true;
        }
        else
        {
            if (tcar < 0f)
            {
                tcarloop = false;
            }
        }
        // On the falling half the car is flat; on the rising half the tilt eases from 0.3 toward
        // 0, e.g. tcar 0.5 gives 0.15.
        if (tcarloop)
        {
            var rotation = tutovoiture.transform.rotation;
            rotation.z = 0;
            tutovoiture.transform.rotation = rotation;
        }
        else
        {
            var tilt = Mathf.Lerp(0.3f, 0, tcar);
            var rotation = tutovoiture.transform.rotation;
            rotation.z = tilt;
            tutovoiture.transform.rotation = rotation;
        }
        if (tcarloop)
        {
            // The negative x mirrors the hand; it grows to 1.5 on the falling half.
            tutolefthand.transform.localScale = new Vector2(-1.5f, 1.5f);
        }
        else
        {
            tutolefthand.transform.localScale = new Vector2(-1.2f, 1.2f);
        }
    }

    public virtual void Main()
    {
        // Paths assume a single instantiated tutorial prefab at the scene root.
        tutovoiture = GameObject.Find("/tutorespawn(Clone)/voituretuto");
        tutolefthand = GameObject.Find("/tutorespawn(Clone)/lefthand");
    }
}
