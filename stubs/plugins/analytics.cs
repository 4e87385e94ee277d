// A plain stand-in of the analytics service: it logs each screen view the game reports.
using UnityEngine;

public class analytics : MonoBehaviour
{
	public void sendview(string view)
	{
		Debug.Log("analytics: view " + view);
	}
}
