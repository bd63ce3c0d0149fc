using UnityEngine;

public static class Constants{
	/// <summary>
	/// Used on both axes of the diagonal direction vectors, so they keep a unit length.
	/// </summary>
	public static float ONE_OVER_ROOT_TWO = 0.70710678118f;
}
