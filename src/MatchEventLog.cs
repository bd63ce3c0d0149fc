/*
 * Static event list shared across scene loads, kept in insertion order until cleared.
 */
using System.Collections.Generic;

public static class MatchEventLog {

	public static List<MatchEvent> events = new List<MatchEvent>();
	
	public static void AddEvent(MatchEvent matchEvent) {
		events.Add(matchEvent);
	}
	
	public static void Clear() {
		events.Clear();
	}
}
