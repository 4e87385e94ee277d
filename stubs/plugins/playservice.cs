// A plain stand-in of the Play service: a connect request is answered on this same object.
using UnityEngine;

public class playservice : MonoBehaviour
{
	public void ConnectToPlaySertivce()
	{
		Debug.Log("play service: player connected");
		gameObject.SendMessage("PlayerConnectd");
	}
}
