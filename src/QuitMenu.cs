/*
 * Quit confirmation with two entries: going back to MainMenu, or loading QuitForReal on Menu In.
 * The MenuScreen base moves the cursor, and every text line is redrawn each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuitMenu : MenuScreen {
	private List<GUIStageName> stages = new List<GUIStageName>();
	// Use this for initialization
	void Start () {
		stages.Add(new GUIStageName("Don't Quit","MainMenu",false));
		stages.Add(new GUIStageName("Quit","QuitForReal",false));
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update();
		// Keeps the base cursor within the two entries.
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
				if(enabled) appendage += i == position ? "> " : "  ";
				appendage += stages[i].showName;
				menuTextLines[i].text = appendage;
				if(enabled)
					menuTextLines[i].color = Color.white;
				else
					menuTextLines[i].color = Color.gray;
			}
			else {
				// Text lines past the entries are cleared.
				menuTextLines[i].text = string.Empty;
			}
		}
		
	}
}
