/*
 * Setting item that flips GameSettings.allowDuplicates when poked, labels it True or False, and
 * shows white when on and gray when off.
 */
using UnityEngine;

public class ToggleDuplicatesSetting : SettingsItem
{
	public override string Name()
	{
		return "Allow Duplicates: " + (GameSettings.allowDuplicates ? "True" : "False");
	}
	
	
	public override void Poke()
	{
		GameSettings.allowDuplicates = !GameSettings.allowDuplicates;
	}
	
	
	public override Color Color()
	{
		if(GameSettings.allowDuplicates)
		{
			return UnityEngine.Color.white;
		}
		else
		{
			return UnityEngine.Color.gray;
		}
	}
}
