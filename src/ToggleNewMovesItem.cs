/*
 * Setting item that flips GameSettings.experimentalFeature1 when poked and shows its state as True
 * or False, white when on and black when off.
 */
using UnityEngine;

public class ToggleNewMovesItem : SettingsItem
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
