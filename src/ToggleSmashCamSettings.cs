/*
 * Toggles GameSettings.experimentalFeature1 with the same label, colors and behavior as
 * ToggleNewMovesItem: white when on, black when off.
 */
using UnityEngine;

public class ToggleSmashCamSettings : SettingsItem
{
	
	public override string Name()
	{
		return "Allow Experimental Moves: " + (GameSettings.experimentalFeature1 ? "True" : "False");
	}
	
	
	public override void Poke()
	{
		GameSettings.experimentalFeature1 = !GameSettings.experimentalFeature1;
	}
	
	
	public override Color Color()
	{
		if(GameSettings.experimentalFeature1)
		{
			return UnityEngine.Color.white;
		}
		else
		{
			return UnityEngine.Color.black;
		}
	}
}
