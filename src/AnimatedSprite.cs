/*
 * Swaps the renderer's main texture through frames as a flipbook, one step each 1/framesPerSecond
 * seconds, starting from a random timer phase and, if startsRandom, from a random frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimatedSprite : MonoBehaviour {

	public List<Texture2D> frames;
	public float framesPerSecond;
	public bool startsRandom;
	public bool desync;

	
	private int frame = 0;
	private float frameTime;
	private float timer;
	
	// Use this for initialization
	void Start () {
	
		frameTime = 1 / framesPerSecond;
		if (startsRandom) frame = Random.Range(0, frames.Count);
		timer = Random.Range(0, frameTime);
		renderer.material.mainTexture = frames[frame];
	}
	
	// Update is called once per frame
	void Update () {
		
		// Recomputed every frame so edits to framesPerSecond apply while running.
		frameTime = 1 / framesPerSecond;
		
		timer += Time.deltaTime;
		if (timer > frameTime) {
			frame++;
			if (frame >= frames.Count) frame = 0;
			timer -= frameTime;
			
			renderer.material.mainTexture = frames[frame];
		}
		
	}
}
