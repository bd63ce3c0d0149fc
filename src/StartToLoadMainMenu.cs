using UnityEngine;

public class StartToLoadMainMenu : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// Pressing Start on this screen moves on to the main menu.
		if(InputSystem.GetButtonDown("Start"))
			Application.LoadLevel("MainMenu");
	}
}
