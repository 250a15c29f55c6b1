/*
 * Stores a single inspector-set integer index on its game object.
 */
using UnityEngine;

public class EventNum : MonoBehaviour {
	public int index;
}
