using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drives the ban/pick draft: one player at a time moves a shared pointer across the icon grid and
/// bans or binds the highlighted move.
/// </summary>
public class DraftScreenPointerControl : MonoBehaviour {
	//Inspector vars and objects
	public float speed = 1f;//This is the speed a magnitude of the velocity the pointer will move
	//This is the current icon forming the current menu screen
	
	
	public MenuFlow currentIcon;
	public Transform glow;
	public Transform pointer;
	public Renderer mainArt;
	
	public TextMesh moveName;
	public TextMesh moveDescription;

	public TextMesh draftInstruction;
	public TextMesh draftInfo;

	public PlayerRegion player1;
	public PlayerRegion player2;
	public PlayerRegion player3;
	public PlayerRegion player4;

	//Runtime data
	MenuFlow nextIcon;

	public List<MenuFlow> allIcons;
	public MenuFlow specialIcon;
	private List<PlayerNumber> turnOrder = new List<PlayerNumber>();
	public int currentPlayerIndex;
	/// <summary>
	/// Falls back to PlayerOne when the index is past the turn order, including when no players are
	/// enabled.
	/// </summary>
	private PlayerNumber currentPlayer{
		get{
			if(turnOrder == null || currentPlayerIndex >= turnOrder.Count) return PlayerNumber.PlayerOne;
			return turnOrder[currentPlayerIndex];}
	}
	private PlayerRegion currentPlayerRegion{
		get{
			switch(currentPlayer){
			case PlayerNumber.PlayerOne :
				return player1;
			case PlayerNumber.PlayerTwo : 
				return player2;
			case PlayerNumber.PlayerThree :
				return player3;
			case PlayerNumber.PlayerFour :
				return player4;
			default:
				Debug.LogError("Asked for the region of a player that didn't exist. Who added things to the player number enum? Why would you do that?");
				return null;
			}
		}
	}
	//Internal phase variables
	private int phase = -1;
	
	//Ban or Pick controller
	private bool banPhase;

