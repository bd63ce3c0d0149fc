/*
 * Turns string names of buttons and axes into reads from either a GamePadState or a UnityPadState,
 * with names such as "A" or "LeftVertical". Names must match exactly, and an unknown name reads as
 * false or 0 rather than failing.
 */
using UnityEngine;
using XInputDotNetPure;

/// <summary>
/// Static class provides a mechanism for converting between XInput button and axis names and XInputDotNetPure values.
/// </summary>
public class XInputWrapper
{
	
	/// <summary>
	/// UnityPadState has no D-pad cases, so "Up", "Down", "Left" and "Right" read false here,
	/// unlike the GamePadState overload.
	/// </summary>
	public static bool XButton(UnityPadState state, string name)
	{
		switch(name)
		{
			case "A":
				return state.a;
			case "B":
				return state.b;
			case "X":
				return state.x;
			case "Y":
				return state.y;
			case "Start":
				return state.start;
			case "Back":
				return state.back;
			case "LeftBumper":
				return state.leftBumper;
			case "RightBumper":
				return state.rightBumper;
			case "LeftClick":
				return state.leftClick;
			case "RightClick":
				return state.rightClick;
			default:
				return false;
		}
	}
	
	public static bool XButton(GamePadState state, string name)
	{
		switch(name)
		{
			case "A":
				return state.Buttons.A == ButtonState.Pressed ? true : false;
			case "B":
				return state.Buttons.B == ButtonState.Pressed ? true : false;
			case "X":
				return state.Buttons.X == ButtonState.Pressed ? true : false;
			case "Y":
				return state.Buttons.Y == ButtonState.Pressed ? true : false;
			case "Start":
				return state.Buttons.Start == ButtonState.Pressed ? true : false;
			case "Back":
				return state.Buttons.Back == ButtonState.Pressed ? true : false;
			// The bumper names read the shoulder buttons, and the click names read the stick
			// presses.
			case "LeftBumper":
				return state.Buttons.LeftShoulder == ButtonState.Pressed ? true : false;
			case "RightBumper":
				return state.Buttons.RightShoulder == ButtonState.Pressed ? true : false;
			case "LeftClick":
				return state.Buttons.LeftStick == ButtonState.Pressed ? true : false;
			case "RightClick":
				return state.Buttons.RightStick == ButtonState.Pressed ? true : false;
			case "Up":
				return state.DPad.Up == ButtonState.Pressed ? true : false;
			case "Down":
				return state.DPad.Down == ButtonState.Pressed ? true : false;
			case "Left":
				return state.DPad.Left == ButtonState.Pressed ? true : false;
			case "Right":
				return state.DPad.Right == ButtonState.Pressed ? true : false;
			default:
				return false;
		}
	}
	
	/// <summary>
	/// Each stick name returns one component, X for Horizontal and Y for Vertical; trigger names
	/// return that trigger's analog value.
	/// </summary>
	public static float XAxis(GamePadState state, string name)
	{
		switch(name)
		{
			case "LeftHorizontal":
				return state.ThumbSticks.Left.X;
			case "LeftVertical":
				return state.ThumbSticks.Left.Y;
			case "RightHorizontal":
				return state.ThumbSticks.Right.X;
			case "RightVertical":
				return state.ThumbSticks.Right.Y;
			
			case "LeftTrigger":
				return state.Triggers.Left;
			case "RightTrigger":
				return state.Triggers.Right;
			default:
				return 0;
		}
	}
	
	/// <summary>
	/// Accepts the same axis names as the GamePadState overload, read from the UnityPadState
	/// fields.
	/// </summary>
	public static float XAxis(UnityPadState state, string name)
	{
		switch(name)
		{
			case "LeftHorizontal":
				return state.leftHorizontal;
			case "LeftVertical":
				return state.leftVertical;
			case "RightHorizontal":
				return state.rightHorizontal;
			case "RightVertical":
				return state.rightVertical;
			
			case "LeftTrigger":
				return state.leftTrigger;
			case "RightTrigger":
				return state.rightTrigger;
			default:
				return 0;
		}
	}
}
