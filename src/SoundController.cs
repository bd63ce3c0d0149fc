/*
 * Plays this object's sound effects: spawn on Start, and hit, damage and special when called.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundController : MonoBehaviour {
	public AudioClip spawn;
	public AudioClip hit;
	public AudioClip die;
	public AudioClip damage;
	public AudioClip special;

	// Use this for initialization
	void Start () {
		audio.PlayOneShot(spawn);
	}

	void OnDestroy() {
		// PlayClipAtPoint uses a temporary source, so the clip keeps playing after this object is
		// gone.
		AudioSource.PlayClipAtPoint(die, transform.position);
	}

	public void Hit() {
		audio.PlayOneShot(hit);
	}

	public void Damage() {
		audio.PlayOneShot(damage);
	}

	public void Special() {
		audio.PlayOneShot(special);
	}

}
