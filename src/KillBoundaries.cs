/*
 * Each frame, when the position leaves the left/right/bottom/top box, sets the player's health to
 * zero and logs a death event; the health > 0 check keeps it to a single event, and a position
 * exactly on a bound counts as inside.
 */
using UnityEngine;

public class KillBoundaries : MonoBehaviour 
{
	public float top;
	public float bottom;
	public float left;
	public float right;
	
	void Update()
	{
		if(transform.position.x < left || 
			transform.position.x > right || 
			transform.position.y < bottom || 
			transform.position.y > top)
		{
			if(GetComponent<PlayerHealth>().health > 0)
			{
				GetComponent<PlayerHealth>().health = 0;
				MatchEventLog.AddEvent(new PlayerDiedEvent(GetComponent<PlayerName>().number, GetComponent<PlayerName>().number));
			}
		}
	}
}
