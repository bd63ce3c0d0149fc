/*
 * Fills a summary menu with the start label, the stage picked on stageSelect and a count of
 * enabled players, then loads that stage's scene when "Menu In" is pressed. It writes
 * menuTextLines 0 to 4 directly, so the screen needs at least five lines.
 */
using UnityEngine;

public class StartScreen : MenuScreen
{
	public StageSelectScreen stageSelect;
	
	
	protected override void Update()
	{
		menuTextLines[0].text = "Start Game";
		menuTextLines[1].text = stageSelect.CurrentDisplayName;
		int playerCount = 0;
		if(GameSettings.p1){playerCount++;}
		if(GameSettings.p2){playerCount++;}
		if(GameSettings.p3){playerCount++;}
		if(GameSettings.p4){playerCount++;}
		// Four flags give a count from 0 to 4, and each count has its own label.
		switch(playerCount)
		{
			case 0:
			menuTextLines[2].text = "Zero Players";
			break;
			
			case 1:
			menuTextLines[2].text = "One Player";
			break;
			
			case 2:
			menuTextLines[2].text = "Two Players";
			break;
			
			case 3:
			menuTextLines[2].text = "Three Players";
			break;
			
			case 4:
			menuTextLines[2].text = "Four Players";
			break;
		}
		menuTextLines[3].text = string.Empty;
		menuTextLines[4].text = string.Empty;
		for(int i = 0; i < menuTextLines.Count; i++)
		{
			if(enabled)
			{
				menuTextLines[i].color = Color.white;
			}
			else
			{
				menuTextLines[i].color = Color.gray;
			}
		}
		
		if(enabled && InputSystem.GetButtonDown(playerNumber + "Menu In") && !lockForFrame)
		{
			Application.LoadLevel(stageSelect.CurrentLevelName);
		}
		
		base.Update();
	}
}
