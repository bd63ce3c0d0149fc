/*
 * Defines two attack modes, CAST and CHARGED, as plain enum values.
 */
using UnityEngine;

public enum AttackMode {
	CAST,
	CHARGED
}
