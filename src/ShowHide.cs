/*
 * Shows btn1 and btn2 while at least one object in menu is active and hides them otherwise,
 * rechecked every frame.
 */
using UnityEngine;

public class ShowHide : MonoBehaviour {

    public GameObject [] menu;
    public GameObject btn1;
    public GameObject btn2;

    bool menuShown;

    int i;

    void Update () {

        // Reset each frame; an empty menu array leaves it false, so both buttons stay hidden.
        menuShown = false;

        foreach (GameObject o in menu) {
            if (o.activeSelf) {
                menuShown = true;
            }
        }

        if (menuShown) {
            if (!btn1.activeSelf) {
                btn1.SetActive(true);
            }
            if (!btn2.activeSelf) {
                btn2.SetActive(true);
            }
        } else {
            if (btn1.activeSelf) {
                btn1.SetActive(false);
            }
            if (btn2.activeSelf) {
                btn2.SetActive(false);
            }
        }
    }
}
