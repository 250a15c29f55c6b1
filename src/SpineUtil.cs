/*
 * Static shortcuts over a SkeletonAnimation that look up animation names by their position in the
 * skeleton data and play them. All play and queue calls use track 0, so a new SetAnimation
 * replaces whatever is playing there. Index-based calls resolve the name through getName before
 * they call the animation state.
 */
using UnityEngine;
using Spine.Unity;
public class SpineUtil
{

	public   SpineUtil()
	{
		
	}
	
	
	/// <summary>
	/// Reads the Items array directly, so the index must be inside it. The default of 99 needs at
	/// least 100 entries.
	/// </summary>
	public static string getName(SkeletonAnimation ani,int index=99)
	{
		string name =ani.skeleton.Data.Animations.Items[index].Name;
		return name;
	}
	public static void setAnimationString(SkeletonAnimation ani, string aniName , bool loop=true)
	{

		ani.state.SetAnimation(0,aniName,loop);
	}


	public static void setAnimationIndex(SkeletonAnimation ani, int index , bool loop=true)
	{
		
		ani.state.SetAnimation(0,SpineUtil.getName(ani,index),loop);
	}

	public static void DelayAnimationIndex(SkeletonAnimation ani, int index ,float _delay, bool loop=false)
	{
		
		// Queues the animation after the current one on track 0, with _delay passed as the
		// AddAnimation delay.
		ani.state.AddAnimation(0,SpineUtil.getName(ani,index),loop,_delay);
	}





	
	
	public static string[] getNameList(SkeletonAnimation ani)
	{

		// The array is sized from Items.Length, so it gets one entry per slot in the backing
		// array.
		string[] list = new string[ani.skeleton.Data.Animations.Items.Length];
		
		for(int i=0;i<list.Length;i++)
		{
			
			list[i]=ani.skeleton.Data.Animations.Items[i].Name;
		}
		return list;
	}
	

	
	
	
	
	/// <summary>
	/// Does the same as setAnimationIndex.
	/// </summary>
	public static void onceNloop(SkeletonAnimation ani,int index,bool loop=true)
	{
		ani.state.SetAnimation(0,SpineUtil.getName(ani,index),loop);
	}
	
	

	public static void setSlot(SkeletonRenderer skelRender,string slotName,string childName)
	{
		// Sets the named slot's attachment by name on the renderer's skeleton.
		skelRender.skeleton.SetAttachment(slotName,childName);
	}



}
