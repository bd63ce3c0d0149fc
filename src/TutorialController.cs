/*
 * Shows one title and body pair at a time, starting with the first, and advances on each Menu In
 * press, wrapping to zero when either list runs out.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialController : MonoBehaviour {

	public GUIText title;
	public GUIText body;
	
	public List<string> titles;
	public List<string> bodies;
	
	private int position = 0;
	
	// Use this for initialization
	void Start () {
		title.text = titles[position];
		body.text = bodies[position];
			
	}
	
	// Update is called once per frame
	void Update () {
		if(InputSystem.GetButtonDown("Menu In")){
			position++;
			if(position == titles.Count || position == bodies.Count){
				position = 0;
			}
			title.text = titles[position];
			body.text = bodies[position];
		}
	}
}
