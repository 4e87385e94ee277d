// A plain stand-in of the native dialog service: it shows the message as a line.
using UnityEngine;

public class nativedialog : MonoBehaviour
{
	public void messagebox(string message)
	{
		Debug.Log("dialog: " + message);
	}
}
