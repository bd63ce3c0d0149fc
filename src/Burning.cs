/*
 * Burn status on a player: while ticksRemaining is above zero it shows a fire effect and every 0.2
 * seconds takes burnRate (2) health and uses one tick, so 10 ticks cost 20 health over 2 seconds.
 * If the burn brings health to zero or below, it ends the burn and logs a death credited to
 * lastBurnSource.
 */
using UnityEngine;

public class Burning : MonoBehaviour {
	private const int burnRate = 2;
	private const float tickrate = .2f;
	public float timer;
	public int ticksRemaining;
	public PlayerNumber lastBurnSource;


	private PlayerHealth health;
	public GameObject particles;
	// Use this for initialization
	void Start () {
		 health = GetComponent<PlayerHealth>();
		// The fire effect is created once, 2.5 units above the player and parented so it follows;
		// Update only toggles it on and off.
		particles = Instantiate(Resources.Load("Fire"), 
		                                      this.transform.position + new Vector3(0, 2.5f,0),
		                                      Quaternion.identity) as GameObject;
		particles.transform.parent = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (ticksRemaining <= 0) {
			timer = 0;
			particles.SetActive(false);
		} else {
			particles.SetActive(true);
			timer += Time.deltaTime;

			if (timer >= tickrate && health.health > 0) {
				health.health -= burnRate;
				// Subtracting tickrate instead of zeroing keeps leftover time; at most one tick
				// applies per frame.
				timer -= tickrate;
				ticksRemaining --;
				if(health.health <=0){
					ticksRemaining=0;
					timer=0;
					MatchEventLog.AddEvent(new PlayerDiedEvent(lastBurnSource, 
					                                           GetComponent<PlayerName>().number));
				}
			}
		}

	}
}