	// Use this for initialization
	void Start () {
		// The pointer starts out at rest on the inspector-chosen icon, so current and target are
		// the same.
		nextIcon = currentIcon;
		SetupTurnOrder();
		// The first AdvancePhase moves phase from -1 to 0. Games without exactly two players call
		// it again, which skips the opening "Ban" entry.
		AdvancePhase();
		if(GameSettings.playersInGame != 2) AdvancePhase();
		// Every icon gets a placeholder move first, so icons past index 19 still have a Move for
		// Update to read.
		foreach(MenuFlow i in allIcons){
			i.Move = MasterDraftMoveList.Moves["ducktest"];
		}
		// These assignments need the MasterDraftMoveList entries to exist already, and they need
		// allIcons to hold at least 20 entries.
		allIcons[0].Move = MasterDraftMoveList.Moves["Bomb"];
		allIcons[1].Move = MasterDraftMoveList.Moves["Shockwave"];
		allIcons[2].Move = MasterDraftMoveList.Moves["Boomerang"];
		allIcons[3].Move = MasterDraftMoveList.Moves["Blink"];
		allIcons[4].Move = MasterDraftMoveList.Moves["Fireball"];
		allIcons[5].Move = MasterDraftMoveList.Moves["SwarmMissiles"];
		allIcons[6].Move = MasterDraftMoveList.Moves["Ignite"];
		allIcons[7].Move = MasterDraftMoveList.Moves["AimedShot"];
		allIcons[8].Move = MasterDraftMoveList.Moves["StackingShot"];
		allIcons[9].Move = MasterDraftMoveList.Moves["Barrier"];

		allIcons[10].Move = MasterDraftMoveList.Moves["SPECIAL_DISABLED"];
		allIcons[11].Move = MasterDraftMoveList.Moves["SPECIAL_DISABLED"];
		allIcons[12].Move = MasterDraftMoveList.Moves["SPECIAL_DISABLED"];
		allIcons[13].Move = MasterDraftMoveList.Moves["SPECIAL_DISABLED"];
		allIcons[14].Move = MasterDraftMoveList.Moves["SPECIAL_DISABLED"];
		allIcons[15].Move = MasterDraftMoveList.Moves["SPECIAL_DISABLED"];
		allIcons[16].Move = MasterDraftMoveList.Moves["SPECIAL_DISABLED"];
		allIcons[17].Move = MasterDraftMoveList.Moves["SPECIAL_DISABLED"];
		allIcons[18].Move = MasterDraftMoveList.Moves["SPECIAL_DISABLED"];
		allIcons[19].Move = MasterDraftMoveList.Moves["SPECIAL_DISABLED"];

		// The slots from 10 to 19 are filled but dimmed and left out of both random picks and
		// banning.
		for(int i = 10; i <= 19; i++){
			allIcons[i].inPool = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		//Update the pointer glow
		glow.position = currentIcon.transform.position;
		glow.rotation = currentIcon.transform.rotation;
		// Uses the current player's colour at 0.3 alpha, so the icon under it stays visible.
		glow.renderer.material.color = new Color(PlayerNumberOperations.GetColor(currentPlayer).r,PlayerNumberOperations.GetColor(currentPlayer).g,PlayerNumberOperations.GetColor(currentPlayer).b,.3f);

		//Update the status panel
		mainArt.material.mainTexture = currentIcon.Move.splash;
		moveName.text = currentIcon.Move.displayName;
		moveDescription.text = currentIcon.Move.displayString;

		UpdateDraftInstructions();
		UpdatePointer();
		UpdateDraftLogic();
	}

	//Update methods
	void UpdateDraftInstructions(){
		draftInstruction.text = PlayerNumberOperations.getString(currentPlayer) + (banPhase ? "Bans." : "Picks.");
		draftInfo.text = "Order:   ";
		foreach(PlayerNumber i in turnOrder){
			draftInfo.text += PlayerNumberOperations.getString(i) + "  ";
		}
		draftInfo.text += "\nPhases:   ";
		// Lists only the phases that remain, starting from the current one.
		for(int i = phase; i < (DraftSettings.draftCommands.Count); i++){
			draftInfo.text += DraftSettings.draftCommands[i] + "   ";
		}
	}

	void UpdatePointer(){
		// Only the current player's controller can move the pointer.
		if(InputSystem.GetButton(PlayerNumberOperations.getString(currentPlayer) + "Menu Left") || 
		   InputSystem.GetButton(PlayerNumberOperations.getString(currentPlayer) + "Menu Right") ||
		   InputSystem.GetButton(PlayerNumberOperations.getString(currentPlayer) + "Menu Up") ||
		   InputSystem.GetButton(PlayerNumberOperations.getString(currentPlayer) + "Menu Down")){
			//If the pointer is closer to the next icon than it is the current icon,
			//set the current icon to what the pointer is closest to
			if(Vector3.Distance(pointer.transform.position,nextIcon.transform.position)
			   < Vector3.Distance(pointer.transform.position,currentIcon.transform.position)){
				currentIcon = nextIcon;
			}

			//if the pointer is within velocity, then just snap to the next block and pick a new icon
			if(Vector3.Distance(pointer.transform.position,nextIcon.transform.position) < speed * Time.deltaTime){
				pointer.transform.position = nextIcon.transform.position;
				//and get the next icon if the joystick is still held in the same direction
				if(InputSystem.GetButton(PlayerNumberOperations.getString(currentPlayer) + "Menu Left")){
					nextIcon = currentIcon.left;
				}
				if(InputSystem.GetButton(PlayerNumberOperations.getString(currentPlayer) + "Menu Right")){
					nextIcon = currentIcon.right;
				}
				if(InputSystem.GetButton(PlayerNumberOperations.getString(currentPlayer) + "Menu Down")){
					nextIcon = currentIcon.down;
				}
				if(InputSystem.GetButton(PlayerNumberOperations.getString(currentPlayer) + "Menu Up")){
					nextIcon = currentIcon.up;
				}
				// If a neighbour is flagged as not existing, the pointer stays on the current
				// icon.
				if(!nextIcon.exists){
				   nextIcon = currentIcon;
				}
			}
			else{//otherwise, move the pointer along its vector
				pointer.transform.position += (nextIcon.transform.position - pointer.transform.position).normalized * speed * Time.deltaTime;
			}
			
		}
		else {//joystick not tapped, so move back to current icon from wherever it was
			// With no direction held, the pointer eases back to the selected icon.
			nextIcon = currentIcon;
			if(Vector3.Distance(pointer.transform.position,currentIcon.transform.position) < speed * Time.deltaTime){
				pointer.transform.position = currentIcon.transform.position;
			}
			else{
				pointer.transform.position += (currentIcon.transform.position - pointer.transform.position).normalized * speed * Time.deltaTime;
			}
		}
	}

	void UpdateDraftLogic(){
		if(banPhase){
			// The special icon turns into "Skip Ban" during ban phases and into "Random" during
			// pick phases.
			specialIcon.Move = MasterDraftMoveList.Moves["SPECIAL_SKIPBAN"];
			if(InputSystem.GetButtonDown(PlayerNumberOperations.getString(currentPlayer) + "Attack 1")){
				BanAttack();
			}
			if(InputSystem.GetButtonDown(PlayerNumberOperations.getString(currentPlayer) + "Attack 2")){
				BanAttack();
			}
			if(InputSystem.GetButtonDown(PlayerNumberOperations.getString(currentPlayer) + "Attack 3")){
				BanAttack();
			}
			if(InputSystem.GetButtonDown(PlayerNumberOperations.getString(currentPlayer) + "Attack 4")){
				BanAttack();
			}
		}
		else {
			specialIcon.Move = MasterDraftMoveList.Moves["SPECIAL_LOCKRANDOM"];
			//pick phase
			if(InputSystem.GetButtonDown(PlayerNumberOperations.getString(currentPlayer) + "Attack 1")){
				// Attack buttons 1 to 4 decide which move slot the pick is bound to.
				BindAttack(1);
			}
			if(InputSystem.GetButtonDown(PlayerNumberOperations.getString(currentPlayer) + "Attack 2")){
				BindAttack(2);
			}
			if(InputSystem.GetButtonDown(PlayerNumberOperations.getString(currentPlayer) + "Attack 3")){
				BindAttack(3);
			}
			if(InputSystem.GetButtonDown(PlayerNumberOperations.getString(currentPlayer) + "Attack 4")){
				BindAttack(4);
			}
		}
	}

	//Phase managers
	void SwitchPlayer(){
		// Once every player has had a turn, the round wraps and the draft moves on to the next
		// phase.
		currentPlayerIndex++;
		if(currentPlayerIndex >= turnOrder.Count) {
			currentPlayerIndex = 0;
			AdvancePhase();
		}
	}

	void AdvancePhase(){
		phase++;
		if(phase >= DraftSettings.draftCommands.Count){
			EndDraft();
		}
		else{
			ExecuteAdvancePhase(DraftSettings.draftCommands[phase]);
		}
	}
	void ExecuteAdvancePhase(string phase){
		//These are the cases for the actions that take place when a player switches state and should be seen as the event system for the entire game
		switch(phase){
		case "Pick":
			banPhase = false;break;
		case "Ban":
			banPhase = true; break;
		default:
			break;
		}
	}

	/// <summary>
	/// All four regions are written out, even unused ones, so DraftSettings.allMoves is complete
	/// before the next level loads.
	/// </summary>
	void EndDraft(){
		player1.Dump();
		player2.Dump();
		player3.Dump();
		player4.Dump();
		Application.LoadLevel(DraftSettings.levelToLoadWhenFinished);
	}

	//Turn Order Set-up call
	void SetupTurnOrder(){
		turnOrder.Clear();
		List<PlayerNumber> lookingForPatterns = new List<PlayerNumber>();
		if(GameSettings.p1) lookingForPatterns.Add(PlayerNumber.PlayerOne);
		if(GameSettings.p2) lookingForPatterns.Add(PlayerNumber.PlayerTwo);
		if(GameSettings.p3) lookingForPatterns.Add(PlayerNumber.PlayerThree);
		if(GameSettings.p4) lookingForPatterns.Add(PlayerNumber.PlayerFour);
		// Randomly draws each enabled player to make a shuffled turn order.
		while(lookingForPatterns.Count > 0){
			int index = Random.Range(0,lookingForPatterns.Count);
			turnOrder.Add(lookingForPatterns[index]);
			lookingForPatterns.RemoveAt(index);
		}
	}


	bool BindAttack(int slot){
		if(currentIcon == specialIcon){
			//lock a random move from the pool
			if(!allIcons.Exists(i => i != specialIcon && i.inPool)) return false;
			// Keeps rerolling until it lands on a real icon that is still in the pool.
			while(currentIcon == specialIcon || currentIcon.inPool == false){
				currentIcon = allIcons[Random.Range(0,allIcons.Count)];
			}
			// The recursive call runs the normal bind on the rolled icon. currentIcon is then put
			// back so the pointer stays on the Random icon.
			BindAttack(slot);
			currentIcon = specialIcon;
			return false;
		}
		// The turn passes only if the slot was still empty. Picking an already-filled slot does
		// nothing.
		if(currentIcon.inPool && currentIcon.exists && currentPlayerRegion.BindMove(currentIcon.Move.techName,slot)){
			SwitchPlayer();
			if(!GameSettings.allowDuplicates){
				currentIcon.inPool = false;//if set, then the move is NOT able to be repeated
			}
			return true;
		}
		return false;
	}
	void BanAttack(){

		// Choosing the special icon skips this player's ban without removing anything.
		if(currentIcon == specialIcon){
			SwitchPlayer();
		}
		else if(currentIcon.inPool){
			currentIcon.inPool = false;
			SwitchPlayer();
		}
	}
}
