/*
 * Animates the background camera's colour and scrolls parallax decorations. The colour ping-pongs
 * between the camera's starting colour and a blue, taking 20 seconds each way. Once the object
 * "/fondcamera/animfond" exists, its children are recorded once into objetsfond and shrunk by
 * depth. After that, each frame shifts them left by the player speed read from gestionscript on
 * the main camera, divided by depth. They wrap to the right when they leave the screen, and their
 * height follows player height and camera zoom. Main must allocate the array before the first
 * scan.
 */
using System;
using UnityEngine;

[Serializable]
public class defobjetsfond
{
    public GameObject selfobjet;

    public float startpositionx;

    public float startpositiony;

    public Transform objtransform;

    public float distancefond;

    public float spritesizex;

    public defobjetsfond()
    {
    }
}

[Serializable]
public class gestionfond : MonoBehaviour
{
    public GameObject animfond;

    public bool oklist;

    public defobjetsfond[] objetsfond;

    public int inbrobjets;

    /// <summary>
    /// Direction of the colour blend: false moves t toward 1, true back toward 0.
    /// </summary>
    private bool colorloop;

    private Color startcolor;

    private float t;

    private Color backgroundcolorbis;

    private float looptime;

    public virtual void Start()
    {
        startcolor = camera.backgroundColor;
        backgroundcolorbis = new Color(0f, 0.5f, 1f);
        looptime = 20f;
    }

    public virtual void Update()
    {
        // At a steady 60 fps, t changes by 1/1200 per frame, so one sweep lasts 20 seconds;
        // Color.Lerp clamps the small overshoot past 0 or 1.
        camera.backgroundColor = Color.Lerp(startcolor, backgroundcolorbis, t);
        if (!colorloop)
        {
            t += Time.deltaTime / looptime;
        }
        else
        {
            t -= Time.deltaTime / looptime;
        }
        if (t > 1f)
        {
            colorloop = true;
        }
        else
        {
            if (t < 0f)
            {
                colorloop = false;
            }
        }
        // The scan retries every frame until the decoration parent exists, then runs once because
        // oklist stays true.
        if (!oklist && GameObject.Find("/fondcamera/animfond") != null)
        {
            animfond = GameObject.Find("/fondcamera/animfond");
            foreach (Transform deco in animfond.transform)
            {
                // Entries fill the 50-slot array from Main, in child order.
                objetsfond[inbrobjets] = new defobjetsfond();
                objetsfond[inbrobjets].selfobjet = deco.gameObject;
                objetsfond[inbrobjets].startpositionx = deco.localPosition.x;
                objetsfond[inbrobjets].startpositiony = deco.localPosition.y;
                objetsfond[inbrobjets].objtransform = deco;
                Vector3 scale = deco.localScale;
                // Dividing by z/20 scales size inversely with depth: z = 40 halves the sprite, z =
                // 10 doubles it.
                scale.x = deco.localScale.x / (deco.localPosition.z / 20f);
                deco.localScale = scale;
                scale = deco.localScale;
                scale.y = deco.localScale.y / (deco.localPosition.z / 20f);
                deco.localScale = scale;
                // Depth divisor for scrolling: z = 30 gives 10, so that decoration moves at a
                // tenth of the player speed.
                objetsfond[inbrobjets].distancefond = deco.localPosition.z / 3f;
                // Horizontal extent used for wrapping, taken from the renderer bounds after
                // rescaling.
                objetsfond[inbrobjets].spritesizex = deco.gameObject.renderer.bounds.size.x * deco.localScale.z;
                inbrobjets++;
            }
            oklist = true;
        }
        if (oklist)
        {
            int index = 0;
            while (index < inbrobjets)
            {
                objetsfond[index].objtransform.localPosition += Vector3.left * ((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).vitesseplayer * Time.deltaTime / objetsfond[index].distancefond;
                // Example: startpositionx 3 and width 4 wrap once x drops below -14, jumping to x
                // = 17.
                if (objetsfond[index].objtransform.localPosition.x < -12f - objetsfond[index].spritesizex / 2f)
                {
                    float wrappedx = Mathf.Abs(objetsfond[index].startpositionx) + 12f + objetsfond[index].spritesizex / 2f;
                    Vector3 wrappedposition = objetsfond[index].objtransform.localPosition;
                    wrappedposition.x = wrappedx;
                    objetsfond[index].objtransform.localPosition = wrappedposition;
                }
                // Farther layers shift less with player height, e.g. distancefond 10 and
                // positionyplayer 5 lowers by 0.1; orthographicSize 3 raises by 1 and 6 adds
                // nothing.
                float positiony = objetsfond[index].startpositiony - ((gestionscript)Camera.main.GetComponent(typeof(gestionscript))).positionyplayer / (objetsfond[index].distancefond * 5f) + (6f - Camera.main.orthographicSize) / 3f;
                Vector3 position = objetsfond[index].objtransform.localPosition;
                position.y = positiony;
                objetsfond[index].objtransform.localPosition = position;
                index++;
            }
        }
    }

    public virtual void Main()
    {
        // Allocates room for at most 50 decorations.
        objetsfond = new defobjetsfond[50];
    }
}
