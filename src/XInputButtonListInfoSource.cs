using System.Collections.Generic;
using XInputDotNetPure;

/// <summary>
/// XInput button list info source.
/// Implements Button input that is true if any button in the list is pressed
/// </summary>
public class XInputButtonListInfoSource : IButtonInfoSource, XInputSource
{
	private bool _lastState;
	private bool _state;	
	
	private List<IButtonInfoSource> _buttons = new List<IButtonInfoSource>();
	
	private PlayerIndex _number;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="XInputButtonListInfoSource"/> class.
	/// </summary>
	/// <param name='host'>
	/// Host.
	/// </param>
	/// <param name='buttons'>
	/// Buttons.
	/// </param>
	public XInputButtonListInfoSource(InputSystem host, PlayerIndex number, params IButtonInfoSource[] buttons)
	{
		host.RegisterXButton(this);
		
		_number = number;
		
		// Null entries are dropped, so optional buttons can be passed as null.
		foreach(IButtonInfoSource b in buttons)
		{
			if(b != null)
				_buttons.Add (b);
		}
	}
	
	public PlayerIndex Number
	{
		get
		{
			return _number;
		}
	}
	
	/// <summary>
	/// True only on the update where the combined state goes from up to down.
	/// </summary>
	public bool Pressed
	{
		get
		{
			return _state && _lastState != _state;
		}
	}

	
	public bool Released
	{
		get
		{
			return !_state && _lastState != _state;
		}
	}
	

	public bool Down
	{
		get
		{
			return _state;
		}
	}
	
	public void Update(GamePadState padState)
	{
		// The previous state must be saved before recomputing, or Pressed and Released never see
		// an edge.
		_lastState = _state;
		_state = false;
		// Reads each member's current Down. A member not yet updated this frame contributes its
		// previous value. An empty list is never down.
		foreach(IButtonInfoSource source in _buttons)
		{
			if(source.Down)
				_state = true;
		}
	}
	
	public void Update (UnityPadState padState)
	{
		_lastState = _state;
		_state = false;
		foreach(IButtonInfoSource source in _buttons)
		{
			if(source.Down)
				_state = true;
		}
	}
}
