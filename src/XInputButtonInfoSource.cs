/*
 * Tracks one named pad button and derives press and release edges by comparing this frame's state
 * with the previous one.
 */
using UnityEngine;
using XInputDotNetPure;

public class XInputButtonInfoSource : IButtonInfoSource, XInputSource
{
    private XInputDotNetPure.PlayerIndex _number;
    private string _name;
    private bool _lastState;
    private bool _state;

    public XInputButtonInfoSource(InputSystem host, XInputDotNetPure.PlayerIndex number, string name)
    {
        host.RegisterXButton(this);
        _number = number;
        _name = name;
    }

    public XInputDotNetPure.PlayerIndex Number
    {
        get { return _number; }
    }

    /// <summary>
    /// Each Update overwrites the previous state, so an edge holds for one frame only.
    /// </summary>
    public bool Pressed
    {
        get { return _state && _lastState != _state; }
    }

    public bool Released
    {
        get { return !_state && _lastState != _state; }
    }

    public bool Down
    {
        get { return _state; }
    }

    public void Update(GamePadState padState)
    {
        _lastState = _state;
        _state = XInputWrapper.XButton(padState, _name);
    }

    public void Update(UnityPadState padState)
    {
        _lastState = _state;
        _state = XInputWrapper.XButton(padState, _name);
    }

}
