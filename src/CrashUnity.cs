using UnityEngine;
using System.Collections.Generic;

/* DESCRIPTION
 * 
 * intended to crash the game by infinitely
 * copying this script with every copy having more and more lists of ints
 * used in debugging crashing to make sure nothing is clawing up memory
 * 
 */

public class CrashUnity : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Debug only: each Update copies this object endlessly and grows a list until memory runs
		// out. Keep it out of any scene that ships.
		List<int> willCrashOnce = new List<int>();
		int i = 0;
		while (i>-1) {
			i++;
			Instantiate(this);
			willCrashOnce.Add(i);
		}
	}
}
