/*
 * Setting item bound to one of three experimental flags by number, with a label prefix supplied by
 * the caller. Reading and toggling both dispatch on that number.
 */
using UnityEngine;

public class ToggleExperimentalSetting : SettingsItem
{
	string _settingName;
	/// <summary>
	/// The number of the experimental setting to toggle (1, 2, or 3)
	/// </summary>
	int _number;
	
	public ToggleExperimentalSetting(string name, int number)
	{
		_settingName = name;
		_number = number;
	}
	
	public override string Name()
	{
		return _settingName + (getSetting() ? "True" : "False");
	}
	
	
	
	public override Color Color()
	{
		if(getSetting())
		{
			return UnityEngine.Color.white;
		}
		else
		{
			return UnityEngine.Color.gray;
		}
	}
	
	
	
	
	
	/// <summary>
	/// Numbers outside 1 to 3 read as false, so the item shows "False" in gray.
	/// </summary>
	bool getSetting()
	{
		switch(_number)
		{
			case 1:
				return GameSettings.experimentalFeature1;
			
			case 2:
				return GameSettings.experimentalFeature2;
			
			case 3:
				return GameSettings.experimentalFeature3;
			
			default:
				return false;
		}
	}
	
	/// <summary>
	/// Flips the selected flag. An unknown number does nothing, which keeps Poke consistent with
	/// Name.
	/// </summary>
	public override void Poke()
	{
		switch(_number)
		{
			case 1:
				GameSettings.experimentalFeature1 = !GameSettings.experimentalFeature1;
			break;
			
			case 2:
				GameSettings.experimentalFeature2 = !GameSettings.experimentalFeature2;
			break;
			
			case 3:
				GameSettings.experimentalFeature3 = !GameSettings.experimentalFeature3;
			break;
		}
	}
}
