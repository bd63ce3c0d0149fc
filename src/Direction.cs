using UnityEngine;

/// <summary>
/// Clockwise from north; StackingShotMissile.Fire maps each value to a vector.
/// </summary>
public enum Direction {
	N,
	NE,
	E,
	SE,
	S,
	SW,
	W,
	NW
}
