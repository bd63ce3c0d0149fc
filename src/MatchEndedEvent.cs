/// <summary>
/// Match log entry naming the winning player of a finished match.
/// </summary>
public class MatchEndedEvent : MatchEvent{

	public PlayerNumber winner;
	public MatchEndedEvent(PlayerNumber winner) {
		this.winner = winner;
	}
}
