/*
 * Carries the PlayerNumber that SimpleMissile copies into each missile's MissileHost.
 */
using UnityEngine;

public class PlayerName : MonoBehaviour {
	public PlayerNumber number;
}
