/*
 * Declares a media player interface and a texture producer interface, and a Platform enum.
 */
using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
	public interface IMediaPlayer
	{
		void Update();
		void Render();
	}//end IMediaPlayer

	public interface IMediaProducer
	{
		Texture GetTexture();
		int GetTextureFrameCount();
		bool RequiresVerticalFlip();
	}//end IMediaProducer

	public enum Platform
	{
		Windows,
		MacOSX,
		iOS,
		tvOS,
		Android,
		/// <summary>
		/// Count comes right after the five platforms, so its value is 5.
		/// </summary>
		Count,
		/// <summary>
		/// Unknown sits at 100, outside the range that Count covers.
		/// </summary>
		Unknown = 100
	}//end Platform
}
