/*
 * Identifies up to four players, and declaration order makes PlayerOne the value zero.
 */
using UnityEngine;

public enum PlayerNumber {
	PlayerOne,
	PlayerTwo,
	PlayerThree,
	PlayerFour
}
