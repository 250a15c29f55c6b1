/*
 * Shuffles a list in place with a Fisher-Yates pass and returns that same list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ListUtil
{
	public static List<T> Shuffle<T>(List<T> array)
	{
		int n = array.Count;
		for (int i = n - 1; i > 0; i--) 
		{
			// Range's integer maximum is exclusive, so j can be from 0 through i.
			int j  = UnityEngine.Random.Range(0, i + 1);
			T temp = array[i];
			array[i] = array[j];
			array[j] = temp;
		}
		return array;
	}
}
