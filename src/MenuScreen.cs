/*
 * Base for menu screens driven by one player's inputs, chosen by the playerNumber prefix. While
 * enabled, Update moves position with Menu Up/Down, clamped to the text lines, and Menu Left/Right
 * hands the enabled flag to a neighbour screen. The neighbour gets lockForFrame, so its own Update
 * in the same frame ignores the same press; LateUpdate clears the lock after all Updates have run.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuScreen : MonoBehaviour 
{
	protected float flickThreshold = 0.05f;
	protected float horizontalFlickThreshold = 0.9f;
	protected Vector2 currentPos;
	protected Vector2 lastPos;
	public bool enabled;
	public int position;
	public MenuScreen left;
	public MenuScreen right;
	
	public List<GUIText> menuTextLines = new List<GUIText>();

	public string playerNumber = "Player 1 ";
	
	[HideInInspector]
	public bool lockForFrame;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	protected virtual void Update () 
	{
		//check for up/down input
		if(enabled)
		{
			if(InputSystem.GetButtonDown(playerNumber + "Menu Down")) 
				position++;
			if(InputSystem.GetButtonDown(playerNumber + "Menu Up")) 
				position--;
			if(position < 0) position = 0;
			// With no text lines, the two clamps leave position at -1.
			if(position > menuTextLines.Count - 1) position = menuTextLines.Count - 1;
	
			//check for switching to a neighbouring screen
			if(!lockForFrame)
			{
				if(InputSystem.GetButtonDown(playerNumber + "Menu Left") && left != null)
				{
					enabled = false;
					left.enabled = true;
					left.lockForFrame = true;
				}
				if(InputSystem.GetButtonDown(playerNumber + "Menu Right") && right != null)
				{
					enabled = false;
					right.enabled = true;
					right.lockForFrame = true;
				}
			}
		}
	}
	
	private void LateUpdate()
	{
		lockForFrame = false;
	}
}
