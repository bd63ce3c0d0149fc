/*
 * Base for attacks: a subclass overrides Fire and calls GoOnCooldown, which loads the timer from
 * cooldown. Update counts it down each frame and clamps it at zero, and OnlineState reports true
 * once it reaches zero.
 */
using UnityEngine;

public class Attack : MonoBehaviour {
	protected float _cooldown;
	
	public float cooldown;
	public float globalCooldown;
	public float globalRoot;
	
	public float RemainingCooldown {
		get {return _cooldown;}
	}
	
	public virtual void Fire(Direction direction, Vector3 position) {
	}
	
	public virtual void Fire(Vector2 direction, Vector3 position) {
		
	}
	
	protected void GoOnCooldown() {
		_cooldown = cooldown;
	}
	
	protected virtual void Update () {
		_cooldown -= Time.deltaTime;
		if(_cooldown < 0) _cooldown = 0;
		
	}
	
	public bool OnlineState(){
		if(_cooldown <= 0)
		return true;
		else return false;
	}
}
