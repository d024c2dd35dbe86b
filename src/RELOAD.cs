/*
 * Restarts the current scene from scratch: this object survives scene loads, and Reload destroys
 * every other object before reloading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RELOAD : MonoBehaviour {


	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void Reload(){
		Transform[] objectList = FindObjectsOfType(typeof(Transform)) as Transform[];
		for (int i =0; i<objectList.Length; ++i)
		{
            // Destroy takes effect at the end of the frame, so the name is still readable for the
            // log line.
            if (objectList[i].gameObject != gameObject)
            {
                try
                {
                    Destroy(objectList[i].gameObject);
                    Debug.Log("deleat"+ objectList[i].gameObject.name);
                }
                catch
                {
                    Debug.Log("already deleat" + objectList[i].gameObject.name);
                }
            } 
        }

			Application.LoadLevel(Application.loadedLevel);
	}
}
