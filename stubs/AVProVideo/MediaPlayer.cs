// Stand-in for AVPro Video's MediaPlayer: no video is decoded; play and close are printed.
using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
	public class MediaPlayer : MonoBehaviour
	{
		public void Play() { Engine.Print("video play"); }
		public void CloseVideo() { Engine.Print("video close"); }
	}
}
