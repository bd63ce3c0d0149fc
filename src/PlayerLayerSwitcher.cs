using UnityEngine;

/// <summary>
/// Each frame, picks the object's layer from the player's state: 13 while dodging; otherwise 12
/// when moving upward or holding this player's Dive button; otherwise 11. Dodging takes priority
/// over the other checks.
/// </summary>
public class PlayerLayerSwitcher : MonoBehaviour {

    PlayerController controller;
    PlayerDodge dodge;

	// Use this for initialization
	void Start () {
        controller = GetComponent<PlayerController>();
        dodge = GetComponent<PlayerDodge>();
	}
	
	// Update is called once per frame
	void Update () {
        if (dodge.Dodging)
        {
            gameObject.layer = 13;
        }
        else if(controller.Velocity.y > 0 || InputSystem.GetButton(controller.playerNumber + "Dive"))
        {
            gameObject.layer = 12;
        }
        else
        {
            gameObject.layer = 11;
        }
	}
}
