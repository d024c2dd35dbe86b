using UnityEngine;

public class Controller_Screen : MonoBehaviour {

    bool i;
	void Start () {
        
	}
	
	void Update () {
		// Z alternates timeScale between 0 and 1, tracking only its own presses.
		if (Input.GetKeyDown(KeyCode.Z))
        {
            if (i)
            {
                Time.timeScale = 1;
            }
            else
            {
                Time.timeScale = 0;
            }
            i = !i;
        }
	}
}
