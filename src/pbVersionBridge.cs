/*
 * Answers version and feature queries with fixed values and forwards SetActive to GameObject's own
 * method.
 */
using UnityEngine;

public class pbVersionBridge
{
	public static int GetMajorVersion()
	{
		return 4;
	}

	public static bool IsPro()
	{
		return false;
	}

	public static bool StaticBatchingEnabled(GameObject go)
	{
		return true;
	}

	public static void SetActive(GameObject go, bool isActive)
	{
		go.SetActive(isActive);
	}
}

public static class GameObjectExtensions
{
	/// <summary>
	/// C# prefers GameObject's own SetActive over this extension, so the call does not recurse.
	/// </summary>
	public static void SetActive(this GameObject go, bool isActive)
	{
		go.SetActive(isActive);
	}
}
