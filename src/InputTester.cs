using UnityEngine;

public class InputTester : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		//check bumpers
		Debug.Log(Input.GetButton("Player 1 Attack 1").ToString());
		// These read Unity's Input manager, not InputSystem, so each name must exist in the
		// project's input settings. The method logs eight lines every frame.
		Debug.Log(Input.GetButton("Player 2 Attack 1").ToString());
		Debug.Log(Input.GetButton("Player 3 Attack 1").ToString());
		Debug.Log(Input.GetButton("Player 4 Attack 1").ToString());
		
		//check triggers
		Debug.Log(Input.GetAxis("Player 1 Triggers").ToString());
		Debug.Log(Input.GetAxis("Player 2 Triggers").ToString());
		Debug.Log(Input.GetAxis("Player 3 Triggers").ToString());
		Debug.Log(Input.GetAxis("Player 4 Triggers").ToString());
	}
}
