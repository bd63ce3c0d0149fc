/*
 * Saves a screenshot on demand while GameSettings.experimentalFeature1 is set, and persists across
 * scene loads through DontDestroyOnLoad.
 */
using UnityEngine;

public class XToScreencap : MonoBehaviour {
	public bool enableX = false;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if (GameSettings.experimentalFeature1) {
			// With enableX off, the Space key triggers a capture; with it on, any player's Attack
			// 3 button does instead.
			if ((!enableX && Input.GetKeyDown(KeyCode.Space)) || 
				(enableX && (
					InputSystem.GetButtonDown("Player 1 Attack 3") ||
					InputSystem.GetButtonDown("Player 2 Attack 3") ||
					InputSystem.GetButtonDown("Player 3 Attack 3") ||
					InputSystem.GetButtonDown("Player 4 Attack 3")))) {
				// Each step multiplies by the next unit's range and adds that unit. The result is
				// a millisecond-scale count used as the file name, and it fits easily in a long.
				long timestamp = System.DateTime.Now.Year;
				timestamp = timestamp * 365 + System.DateTime.Now.DayOfYear;
				timestamp = timestamp * 24 + System.DateTime.Now.Hour;
				timestamp = timestamp * 60 + System.DateTime.Now.Minute;
				timestamp = timestamp * 60 + System.DateTime.Now.Second;
				timestamp = timestamp * 1000 + System.DateTime.Now.Millisecond;
				Application.CaptureScreenshot(timestamp + ".png");
			}
		}
	}
}
