/*
 * Builds the list of selectable stages. When "Menu In" is pressed with at least two players in the
 * game, it stores the chosen level name in DraftSettings and loads the DraftScreen scene;
 * otherwise an error sound plays. StartScreen reads the current selection through CurrentLevelName
 * and CurrentDisplayName.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageSelectScreen : MenuScreen
{
	public AudioClip error;
	List<GUIStageName> stages = new List<GUIStageName>();
	
	
	
	void Start()
	{
		
		// With experimentalFeature1 on, the screen moves and six more entries come first. The
		// Dining Room is always added last, so the list is never empty.
		if(GameSettings.experimentalFeature1)
		{
			transform.position = new Vector3(0.5f, -0.3f, 0);
			stages.Add(new GUIStageName("Random", "RANDOM_SPECIAL_CASE", true));		//This has special case code (on purpose), the name is "RANDOM_SPECIAL_CASE"
			stages.Add(new GUIStageName("Classic (Small)", "Classic", false));
			stages.Add(new GUIStageName("Final Destination (Small)", "FinalDestination", false));
			stages.Add(new GUIStageName("Lava Platforms (Small)", "LavaPlatforms", false));
			stages.Add(new GUIStageName("Giant Temple (Large)", "GiantTemple", false));
			stages.Add(new GUIStageName("Ballroom (Large)", "Ballroom", false));
		}
		
		stages.Add(new GUIStageName("The Dining Room (Large)", "TheDiningRoom", false));
		
		position = 0;
	}
	
	
	
	
	
	protected override void Update()
	{
		base.Update();
		
		//<clamp>
		if(position >= stages.Count)
		{
			position = stages.Count - 1;
		}
		//</clamp>
		if(enabled && !lockForFrame)
		{
			if (InputSystem.GetButtonDown("Menu In"))
			{
				if(GameSettings.playersInGame >= 2)
				{
					int n = position;
					// The Random entry is marked excludeFromRandom, so the loop rerolls with
					// Random.Range, whose upper bound is exclusive, until it lands on a stage that
					// is not excluded. The Dining Room guarantees that such a stage exists.
					if(stages[n].levelName == "RANDOM_SPECIAL_CASE")
					{
						//We're supposed to pick a random map.
						while(stages[n].excludeFromRandom)
						{
							//If the stage's in the exclusion list, pick again.
							n = Random.Range(0, stages.Count);
						}
					}
					DraftSettings.levelToLoadWhenFinished = stages[n].levelName;
					Application.LoadLevel("DraftScreen");
				}
				else
				{
					Camera.main.audio.PlayOneShot(error);
				}
			}
			
		}
		
		//Update the text
		for(int i = 0; i < menuTextLines.Count; i++)
		{
			if(i < stages.Count && stages[i] != null)
			{
				string showString = string.Empty;
				if(enabled)
				{
					showString += (i == position ? "> " : "  ");
				}
				showString += stages[i].showName;
				menuTextLines[i].text = showString;
			
				if(enabled)
				{
					menuTextLines[i].color = Color.white;
				}
				else
				{
					menuTextLines[i].color = Color.gray;
				}
				
			}
			else
			{
				menuTextLines[i].text = string.Empty;
			}
		}
	}
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Both properties index stages at the current cursor, which Update clamps to the list.
	/// </summary>
	public string CurrentLevelName
	{
		get
		{
			return stages[position].levelName;
		}
	}
	
	public string CurrentDisplayName
	{
		get
		{
			return stages[position].showName;
		}
	}
}
