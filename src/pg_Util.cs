/*
 * Parses a colour from text and tests whether a Transform array contains a given Transform, using
 * ==.
 */
using UnityEngine;
using System.Linq;
using System.Globalization;

public class pg_Util
{
	public static Color ColorWithString(string value)
	{
		string valid = "01234567890.,";
		// Keeps only digits, dots and commas, so "RGBA(0.5, 1, 0, 1)" becomes "0.5,1,0,1"; minus
		// signs are dropped as well.
		value = new string(value.Where(c => valid.Contains(c)).ToArray());

		string[] components = value.Split(',');
		
		// Fewer than four parts gives magenta; parts past the fourth are ignored.
		if(components.Length < 4)
			return new Color(1f, 0f, 1f, 1f);

		return new Color(float.Parse(components[0], CultureInfo.InvariantCulture),
						 float.Parse(components[1], CultureInfo.InvariantCulture),
						 float.Parse(components[2], CultureInfo.InvariantCulture),
						 float.Parse(components[3], CultureInfo.InvariantCulture));
	}
}

public static class PGExtensions
{
	public static bool Contains(this Transform[] t_arr, Transform t)
	{
		for(int i = 0; i < t_arr.Length; i++)
			if(t_arr[i] == t) return true;
		return false;
	}
}
