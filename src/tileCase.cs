/*
 * Sixteen tile shapes, from floor and solid through wall and edge variants to a special door.
 */
using UnityEngine;

public enum tileCase { FLOOR, SOLID, PILLAR, WALL, RIGHT_ANGLE_WALL, TEE_WALL, CROSS_WALL, END_WALL,
	EDGE, INNER_ANGLE_EDGE, OUTER_ANGLE_EDGE, DOUBLE_ANGLE_EDGE, EDGE_TO_WALL, EDGE_CORNER_TO_WALL, EDGE_CORNER_TO_WALL_CORNER, SPECIAL_DOOR }
