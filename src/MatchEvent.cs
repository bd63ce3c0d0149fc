/// <summary>
/// Base type for the entries stored in the static MatchEventLog list.
/// </summary>
public class MatchEvent {
}
