using UnityEngine;

public class MainMenuReturn : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // Pressing B1 in any frame loads the MainMenu scene by name, so that scene must be in the
        // build's scene list.
        if (Input.GetButtonDown("B1")) { Application.LoadLevel("MainMenu"); }
	}
}
