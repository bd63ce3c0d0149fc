using UnityEngine;

public class ResetGame : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Every player who has joined must hold Back at the same time. Players who have not joined
		// are skipped.
		if (!GameSettings.p1 || InputSystem.GetButton("Player 1 Back")) {
			if(!GameSettings.p2 || InputSystem.GetButton("Player 2 Back")){
				if(!GameSettings.p3 || InputSystem.GetButton("Player 3 Back")){
					if(!GameSettings.p4 || InputSystem.GetButton("Player 4 Back")){
						Application.LoadLevel ("StageSelect");
					}
				}
			}
		}
	}
}
