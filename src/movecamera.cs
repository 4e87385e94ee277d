using System;
using UnityEngine;

/// <summary>
/// Follows the object named by vgestionscript.cameraonbody. It also zooms the main camera and the
/// background camera between orthographic sizes 6 and 7 as speed changes.
/// </summary>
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
			// While nothing is followed, the name is looked up again every frame. The camera stays
			// where it is until an object with that name exists.
			objetsuivi = GameObject.Find(vgestionscript.cameraonbody);
			if (objetsuivi != null)
			{	
                objetsuivitransform = objetsuivi.transform;
                Vector3 vector = camtransform.position;
                // The camera sits 5.5 units ahead of the target on x and 1 unit below it on y.
                // Each axis is written on its own so z is kept.
                float num = vector.x = objetsuivitransform.position.x + 5.5f;
                Vector3 vector2 = camtransform.position = vector;
                Vector3 vector3 = camtransform.position;
                float num2 = vector3.y = objetsuivitransform.position.y - 1;
                Vector3 vector4 = camtransform.position = vector3;
			}
		}
		else if (objetsuivi != null)
		{
            Vector3 vector5 = camtransform.position;
            float num3 = vector5.x = objetsuivitransform.position.x + 5.5f;
            Vector3 vector6 = camtransform.position = vector5;
            // Any y scale other than 1 is used as the vertical offset instead. For example, a
            // scale of 2 puts the camera 2 units below the target.
            if (objetsuivitransform.localScale.y == 1)
            {
                Vector3 vector7 = camtransform.position;
                float num4 = vector7.y = objetsuivitransform.position.y - 1;
                Vector3 vector8 = camtransform.position = vector7;
            }
            else
            {
                Vector3 vector9 = camtransform.position;
                float num5 = vector9.y = objetsuivitransform.position.y - objetsuivitransform.localScale.y;
                Vector3 vector10 = camtransform.position = vector9;
            }
			if (vgestionscript.vitesseplayer > 2)
			{

				// Example: speed 30 gives 6 + 30/10 = 9, which the clamp below cuts to 7. Speed 2
				// or less gives 6.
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
			
			// The 0.05 band keeps the size from flickering around the target. Zoom-out steps 0.006
			// per frame and zoom-in steps 0.012, so zooming in is twice as fast. The background
			// camera gets the same step, and its local y moves down 1 or up 2 per frame.
			if (osize > Camera.main.orthographicSize +0.05f)
			{
				Camera.main.orthographicSize =Camera.main.orthographicSize+0.006f;
				fondcamera.camera.orthographicSize = fondcamera.camera.orthographicSize + 0.006f;
                Vector3 vector11 = fondcamera.transform.localPosition;
                float num6 = vector11.y = fondcamera.transform.localPosition.y - 1;
                Vector3 vector12 = fondcamera.transform.localPosition = vector11;
			}
			else if (osize < Camera.main.orthographicSize -0.05f)
			{
			    Camera.main.orthographicSize = Camera.main.orthographicSize - 0.012f;
				fondcamera.camera.orthographicSize = fondcamera.camera.orthographicSize - 0.012f;
                Vector3 vector13 = fondcamera.transform.localPosition;
                float num7 = vector13.y = fondcamera.transform.localPosition.y + 2;
                Vector3 vector14 = fondcamera.transform.localPosition = vector13;
			}
		}
    }
    /// <summary>
    /// fondcamera is assigned only here, and Update's zoom branches dereference it.
    /// </summary>
    public void Main()
	{
		fondcamera = GameObject.Find("/fondcamera");
	}

}
