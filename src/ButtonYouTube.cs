/*
 * Opens a fixed channel subscription page in the system browser.
 */
using UnityEngine;

public class ButtonYouTube : MonoBehaviour {

	public void OpenUrlYouTube () {
		Application.OpenURL ("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID?sub_confirmation=1");
	}
}
