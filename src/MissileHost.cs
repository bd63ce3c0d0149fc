using UnityEngine;

/// <summary>
/// Tags a spawned missile with the player who fired it.
/// </summary>
public class MissileHost : MonoBehaviour {
	/// <summary>
	/// Set by the firing attack right after instantiation.
	/// </summary>
	public PlayerNumber host;

} //End of class - do not write beyond this line
