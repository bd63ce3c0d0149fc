using UnityEngine;

/// <summary>
/// Four values clockwise from NORTH, separate from the eight-value Direction.
/// </summary>
public enum direction { NORTH, EAST, SOUTH, WEST }
