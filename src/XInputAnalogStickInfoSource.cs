/*
 * Turns one pad's analog stick into a direction vector with a dead zone and a saturation cap, and
 * can zero it while a linked button is held. Update stores the processed vector each frame.
 */
using UnityEngine;
using XInputDotNetPure;

public class XInputAnalogStickInfoSource : IAnalogStickInfoSource, XInputSource
{
    private XInputDotNetPure.PlayerIndex _number;
    private IButtonInfoSource _disable;
    private string _name;
    private float _dead;
    private float _cap;
    private Vector2 _raw;
    private Vector2 _processed;

    public XInputAnalogStickInfoSource(InputSystem host, XInputDotNetPure.PlayerIndex number, IButtonInfoSource disable, string name, float dead, float cap)
    {
        host.RegisterXButton(this);
        _number = number;
        _disable = disable;
        _name = name;
        _dead = dead;
        _cap = cap;
    }

    public XInputDotNetPure.PlayerIndex Number
    {
        get { return _number; }
    }

    public Vector2 Position
    {
        get
        {
            // The check runs on read, so releasing the button restores the current stick value at
            // once.
            if (_disable != null && _disable.Down)
                return Vector2.zero;

            return _processed;
        }
    }

    public void Update(GamePadState padState)
    {
        _raw = new Vector2(XInputWrapper.XAxis(padState, this._name + "Horizontal"), XInputWrapper.XAxis(padState, this._name + "Vertical"));
        // The output length rises linearly from 0 at the dead zone to 1 at the cap; for example,
        // 0.45 with 0.1 and 0.8 gives 0.5. If cap ≤ dead, the middle branch is never reached.
        if (_raw.magnitude <= this._dead)
            _processed = Vector2.zero;
        else if (_raw.magnitude >= this._cap)
            _processed = _raw.normalized;
        else
            _processed = (_raw - _raw.normalized * _dead) * (1f / (_cap - _dead));
    }

    /// <summary>
    /// This applies the same processing to a state built by UnityInputWrapper.
    /// </summary>
    public void Update(UnityPadState padState)
    {
        _raw = new Vector2(XInputWrapper.XAxis(padState, this._name + "Horizontal"), XInputWrapper.XAxis(padState, this._name + "Vertical"));
        if (_raw.magnitude <= this._dead)
            _processed = Vector2.zero;
        else if (_raw.magnitude >= this._cap)
            _processed = _raw.normalized;
        else
            _processed = (_raw - _raw.normalized * _dead) * (1f / (_cap - _dead));
    }

}
