/*
 * Main menu with four label and level entries. The MenuScreen base moves the cursor, Menu In loads
 * the highlighted entry's level, and each text line is redrawn every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenu : MenuScreen {
	private List<GUIStageName> stages = new List<GUIStageName>();
	// Use this for initialization
	void Start () {
		stages.Add(new GUIStageName("Start Match","StageSelect",false));
		stages.Add(new GUIStageName("Tutorial","Tutorial",false));
		stages.Add(new GUIStageName("Settings","Settings",false)); 
		stages.Add(new GUIStageName("Quit","Quit",false));
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update();
		// Clamps the base cursor to the last entry so that stages[position] stays in range.
		if(position >= stages.Count){
			position = stages.Count-1;
		}
		if(enabled && !lockForFrame){
			if(InputSystem.GetButtonDown("Menu In")){
				Application.LoadLevel(stages[position].levelName);
			}
		}
		for(int i = 0; i < menuTextLines.Count; i++){
			if(i < stages.Count && stages[i] != null){
				string appendage = string.Empty;
				// When disabled, the cursor marker is dropped and the lines turn gray; lines past
				// the entries are blanked.
				if(enabled) appendage += i == position ? "> " : "  ";
				appendage += stages[i].showName;
				menuTextLines[i].text = appendage;
				if(enabled)
					menuTextLines[i].color = Color.white;
				else
					menuTextLines[i].color = Color.gray;
			}
			else {
				menuTextLines[i].text = string.Empty;
			}
		}
		
	}
}
