/*
 * One draft list entry: an internal name, a display name, a colour, and an availability flag that
 * starts true.
 */
using UnityEngine;

public class GUIMove
{
	public string showName;
	public string moveName;
	public bool available;
	public Color color;
	
	public GUIMove(string inMoveName, string inShowName, Color inColor)
	{
		showName = inShowName;
		moveName = inMoveName;
		color = inColor;
		available = true;
	}   
}
