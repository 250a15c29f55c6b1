/*
 * Small static helpers for distances in the XY plane, sign checks and array changes that return
 * new or reordered arrays.
 */
using UnityEngine;

public class Distance{
	public static float Between2DLocalPosition(Transform trans1, Transform trans2){
		float dis = 0;
		// The z values are ignored; only x and y count.
		dis = Mathf.Sqrt(Mathf.Pow ((trans1.localPosition.x - trans2.localPosition.x), 2f) + Mathf.Pow ((trans1.localPosition.y - trans2.localPosition.y), 2f) );
		return dis;
	}
	
	public static float Between2DPosition(Transform trans1, Transform trans2=null){
		float dis = 0;
		// With no second transform, the distance is measured from the world origin.
		if (trans2 != null)
			dis = Mathf.Sqrt (Mathf.Pow ((trans1.position.x - trans2.position.x), 2f) + Mathf.Pow ((trans1.position.y - trans2.position.y), 2f));
		else
			dis = Mathf.Sqrt (Mathf.Pow ((trans1.position.x), 2f) + Mathf.Pow ((trans1.position.y), 2f));
		return dis;
	}
	
	public static int negativeInt(float num){
		int negative = 1;
		// Zero counts as positive and returns 1.
		if (num < 0) negative = -1;
		return negative;
	}	
}

public class ArrUtil{
	/// <summary>
	/// Shuffles in place by swapping from the end down, so the returned array is the same one that
	/// was passed in.
	/// </summary>
	public static T[] Shuffle<T>(T[] array){
		
		var n = array.Length;
		
		for(var i = n - 1; i > 0; i--) {
			
			// The int Range excludes its upper bound, so j is in 0..i and may equal i, which
			// leaves that element in place.
			var j = UnityEngine.Random.Range(0, i + 1);
			T tmp = array [i];
			array [i] = array [j];
			array [j] = tmp;
		}
		return array;
	}
	
	/// <summary>
	/// Always allocates a new array one longer; the input array is not changed.
	/// </summary>
	public static T[] add<T>(T[] list, T addElement){
		T[] _list = new T[list.Length + 1];
		for(int i=0; i<list.Length; i++) _list[i] = list[i];		
		_list [list.Length] = addElement;
		return _list;
	}	
	
	/// <summary>
	/// Removes only the first matching element; with no match, the original array is returned as
	/// is.
	/// </summary>
	public static T[] remove<T>(T[] list, T removeElement){
		int index = System.Array.IndexOf (list, removeElement);
		if (index < 0) return list;
		T[] _list = new T[list.Length-1];
		int num = 0;
		for(int i=0; i< list.Length; i++){
			if(i != index){
				_list[num] = list[i];
				num ++;
			}
		}
		return _list;
	}
}
