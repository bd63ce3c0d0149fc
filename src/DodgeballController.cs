using UnityEngine;

/// <summary>
/// Turns on the player objects that joined; the rest keep their scene state.
/// </summary>
public class DodgeballController : MonoBehaviour {
	public GameObject player1;
	public GameObject player2;
	public GameObject player3;
	public GameObject player4;

	// Use this for initialization
	void Start () {
		if(GameSettings.p1)
			player1.SetActive(true);
		if(GameSettings.p2)
			player2.SetActive(true);
		if(GameSettings.p3)
			player3.SetActive(true);
		if(GameSettings.p4)
			player4.SetActive(true);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
