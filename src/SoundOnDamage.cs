using UnityEngine;

public class SoundOnDamage : MonoBehaviour {
	
	private AudioClip clip;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}
}
