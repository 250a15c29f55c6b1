/*
 * Small random helpers that draw from Unity's global random generator.
 */
using UnityEngine;

public class RandomUtil : MonoBehaviour

{
	/// <summary>
	/// Range(0,100) yields 0 to 99, so 0 is never true, 100 or more is always true and 30 is true
	/// about 30% of the time.
	/// </summary>
	public static bool percent(int _percent)
	{
		bool tf = false;
		int n = UnityEngine.Random.Range(0, 100);
		if (n<_percent)
		{
			tf = true;
		}
		return tf;
	}
	/// <summary>
	/// Returns -1 or 1 with equal odds.
	/// </summary>
	public static int plusminus()
	{
		int target = 1;
		if (percent(50))
		{
			target =  -1;
		}
		return target;
	}





}
