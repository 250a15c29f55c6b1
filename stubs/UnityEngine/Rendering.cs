// Stand-in for Unity's rendering, sound and effect parts: nothing is drawn; renderers keep their settings, sounds,
// particles and animators print what they would play.
using System;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		internal Material copy() { return new Material { name = name, color = color, mainTexture = mainTexture }; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		Material material_;
		/// <summary>
		/// With no material set, a blank one named after the object is made here; Unity's getter
		/// instead hands out a per-renderer copy of the shared material.
		/// </summary>
		public Material material { get { return material_ ?? (material_ = new Material { name = name }); } set { material_ = value; } }
		protected virtual Vector3 size { get { return Vector3.one; } }
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale)); } }
		internal override void copyFrom(Component src, Func<object, object> remap)
		{
			base.copyFrom(src, remap);
			if (material_ != null) material_ = material_.copy();
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		protected override Vector3 size { get { return sprite == null ? Vector3.zero : (Vector3)sprite.size; } }
	}
	public class MeshRenderer : Renderer { }
	public class ParticleSystemRenderer : Renderer { }

	public class Texture : Object
	{
		public int width, height;
	}
	public enum TextureFormat { ARGB32, RGB24, DXT1, DXT5 }

	/// <summary>Holds only its size; a PNG or JPEG loaded into it gives it that image's width and height.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		internal bool loadImage(byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = be(data, 16, 4); height = be(data, 20, 4);
				return true;
			}
			for (int i = 2; data[0] == 0xFF && data[1] == 0xD8 && i + 9 < data.Length;)
			{
				if (data[i] != 0xFF) return false;
				int marker = data[i + 1];
				if (marker >= 0xC0 && marker <= 0xC3) { height = be(data, i + 5, 2); width = be(data, i + 7, 2); return true; }
				i += 2 + be(data, i + 2, 2);
			}
			return false;
		}
		static int be(byte[] d, int at, int n) { int v = 0; for (int i = 0; i < n; i++) v = v << 8 | d[at + i]; return v; }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public float pixelsPerUnit = 100;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			// The pivot argument is dropped here, while Unity keeps it as the sprite's pivot and
			// places the sprite's bounds around it.
			return new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit, name = texture == null ? "" : texture.name };
		}
		internal Vector2 size { get { return new Vector2(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit); } }
	}

	[RequireComponent(typeof(ParticleSystemRenderer))]
	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; Engine.Print("particles " + name + " play at " + (Vector2)transform.position); }
		public void Stop() { if (isPlaying) Engine.Print("particles " + name + " stop"); isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public string state = "";
		public void Play(string stateName, int layer = -1, float normalizedTime = 0) { state = stateName; }
		public void Stop() { state = ""; }
	}
	public class Animation : Behaviour { }

	/// <summary>A blank placeholder: the art is missing, so every clip lasts one second.</summary>
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		float startedAt = -1;
		public bool isPlaying { get { return startedAt >= 0 && clip != null && (loop || Engine.time < startedAt + clip.length); } }
		public void Play()
		{
			if (clip == null) return;
			startedAt = Engine.time;
			Engine.Print("sound " + clip.name + (loop ? " loop" : " once"));
		}
		public void Stop() { startedAt = -1; }
	}

	/// <summary>Orthographic, looking along +z; Camera.main is the first active one tagged MainCamera.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main {
			get {
				foreach (var go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && !go.destroyed) { var c = go.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
				return null;
			}
		}
		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			// Camera rotation and perspective are ignored here: the point is mapped only as a flat
			// orthographic view along +z, whereas Unity goes through the camera's full view and
			// projection matrices, so results differ for a turned or perspective camera.
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * halfWidth, c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (2 * halfWidth) + 0.5f) * Screen.width, ((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}
