using UnityEngine;

public class LoadLevelOnB : MonoBehaviour {
	public string levelName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Pressing the back button loads the level set in the inspector.
		if(InputSystem.GetButtonDown("Menu Out"))
			Application.LoadLevel(levelName);
	}
}
