/*
 * A settings entry labelled with the given display name that loads the given level when poked.
 */
using UnityEngine;
public class LoadLevelSetting : SettingsItem {

	string displayName;
	string levelName;
	public LoadLevelSetting(string displayName, string levelName){
		this.displayName = displayName;
		this.levelName = levelName;
	}
	
	public override string Name(){
		return displayName;
	}
	public override void Poke(){
		Application.LoadLevel(levelName);
	}
}
