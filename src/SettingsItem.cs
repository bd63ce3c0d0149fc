using UnityEngine;

/// <summary>
/// Base menu entry. Subclasses override Name, Poke and Color as needed.
/// </summary>
public class SettingsItem
{
	public virtual string Name ()
	{
		//things that print their own name _MUST_ override this!
		return "Not properly set up, Name should be overwritten.";
	}
	
	public virtual void Poke()
	{
		//poke basic actions here (i.e. pressing decide, or scrolling right) override those that need extra'd
	}
	
	public virtual Color Color ()
	{
		return UnityEngine.Color.white;
	}
}
