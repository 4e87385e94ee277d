// A plain stand-in of the interstitial ad service: it logs the ad it would show.
using UnityEngine;

public class interstitialad : MonoBehaviour
{
	public void showad(string s)
	{
		Debug.Log("ad: interstitial shown for " + s);
	}
}
