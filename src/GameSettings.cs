/*
 * Static match options shared across the game: which of four player slots are active, plus ban,
 * pick, life and feature settings.
 */
using UnityEngine;

public class GameSettings{
	public static bool p1;
	public static bool p2;
	public static bool p3;
	public static bool p4;
	public static bool allowDuplicates;
	public static bool experimentalFeature1;
	public static bool experimentalFeature2 = true;
	public static bool experimentalFeature3;
	public static int bans = 1;
	public static int picks = 2;
	public static int lives = 3;


	public static int playersInGame {
		get {
			// Counts the active slots, giving a value from 0 to 4.
			int count = 0;
			if (p1)
				count++;
			if (p2)
				count++;
			if (p3)
				count++;
			if (p4)
				count++;

			return count;
		}
	}
}
