/*
 * Drives the Animation component from the sibling PlayerController's horizontal speed, using a
 * string state that is "walk" or "idle". When the speed crosses 1, it plays the "start" or "end"
 * transition clip and queues the looping clip. Hit and Attack play their own clip, then queue the
 * way back into the current state.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {

	public AnimationClip walk;
	public AnimationClip idle;
	public AnimationClip startWalk;
	public AnimationClip endWalk;
	public AnimationClip hit;
	public AnimationClip attack;
	
	public Animation animation;
	PlayerController controller;
	
	/// <summary>
	/// Because the state starts as "walk", a player standing still gets "end" and then "idle" on
	/// the first Update.
	/// </summary>
	string state = "walk";
	// Use this for initialization
	void Start () {
		controller = GetComponent<PlayerController>();
		animation.AddClip(walk, "walk");
		animation.AddClip(idle, "idle");
		animation.AddClip(hit, "hit");
		animation.AddClip(startWalk, "start");
		animation.AddClip(endWalk, "end");
		animation.AddClip(attack, "attack");
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if (Mathf.Abs(controller.Velocity.x) <= 1 && state == "walk") {
			animation.Play("end", PlayMode.StopAll);
			animation.PlayQueued("idle");
			state = "idle";
		}
		if (Mathf.Abs(controller.Velocity.x) > 1 && state == "idle") {
			state = "walk";
			animation.Play("start", PlayMode.StopAll);
			animation.PlayQueued("walk");
		}
		
		if(Input.GetKeyDown(KeyCode.A))
		{
			Attack();
		}
	}
	
	public void Hit() {
		// The prefix is only temporary: the switch below maps it back to "walk" or "idle".
		state = "hit " + state;
		animation.Play("hit", PlayMode.StopAll);
		
		switch (state) {
			case "hit walk":
				animation.PlayQueued("start");
				animation.PlayQueued("walk");
				state = "walk";
				break;
			case "hit idle":
				animation.PlayQueued("idle");
				state = "idle";
				break;
			
		}
	}
	
	public void Attack() {
		state = "attack " + state;
		animation.Play("attack", PlayMode.StopAll);
		
		switch (state) {
			case "attack walk":
				animation.PlayQueued("start");
				animation.PlayQueued("walk");
				state = "walk";
				break;
			case "attack idle":
				animation.PlayQueued("idle");
				state = "idle";
				break;
			
		}
	}
}
