/*
 * Treats one analog axis as a button that is down once the value passes a threshold, with edges
 * taken against the previous frame's value. The sign of the threshold picks the direction.
 */
using XInputDotNetPure;
using UnityEngine;

public class XInputFlickInfoSource : IButtonInfoSource, XInputSource
{
    private XInputDotNetPure.PlayerIndex _number;
    private float _threshold;
    private string _name;
    private float _lastState;
    private float _state;

    public XInputFlickInfoSource(InputSystem host, XInputDotNetPure.PlayerIndex number, string name, float threshold)
    {
        _number = number;
        _name = name;
        _threshold = threshold;
        host.RegisterXButton(this);
    }

    public XInputDotNetPure.PlayerIndex Number
    {
        get { return _number; }
    }

    public bool Down
    {
        get
        {
            // A negative threshold tests the low side: with -0.9, a value of -0.95 counts as down.
            if (this._threshold < 0)
                return (this._state <= this._threshold) ? true : false;
            else
                return (this._state >= this._threshold) ? true : false;
        }
    }

    public bool Pressed
    {
        get
        {
            // Pressed also needs the previous value on the inner side: -0.5 followed by -0.95 with
            // threshold -0.9 reports Pressed.
            if (this._threshold < 0)
                return (this._state <= this._threshold && this._lastState > this._threshold) ? true : false;
            else
                return (this._state >= this._threshold && this._lastState < this._threshold) ? true : false;
        }
    }

    public bool Released
    {
        get
        {
            // Released needs the reverse crossing, back from beyond the threshold.
            if (this._threshold < 0)
                return (this._state >= this._threshold && this._lastState < this._threshold) ? true : false;
            else
                return (this._state <= this._threshold && this._lastState > this._threshold) ? true : false;
        }
    }

    public void Update(GamePadState state)
    {
        _lastState = _state;
        _state = XInputWrapper.XAxis(state, _name);
    }

    public void Update(UnityPadState state)
    {
        _lastState = _state;
        _state = XInputWrapper.XAxis(state, _name);
    }

}
