/*
 * Helpers that recolor a transform's SpriteRenderer material.
 */
using UnityEngine;

public class SpriteUtil
{
	internal static void alpha(Transform _target , float _alpha)
	{
		// Keeps the material's current RGB and replaces only its alpha.
		var temp = _target.GetComponent<SpriteRenderer>().material.color;
		_target.GetComponent<SpriteRenderer>().material.color= new Color(temp.r,temp.g,temp.b,_alpha);
	}

	internal static void tint(Transform _target, float _num=5, float _alpha=1) 
	{
		// Sets the same value on all three color channels. The default of 5 is above 1, the top of
		// the usual color range.
		_target.GetComponent<SpriteRenderer>().material.color= new Color(_num,_num,_num,_alpha);
	}
}
