/*
 * Wrap modes for atlas textures: mirrored repeat, clamp and repeat.
 */
namespace Spine {
	public enum TextureWrap { MirroredRepeat, ClampToEdge, Repeat }
}
