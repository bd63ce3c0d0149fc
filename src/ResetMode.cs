using UnityEngine;

/// <summary>
/// Two reset modes, TIMED and UNTIMED, declared as plain enum values.
/// </summary>
public enum ResetMode {
	TIMED,
    UNTIMED
}
