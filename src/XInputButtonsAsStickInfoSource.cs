using XInputDotNetPure;
using UnityEngine;

/// <summary>
/// Allows buttons in a controller to be used in place of joystick input.
/// </summary>
public class XInputButtonsAsStickInfoSource : IAnalogStickInfoSource, XInputSource
{
	//Button names list:  A, B, X, Y, Start, Back, LeftBumper, RightBumper, LeftClick, RightClick
	//Trigger names: LeftTrigger, RightTrigger
	//Axis names: LeftHorizontal, LeftVertical, RightHorizontal, RightVertical
	
	private string _up;
	private string _down;
	private string _left;
	private string _right;
	
	private Vector2 _raw;
	private Vector2 _processed;
	
	//Allow setting this object to ignore input if a button button is pressed
	//For example,  if we have a button that is being pressed, this control would return zero input.
	private PlayerIndex _number;
	private IButtonInfoSource _disable;
	
	/// <summary>
	/// Registers with the host input system; the four strings are button names read through
	/// XInputWrapper.XButton, and a name it does not know never counts as pressed.
	/// </summary>
	public XInputButtonsAsStickInfoSource(InputSystem host, PlayerIndex number, IButtonInfoSource disable, string up, string down, string left, string right)
	{
		host.RegisterXButton(this);
			
		_number = number;
		
		_disable = disable;
		
		_up = up;
		_down = down;
		_left = left;
		_right = right;
	}
	
	public PlayerIndex Number
	{
		get
		{
			return _number;
		}
	}
	
	public void Update(GamePadState padState)
	{
		// Opposite buttons cancel each other, so holding up and down together gives zero vertical
		// input.
		_raw = Vector2.zero;
		if(XInputWrapper.XButton(padState, _up))
		{
			_raw += Vector2.up;
		}
		if(XInputWrapper.XButton(padState, _down))
		{
			_raw -= Vector2.up;
		}
		if(XInputWrapper.XButton(padState, _left))
		{
			_raw -= Vector2.right;
		}
		if(XInputWrapper.XButton(padState, _right))
		{
			_raw += Vector2.right;
		}
		
		// Only a non-zero vector is normalized. A diagonal such as (1,1) becomes about (0.707,
		// 0.707), so diagonals are no faster than straight directions.
		if(_raw == Vector2.zero)
		{
			_processed = Vector2.zero;
		}
		else
		{
			_processed = _raw.normalized;
		}
	}
	
	/// <summary>
	/// Same logic as the GamePadState overload; keep the two in step when changing either.
	/// </summary>
	public void Update (UnityPadState padState)
	{

		_raw = Vector2.zero;
		if(XInputWrapper.XButton(padState, _up))
		{
			_raw += Vector2.up;
		}
		if(XInputWrapper.XButton(padState, _down))
		{
			_raw -= Vector2.up;
		}
		if(XInputWrapper.XButton(padState, _left))
		{
			_raw -= Vector2.right;
		}
		if(XInputWrapper.XButton(padState, _right))
		{
			_raw += Vector2.right;
		}
		
		if(_raw == Vector2.zero)
		{
			_processed = Vector2.zero;
		}
		else
		{
			_processed = _raw.normalized;
		}
	}
	
	public Vector2 Position
	{
		get
		{
			//If we have a disable object defined, return zero position if it is down
			if(_disable != null && _disable.Down)
			{
				return Vector2.zero;
			}
			
			return _processed;
		}
	}
}
