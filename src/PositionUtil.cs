/*
 * Static helpers that change one or more coordinates of a transform's position and leave the rest
 * as they are. An argument left at 9999 is not a value to use. It means "keep the current
 * coordinate". So 9999 itself can never be set or added. isLocal chooses between localPosition and
 * world position.
 */
using UnityEngine;

public class PositionUtil : MonoBehaviour
{


	/// <summary>
	/// Replaces only the given coordinates. For example, with a local position of (1,5,3),
	/// setPosition(t, ty: 2) gives (1,2,3).
	/// </summary>
	public static void setPosition(Transform target , float tx=9999, float ty=9999, float tz=9999,bool isLocal=true )
	{
		float nx;
		float ny;
		float nz;



			// Each coordinate falls back to the current value from the same space it will be
			// written to.
			if (isLocal)
			{
				if (tx==9999)
				{
					nx=target.localPosition.x;
				}
				else
				{
					nx=tx;
				}


				if (ty==9999)
				{
					ny=target.localPosition.y;
				}
				else
				{
					ny=ty;
				}


				if (tz==9999)
				{
					nz=target.localPosition.z;
				}
				else
				{
					nz=tz;
				}
				target.localPosition = new Vector3 (nx,ny,nz);
			}
			else
			{
				if (tx==9999)
				{
					nx=target.position.x;
				}
				else
				{
					nx=tx;
				}


				if (ty==9999)
				{
					ny=target.position.y;
				}
				else
				{
					ny=ty;
				}


				if (tz==9999)
				{
					nz=target.position.z;
				}
				else
				{
					nz=tz;
				}

				target.position = new Vector3 (nx,ny,nz);
			}
	

	}



	/// <summary>
	/// Adds the given offsets to the current coordinates. For example, with a world position of
	/// (1,5,3), addPosition(t, 2, tz: -1, isLocal: false) gives (3,5,2).
	/// </summary>
	public static void addPosition( Transform target , float tx=9999, float ty=9999, float tz=9999,bool isLocal=true  )
	{
		float nx;
		float ny;
		float nz;
		if (isLocal)
		{

			if (tx==9999)
			{
				nx=target.localPosition.x;
			}
			else
			{
				nx=target.localPosition.x+tx;
			}


			if (ty==9999)
			{
				ny=target.localPosition.y;
			}
			else
			{
				ny=target.localPosition.y+ty;
			}


			if (tz==9999)
			{
				nz=target.localPosition.z;
			}
			else
			{
				nz=target.localPosition.z+tz;
			}
			target.localPosition = new Vector3 (nx,ny,nz);
		}
		else
		{
			if (tx==9999)
			{
				nx=target.position.x;
			}
			else
			{
				nx=target.position.x+tx;
			}


			if (ty==9999)
			{
				ny=target.position.y;
			}
			else
			{
				ny=target.position.y+ty;
			}


			if (tz==9999)
			{
				nz=target.position.z;
			}
			else
			{
				nz=target.position.z+tz;
			}

			target.position = new Vector3 (nx,ny,nz);
		}
	}






}
