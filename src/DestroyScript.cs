/*
 * Removes its game object destroyTime seconds after Start, 0.5 by default.
 */
using UnityEngine;

public class DestroyScript : MonoBehaviour {

    public float destroyTime = 0.5f;

	void Start () {
        Destroy(gameObject, destroyTime);
	}	
}
