/*
 * Settings row showing the survival lives count. Poke steps it by 1 below 10, by 5 below 50 and by
 * 10 below 100, then wraps to 1, e.g. 9→10→15…45→50→60…100→1.
 */
using UnityEngine;

public class SetLivesItem : SettingsItem
{	
	public override string Name()
	{
		return "Survival Lives: " + GameSettings.lives;	
	}
	
	public override void Poke()
	{
		if(GameSettings.lives < 10)
			GameSettings.lives ++;
		else if(GameSettings.lives >= 10 && GameSettings.lives < 50)
			GameSettings.lives += 5;
		else if(GameSettings.lives >= 50 && GameSettings.lives < 100)
			GameSettings.lives += 10;
		else if(GameSettings.lives >= 100)
			GameSettings.lives = 1;
	}
	
	public override Color Color()
	{
		return UnityEngine.Color.white;	
	}
}
