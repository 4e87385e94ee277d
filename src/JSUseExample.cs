/*
 * Draws a Connect button that sends ConnectToPlaySertivce to this object's scripts, and logs the
 * player connect and disconnect callbacks.
 */
using UnityEngine;

[System.Serializable]
public class JSUseExample : MonoBehaviour {

    void OnGUI()
    {
        if (GUI.Button(new Rect(10, 70, 200, 70), "Connect"))
        {
            gameObject.SendMessage("ConnectToPlaySertivce");
        }
    }

    public void PlayerConnectd()
    {
        Debug.Log("Player Connected Event received");
    }

    public void PlayerDisconected()
    {
        Debug.Log("Player Disconected Event received");
    }
}
