/*
 * Static helpers that set or add to a transform's local scale per axis. A value of 9999 means
 * "keep this axis as it is".
 */
using UnityEngine;

public class ScaleUtil : MonoBehaviour
{

	/// <summary>
	/// tx has no default, so the caller must pass it, and passing 9999 keeps x. For example, scale
	/// (1,1,1) with setScale(t, 2) gives (2,1,1).
	/// </summary>
	public static void setScale(Transform target, float tx,float ty=9999,float tz=9999)
	{
		float nx ;
		float ny ;
		float nz ;

			if (tx==9999)
			{
				nx=target.localScale.x;
			}
			else
			{
				nx=tx;
			}

			if (ty==9999)
			{
				ny=target.localScale.y;
			}
			else
			{
				ny=ty;
			}

			if (tz==9999)
			{
				nz=target.localScale.z;
			}
			else
			{
				nz=tz;
			}

			target.localScale = new Vector3(nx,ny,nz);

	}



	/// <summary>
	/// Adds the given amounts to the current local scale. For example, (1,1,1) with addScale(t,
	/// 0.5f, 9999, -0.5f) gives (1.5,1,0.5).
	/// </summary>
	public static void addScale(Transform target, float tx,float ty=9999,float tz=9999)
	{

		float nx ;
		float ny ;
		float nz ;

		if (tx==9999)
		{
			nx=target.localScale.x;
		}
		else
		{
			nx=target.localScale.x+tx;
		}

		if (ty==9999)
		{
			ny=target.localScale.y;
		}
		else
		{
			ny=target.localScale.y+ty;
		}

		if (tz==9999)
		{
			nz=target.localScale.z;
		}
		else
		{
			nz=target.localScale.z+tz;
		}

		target.localScale = new Vector3(nx,ny,nz);
			
	}






}
