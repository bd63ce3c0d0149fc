// Stand-in for the XInputDotNetPure pad library (a device), written from the calls the game makes.
// There are no pads here: the host sets each pad's state, and reads back the last vibration asked
// of each pad.
using System.Collections.Generic;

namespace XInputDotNetPure
{
	public enum PlayerIndex { One, Two, Three, Four }

	public enum ButtonState { Released, Pressed }

	public struct GamePadButtons
	{
		public ButtonState A, B, X, Y, Start, Back, LeftShoulder, RightShoulder, LeftStick, RightStick;
	}

	public struct GamePadDPad
	{
		public ButtonState Up, Down, Left, Right;
	}

	public struct StickValue
	{
		public float X, Y;
		public StickValue(float x, float y) { X = x; Y = y; }
	}

	public struct GamePadThumbSticks
	{
		public StickValue Left, Right;
	}

	public struct GamePadTriggers
	{
		public float Left, Right;
	}

	public struct GamePadState
	{
		public bool IsConnected;
		public GamePadButtons Buttons;
		public GamePadDPad DPad;
		public GamePadThumbSticks ThumbSticks;
		public GamePadTriggers Triggers;
	}

	public static class GamePad
	{
		static Dictionary<PlayerIndex, GamePadState> states = new Dictionary<PlayerIndex, GamePadState>();
		static Dictionary<PlayerIndex, float[]> vibrations = new Dictionary<PlayerIndex, float[]>();

		public static GamePadState GetState(PlayerIndex playerIndex)
		{
			GamePadState state;
			states.TryGetValue(playerIndex, out state);
			return state;
		}

		public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
		{
			vibrations[playerIndex] = new float[] { leftMotor, rightMotor };
		}

		/// <summary>The host's part: what the pad reports from now on.</summary>
		public static void SetState(PlayerIndex playerIndex, GamePadState state)
		{
			state.IsConnected = true;
			states[playerIndex] = state;
		}

		/// <summary>The host's part: the last left and right motor powers asked of the pad.</summary>
		public static float[] GetVibration(PlayerIndex playerIndex)
		{
			float[] motors;
			return vibrations.TryGetValue(playerIndex, out motors) ? motors : new float[] { 0f, 0f };
		}

		/// <summary>The host's part: every pad released and still.</summary>
		public static void Reset()
		{
			states.Clear();
			vibrations.Clear();
		}
	}
}
