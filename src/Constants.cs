using UnityEngine;

public static class Constants{
	/// <summary>
	/// Used on both axes of the diagonal direction vectors.
	/// </summary>
	public static float ROOT_TWO = 1.41421356237f;
}
