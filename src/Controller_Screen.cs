/*
 * Toggles the game's pause on each Z key press by switching Time.timeScale between 1 and 0.
 */
using UnityEngine;

public class Controller_Screen : MonoBehaviour {

    bool paused;
	void Start () {
        
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Z))
        {
            if (paused)
            {
                Time.timeScale = 1;
            }
            else
            {
                Time.timeScale = 0;
            }
            // The flag flips after the branch, so the next press undoes this one; it starts false,
            // so the first press pauses.
            paused = !paused;
        }
	}
}
