// A plain stand-in of the store billing service: it connects, names the asked packs, and
// answers every purchase unpaid unless a test itself has set paid.
using UnityEngine;

public class storebilling : MonoBehaviour
{
	public static bool paid;

	public void connectstore(string s)
	{
		Debug.Log("store: connected");
		GameObject.Find("/moneycamera").SendMessage("fnconnectok");
	}

	public void prixitem(string id)
	{
		Debug.Log("store: price asked for " + id);
	}

	public void achatitem(string id)
	{
		if (!paid) { Debug.Log("store: " + id + " not paid, nothing credited"); return; }
		Debug.Log("store: " + id + " paid");
		GameObject.Find("/moneycamera").SendMessage("addmoneyitem", id);
	}
}
