/*
 * Enumerates eight directionality values, from DIRECTIONLESS through to full ANALOG.
 */
using UnityEngine;

public enum Directionality {
	DIRECTIONLESS,
	HORIZONTAL,
	VERTICAL,
    ORTHOGANAL,
    DIAGONAL,
    EIGHT_DIRECTIONS,
    NORMALIZED_ANALOG,
	ANALOG
}
