/*
 * Three values, ZERO, NO_CAST and FACING, declared as a plain enum.
 */
using UnityEngine;

public enum ZeroCase {
    ZERO,
    NO_CAST,
    FACING
}
