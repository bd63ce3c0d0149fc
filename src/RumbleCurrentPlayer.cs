/*
 * Vibrates the gamepads of flagged players through XInputDotNetPure. The flags are static, so
 * SetActivePlayer needs no instance. Any instance's Update pushes the state to all four pads every
 * frame: flagged pads get 0.3 on the left motor and 0.1 on the right, and the others are stopped.
 */
using UnityEngine;
using XInputDotNetPure;

public class RumbleCurrentPlayer : MonoBehaviour {
	public static bool player1;
	public static bool player2;
	public static bool player3;
	public static bool player4;

	private static float leftMotorPower = 0.3f;
	
	private static float rightMotorPower = 0.1f;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
		if(player1){
			GamePad.SetVibration(PlayerIndex.One, leftMotorPower, rightMotorPower);
		} else{
			GamePad.SetVibration(PlayerIndex.One, 0f, 0f);
		}
		
		if(player2){
			GamePad.SetVibration(PlayerIndex.Two, leftMotorPower, rightMotorPower);
		} else{
			GamePad.SetVibration(PlayerIndex.Two, 0f, 0f);
		}
		
		if(player3){
			GamePad.SetVibration(PlayerIndex.Three, leftMotorPower, rightMotorPower);
		} else{
			GamePad.SetVibration(PlayerIndex.Three, 0f, 0f);
		}

		if(player4){
			GamePad.SetVibration(PlayerIndex.Four, leftMotorPower, rightMotorPower);
		} else{
			GamePad.SetVibration(PlayerIndex.Four, 0f, 0f);
		}
	}

	/// <summary>
	/// Selects at most one pad by the same "Player N " prefix strings, trailing space included; any
	/// other string clears all four.
	/// </summary>
	public static void SetActivePlayer(string playerNumber){
		switch(playerNumber){
		case "Player 1 ":
			player1 = true;
			player2 = false;
			player3 = false;
			player4 = false;
			break;
		case "Player 2 ":
			player1 = false;
			player2 = true;
			player3 = false;
			player4 = false;
			break;
		case "Player 3 ":
			player1 = false;
			player2 = false;
			player3 = true;
			player4 = false;
			break;
		case "Player 4 ":
			player1 = false;
			player2 = false;
			player3 = false;
			player4 = true;
			break;
		default:
			player1 = false;
			player2 = false;
			player3 = false;
			player4 = false;
			break;
		}
	}

	/// <summary>
	/// Clears the flags and stops every pad so vibration does not go on after the instance is gone.
	/// </summary>
	void OnDestroy(){
		player1 = false;
		player2 = false;
		player3 = false;
		player4 = false;

		GamePad.SetVibration (PlayerIndex.One, 0f, 0f);
		GamePad.SetVibration (PlayerIndex.Two, 0f, 0f);
		GamePad.SetVibration (PlayerIndex.Three, 0f, 0f);
		GamePad.SetVibration (PlayerIndex.Four, 0f, 0f);
	}
}
