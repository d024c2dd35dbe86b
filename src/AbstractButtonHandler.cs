/*
 * Forwards a named button press to the AbstractInputController on the Player1 object. It reuses
 * one InputReferences instance, so Start must run before SetDown.
 */
using UnityEngine;

public class AbstractButtonHandler : MonoBehaviour {

    InputEvents input;
    AbstractInputController control;
    InputReferences inputRef;

    void Start ()
    {
        inputRef = new InputReferences();
        control = GameObject.Find("Player1").GetComponent<AbstractInputController>();
	}

    public void SetDown(string name)
    {
        this.inputRef.inputButtonName = name;
        control.ReadInput(inputRef);
    }
}
