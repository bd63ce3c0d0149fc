using UnityEngine;

public class QuitGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Quits as soon as this scene starts, so loading the scene ends the game.
		Application.Quit();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
