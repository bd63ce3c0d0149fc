/*
 * Holds one player's four draft slots and shows each bound move's icon on the next icon transform
 * in sequence. Dump copies the slots into the shared DraftSettings record for this player's
 * number.
 */
using UnityEngine;
using System.Collections.Generic; 

public class PlayerRegion : MonoBehaviour {
	public PlayerNumber playerNumber;

	public Transform characterPortrait;
	public List<Transform> moveIcons;

	int moveBinding = 0;
	/// <summary>
	/// Each read returns the next transform and advances the counter, wrapping to the first after
	/// the last, so icons fill in binding order, not slot order.
	/// </summary>
	public Transform nextUnboundMove{
		get{
			Transform result = moveIcons[moveBinding];
			moveBinding++;
			if(moveBinding >= moveIcons.Count) {Debug.LogError("Now Wrapping Move Icons");moveBinding = 0;}
			return result;
		}
	}
	string move1 = "NONE";
	string move2 = "NONE";
	/// <summary>
	/// Slots 3 and 4 start as DISABLED and BindMove fills only a slot still at NONE, so only slots
	/// 1 and 2 can be bound.
	/// </summary>
	string move3 = "DISABLED";
	string move4 = "DISABLED";

	public bool BindMove(string move, int slot){
		switch(slot){
		case 1: 
			if(move1 != "NONE") return false;
			else {
				move1 = move;
				nextUnboundMove.renderer.material.mainTexture = MasterDraftMoveList.Moves[move].icon;
				return true;
			}
		case 2: 
			if(move2 != "NONE") return false;
			else {
				move2 = move;
				nextUnboundMove.renderer.material.mainTexture = MasterDraftMoveList.Moves[move].icon;
				return true;
			}
		case 3: 
			if(move3 != "NONE") return false;
			else {
				move3 = move;
				nextUnboundMove.renderer.material.mainTexture = MasterDraftMoveList.Moves[move].icon;
				return true;
			}
		case 4: 
			if(move4 != "NONE") return false;
			else {
				move4 = move;
				nextUnboundMove.renderer.material.mainTexture = MasterDraftMoveList.Moves[move].icon;
				return true;
			}
		default: 
			return false;
		}
	}
	public void Dump(){
		DraftSettings.allMoves[playerNumber].move1 = move1;
		DraftSettings.allMoves[playerNumber].move2 = move2;
		DraftSettings.allMoves[playerNumber].move3 = move3;
		DraftSettings.allMoves[playerNumber].move4 = move4;
	}
}
