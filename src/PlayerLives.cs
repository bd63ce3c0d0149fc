using UnityEngine;

public class PlayerLives : MonoBehaviour {
	public PlayerReset observed;
	public string name;
	public string lifeIndicator;
	// Use this for initialization
	void Start () {
		guiText.color = observed.gameObject.renderer.material.color;
	}
	
	// Update is called once per frame
	void Update () {
		guiText.enabled = observed.gameObject.activeInHierarchy;
		// The label is the name followed by one indicator per remaining life. It is hidden while
		// the observed player is inactive.
		string text = name;
		for (int i = 0; i < observed.lives; i++) {
			text += lifeIndicator;
		}
		guiText.text = text;
	}
}
