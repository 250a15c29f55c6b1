/*
 * Reports whether any internet route exists, and logs the result.
 */
using UnityEngine;

public class WifiConnection: MonoBehaviour
{

	void chk2()
	{
			Debug.Log("-----"+chk());		
	}

	public static bool chk()
	{
		bool isconnection = false;
		// Counts any reachability, including carrier data, not only local network.
		if(Application.internetReachability!=NetworkReachability.NotReachable)
		{
			isconnection =true;
		}
		return isconnection;	
	}

}
