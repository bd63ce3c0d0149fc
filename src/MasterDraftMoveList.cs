/*
 * Fills a static table of draft moves keyed by name when this component starts. The draft screen
 * reads moves by these keys to label its icons, and PlayerRegion reads them to show bound icons.
 * The table must therefore be filled before those lookups run, since the Dictionary indexer throws
 * KeyNotFoundException for a key that is not present.
 */
using UnityEngine;
using System.Collections.Generic;
public class MasterDraftMoveList : MonoBehaviour {
	
	/// <summary>
	/// Static, so entries outlive scene loads. Start assigns through the indexer, so running it
	/// again overwrites entries instead of throwing on duplicate keys.
	/// </summary>
	public static Dictionary<string,DraftMove> Moves = new Dictionary<string,DraftMove>();
	// Use this for initialization
	void Start () {
		// In every entry the dictionary key is repeated as the first constructor argument.
		Moves["ducktest"] = new DraftMove("ducktest","DuckMove","This move is a test move. \nIt pertains to ducks. \nDon't worry about it.","duckpic","duckfull");
		
		// The \n sequences inside the descriptions are literal line breaks in the shown text.
		Moves["LineShot"] = new DraftMove("LineShot","Line Shot","A large, slow-moving projectile with a long range. \nIt can be thrown left or right.","Lineshot","Icons/ElongatedSplash_Lineshot");

		// Drafted moves use icon and splash paths under Icons/, while the ducktest, Execute and
		// CompassShot entries use bare names.
		Moves["Bomb"] = new DraftMove("Bomb","Entomb","Drops a gravestone that falls through floors. \nAs it falls it picks up speed, \ndealing greater damage to enemies it strikes.","Icons/Bomb_Icon","Icons/ElongatedSplash_Bomb");
		
		Moves["Shockwave"] = new DraftMove("Shockwave","Thunderclap","Releases a powerful wave of energy around you. \nDeals more damage the closer your enemies are to the blast.","Icons/Shockwave_Icon","Icons/ElongatedSplash_Shockwave");
		
		Moves["Boomerang"] = new DraftMove("Boomerang","Hunting Call","Throws a damaging horizontal projectile that returns after a second. \nCatching it heals you for each enemy it struck.","Icons/Boomerang_Icon","Icons/ElongatedSplash_Boomerang");
		
		Moves["Blink"] = new DraftMove("Blink","Vanish","Instantly disappear and reappear a short distance away. \nHarms enemies near the origin and exit points.","Icons/Blink_Icon","Icons/ElongatedSplash_Blink");
		
		Moves["Fireball"] = new DraftMove("Fireball","Fireball", "Hurl an exploding ball of flame. \nSets enemies on fire and deals bonus damage to burning foes.","Icons/Fireball_icon","Icons/ElongatedSplash_Fireball");
		
		Moves["SwarmMissiles"] = new DraftMove("SwarmMissiles","Murder of Crows","Summons a flock of crows that attack en masse. \nThe crows fly around for several seconds before disappearing.","Icons/SwarmMissile_Icon","Icons/ElongatedSplash_SwarmMissiles");
		
		Moves["Ignite"] = new DraftMove("Ignite","Scorch","Conjure a short cone of flame that sets enemies with in it on fire. \nDeals heavy bonus damage to enemies already on fire.","Icons/Ignite_Icon","Icons/ElongatedSplash_Ignite");
		
		Moves["AimedShot"] = new DraftMove("AimedShot","Dueling Pistol", "Fires a long range bullet that pierces through walls and enemies alike.","Icons/Aimedshot_Icon","Icons/ElongatedSplash_Aimedshot");
		
		Moves["Execute"] = new DraftMove("Execute","Execute"," A small, melee-ranged projectile. \nIt can be thrown left or right. \nIt does damage equal to the target's missing health.","Execute","Execute");
		
		Moves["CompassShot"] = new DraftMove("CompassShot","Compass Shot"," A projectile that can be aimed in four directions. \nHitting with all four directions will cause Compass Shot \nto level up, permanently increasing its damage.","CompassShot","CompassShot");
		
		Moves["StackingShot"] = new DraftMove("StackingShot","Fateseal","Shoots a projectile that curses enemies it hits with the family seal. \nHit the same enemy three times in a row \nto complete the seal and instantly kill them.","Icons/StackingShot_Icon","Icons/ElongatedSplash_StackingShot");
		
		Moves["Barrier"] = new DraftMove("Barrier","Cornerstone","Summons the foundation of the first house next to you. \nThe foundation blocks shots as any other wall, \nand lasts until you summon it elsewhere.","Icons/Barrier_Icon","Icons/ElongatedSplash_Barrier");
		//Special Icons (e.g. controls)
		Moves["SPECIAL_DISABLED"] = new DraftMove("SPECIAL_DISABLED","Disabled","This move doesn't exist yet. \nIn the final game, we plan to have around 40 moves. \nThe pool will randomize each game for a unique experience.","Icons/X_Icon","Icons/ElongatedSplash_X");
		// The draft screen puts SPECIAL_SKIPBAN on its special icon every frame during a ban phase
		// and SPECIAL_LOCKRANDOM during a pick phase.
		Moves["SPECIAL_SKIPBAN"] = new DraftMove("SPECIAL_SKIPBAN","Skip Ban","Skip your ban.","Icons/Skip","Icons/ElongatedSplash_Empty");
		// Both special control entries share the same empty splash path.
		Moves["SPECIAL_LOCKRANDOM"] = new DraftMove("SPECIAL_LOCKRANDOM","Random","Lock a random move.","Icons/Random","Icons/ElongatedSplash_Empty");
	}
}
