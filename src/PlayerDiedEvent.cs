/// <summary>
/// Match log entry for a death; killer equals victim for a self-destruct.
/// </summary>
public class PlayerDiedEvent : MatchEvent{

	public PlayerNumber killer;
	public PlayerNumber victim;
	
	public PlayerDiedEvent(PlayerNumber killer, PlayerNumber victim) {
		this.killer = killer;
		this.victim = victim;
	}
}
