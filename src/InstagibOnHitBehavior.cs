using UnityEngine;

public class InstagibOnHitBehavior : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Only objects with PlayerHealth are affected. The same player number is passed as both
		// arguments of the death event.
		PlayerHealth phealth = other.GetComponent<PlayerHealth>();
		
		if(phealth != null)
		{
			phealth.health = 0;
			MatchEventLog.AddEvent(new PlayerDiedEvent(other.GetComponent<PlayerName>().number, other.GetComponent<PlayerName>().number));
		}
	}
}
