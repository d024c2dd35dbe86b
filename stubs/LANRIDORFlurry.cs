// Stand-in for the Flurry analytics wrapper: it prints each event instead of sending it.
using UnityEngine;

public class LANRIDORFlurry : MonoBehaviour
{
	public static LANRIDORFlurry Instance => FindObjectOfType<LANRIDORFlurry>();

	public void pSetEventStr(string eventName) => Debug.Log("Flurry event: " + eventName);
}
