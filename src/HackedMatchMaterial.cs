/*
 * Tints this renderer in the player colour of the linked object's PlayerController, in Start and
 * again every frame, so it follows changes to playerNumber.
 */
using UnityEngine;

public class HackedMatchMaterial : MonoBehaviour {

	[SerializeField]GameObject other;
	
	void Start () {
		switch(other.GetComponent<PlayerController>().playerNumber)
		{
		     // Cases match the exact strings, trailing space included; any other value leaves the
		     // colour unchanged.
		     case "Player 1 ":
        		renderer.material.color = Color.red;
        		break;
			case "Player 2 ":
        		renderer.material.color = Color.blue;
        		break;
   			case "Player 3 ":
        		renderer.material.color = Color.green;
        		break;
    		case "Player 4 ":
        		// Each channel is 60/255, about 0.24, which gives a dark grey.
        		renderer.material.color = new Color(60 / 255f, 60 / 255f, 60 / 255f);
        		break;
    	}
	
	}
	
	// Update is called once per frame
	void Update () {
		switch(other.GetComponent<PlayerController>().playerNumber)
		{
		     case "Player 1 ":
        		renderer.material.color = Color.red;
        		break;
			case "Player 2 ":
        		renderer.material.color = Color.blue;
        		break;
   			case "Player 3 ":
        		renderer.material.color = Color.green;
        		break;
    		case "Player 4 ":
        		renderer.material.color = new Color(60 / 255f, 60 / 255f, 60 / 255f);
        		break;
    	}
	
	}
}
