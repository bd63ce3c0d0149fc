/*
 * Lists four setting items on a menu screen, pokes the highlighted one when this player's "Menu
 * In" button is pressed, and redraws every line each frame from the items' names and colors.
 */
using System.Collections.Generic;

public class SettingsScreen : MenuScreen
{
	List<SettingsItem> settings = new List<SettingsItem>();
	
	
	
	void Start()
	{
		settings.Add(new ToggleDuplicatesSetting());
		settings.Add(new SetLivesItem());
		settings.Add(new ToggleExperimentalSetting("Dev Features: ", 1));
		settings.Add(new LoadLevelSetting("Edit Controls", "ControlSettings"));
	}
	
	
	
	
	void Update()
	{
		base.Update();
		
		//<clamp>
		if(position >= settings.Count)
		{
			// Keeps the cursor within the list before settings[position] is read; for example,
			// with four items a position of 5 becomes 3.
			position = settings.Count - 1;
		}
		//</clamp>
		
		
		if(enabled && InputSystem.GetButtonDown(playerNumber + "Menu In"))
		{
			settings[position].Poke();
		}
		
		
		
		//Update the text
		for(int i = 0; i < menuTextLines.Count; i++)
		{
			if(i < settings.Count)
			{
				string showString = string.Empty;
				if(enabled)
				{
					showString += (i == position ? "> " : "  ");
				}
				showString += settings[i].Name();
				menuTextLines[i].text = showString;
			
				if(enabled)
				{
					menuTextLines[i].color = settings[i].Color();
				}
				else
				{
					menuTextLines[i].color = UnityEngine.Color.gray;
				}
			}
			else
			{
				menuTextLines[i].text = string.Empty;
			}
		}
	}
}
