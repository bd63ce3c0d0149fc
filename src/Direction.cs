/*
 * Declares an eight-point compass enum and a separate four-point one.
 */
using UnityEngine;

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

public enum direction { NORTH, EAST, SOUTH, WEST }
