// A plain stand-in of the Facebook sign-in and share service: a connected flag that each login
// toggles; shares and the free coin post go through only while connected.
using UnityEngine;

public class facebook : MonoBehaviour
{
	public bool connected;

	public void loginfacebook(string s)
	{
		connected = !connected;
		Debug.Log("facebook: " + (connected ? "connected" : "disconnected"));
		GameObject.Find("/global(Clone)").SendMessage("changefacebookconnect", connected);
	}

	public void shareimage(string s)
	{
		if (!connected) { Debug.Log("facebook: not connected, image not shared"); return; }
		Debug.Log(("facebook: image shared " + s).Trim());
		GameObject.Find("/guicamera").SendMessage("shareimageok");
	}

	public void facebookpost_coins_pack(string s)
	{
		if (!connected) { Debug.Log("facebook: not connected, nothing posted"); return; }
		Debug.Log("facebook: posted for facebookpost_coins_pack");
		GameObject.Find("/moneycamera").SendMessage("addmoneyitem", "facebookpost_coins_pack");
	}
}
