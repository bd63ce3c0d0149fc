/*
 * Names eight physics layers for terrain, missiles and players, including ghost variants.
 */
using UnityEngine;

public enum PhysicsLayer {
	TerrainPassable,
	TerrainGhostable,
	TerrainSolid,
	Missile,
	MissileGhost,
	Player,
	PlayerMovingUpward,
    PlayerGhost
}
