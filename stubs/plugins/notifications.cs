// A plain stand-in of the local notification service: it logs what it schedules and deletes.
using UnityEngine;

public class notifications : MonoBehaviour
{
	public void sendnotif(int seconds)
	{
		Debug.Log("notification: set for " + seconds + " s from now");
	}

	public void deletenotif()
	{
		Debug.Log("notification: deleted");
	}
}
