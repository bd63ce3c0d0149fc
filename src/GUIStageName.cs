/*
 * A stage entry pairing a display name with a level name; excludeFromRandom defaults to false.
 */
using UnityEngine;

public class GUIStageName
{
	public string showName;
	public bool excludeFromRandom;
	public string levelName;
	
	public GUIStageName(string name, string level, bool noRandom = false)
	{
		showName = name;
		levelName = level;
		excludeFromRandom = noRandom;
	}
}
