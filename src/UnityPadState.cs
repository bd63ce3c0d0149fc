/*
 * A value snapshot of a gamepad, with ten button flags and six analog axes, including both
 * triggers. Because it is a struct, it is copied when passed to XInputSource.Update.
 */
using UnityEngine;

public struct UnityPadState {
	public bool a;
	public bool b;
	public bool x;
	public bool y;
	public bool leftBumper;
	public bool rightBumper;
	public bool leftClick;
	public bool rightClick;
	public bool start;
	public bool back;
	public float leftHorizontal;
	public float leftVertical;
	public float rightHorizontal;
	public float rightVertical;
	public float leftTrigger;
	public float rightTrigger;
}
