using UnityEngine;

/// <summary>
/// One icon in the draft grid, linked to its neighbours for pointer movement.
/// </summary>
public class MenuFlow : MonoBehaviour {
	//A move's techName is the key for all access and assignment of entries to PlayerRegions
	DraftMove _move;
	public DraftMove Move{get{return _move;}set{_move = value;}}

	//Links to Adjacent icons
	public MenuFlow up;
	public MenuFlow down;
	public MenuFlow left;
	public MenuFlow right;
	public bool inPool = true;
	public bool exists = true;
	// Use this for initialization
	public void Start () {
		// A missing link points back to this icon, so moving the pointer that way leaves it in
		// place.
		if(up == null)up = this;
		if(down == null)down = this;
		if(left == null)left = this;
		if(right == null)right = this;
	}
	
	// Update is called once per frame
	public void Update () {
		if(exists){
			renderer.enabled = true;
			if(inPool){
				renderer.material.mainTexture = _move.icon;
				renderer.material.color = Color.white;
			}
			else{
				renderer.material.mainTexture = _move.icon;
				// Moves that are out of the pool keep their icon but are drawn darkened and almost
				// transparent.
				renderer.material.color = new Color(.38671875f,.265625f,.1796875f,.1f);
			}
		}
		else{
			renderer.enabled = false;
		}
	}
}
