/*
 * Keeps the camera on a target found by the name in gestionscript.cameraonbody and eases the zoom
 * of the main camera and the background fondcamera toward a size set by the player's speed. Start
 * caches gestionscript and the transform. Update needs fondcamera, which only Main sets.
 */
using System;
using UnityEngine;

[Serializable]
public class movecamera : MonoBehaviour
{

 	public GameObject objetsuivi;
	public Transform objetsuivitransform;
	public float osize;
	private GameObject fondcamera;
	private gestionscript vgestionscript;
    private Transform camtransform;
	

	public void Start()
	{
	    vgestionscript = (gestionscript) Camera.main.GetComponent(typeof(gestionscript));
        camtransform = transform;
	}

    public void Update()
    {
        if (objetsuivi == null)
        {
			// The target is looked up by name each frame until it exists, and the first time it is
			// found the camera snaps to it.
			objetsuivi = GameObject.Find(vgestionscript.cameraonbody);
			if (objetsuivi != null)
			{	
                objetsuivitransform = objetsuivi.transform;
                Vector3 position = camtransform.position;
                // The camera sits 5.5 units ahead of the target on x and 1 unit below it on y, and
                // keeps its z.
                position.x = objetsuivitransform.position.x + 5.5f;
                position.y = objetsuivitransform.position.y - 1;
                camtransform.position = position;
			}
		}
		else if (objetsuivi != null)
		{
            Vector3 position = camtransform.position;
            position.x = objetsuivitransform.position.x + 5.5f;
            camtransform.position = position;
            // The camera sits as far below the target as the target's y scale, so a scale of 1
            // gives the same 1 unit as the first snap.
            if (objetsuivitransform.localScale.y == 1)
            {
                position.y = objetsuivitransform.position.y - 1;
                camtransform.position = position;
            }
            else
            {
                position.y = objetsuivitransform.position.y - objetsuivitransform.localScale.y;
                camtransform.position = position;
            }
			if (vgestionscript.vitesseplayer > 2)
			{

				// Speeds of 2 or less give 6, and higher speeds are clamped to 6 to 7 below. For
				// example, speed 30 gives 9, which is clamped to 7.
				osize = 6 + vgestionscript.vitesseplayer / 10;
			}
			else
			{
				osize = 6;
			}
			
			if (osize<6)
			{
				osize = 6;
			}
			else if (osize>7)
			{
				osize = 7;
			}
			
			// The 0.05 dead band stops the zoom from hunting. Zooming in steps 0.012 per frame,
			// twice the zoom-out rate, and each step also moves the background camera by 1 down or
			// 2 up.
			if (osize > Camera.main.orthographicSize +0.05f)
			{
				Camera.main.orthographicSize =Camera.main.orthographicSize+0.006f;
				fondcamera.camera.orthographicSize = fondcamera.camera.orthographicSize + 0.006f;
                Vector3 fondposition = fondcamera.transform.localPosition;
                fondposition.y = fondcamera.transform.localPosition.y - 1;
                fondcamera.transform.localPosition = fondposition;
			}
			else if (osize < Camera.main.orthographicSize -0.05f)
			{
			    Camera.main.orthographicSize = Camera.main.orthographicSize - 0.012f;
				fondcamera.camera.orthographicSize = fondcamera.camera.orthographicSize - 0.012f;
                Vector3 fondposition = fondcamera.transform.localPosition;
                fondposition.y = fondcamera.transform.localPosition.y + 2;
                fondcamera.transform.localPosition = fondposition;
			}
		}
    }
    public void Main()
	{
		fondcamera = GameObject.Find("/fondcamera");
	}

}
