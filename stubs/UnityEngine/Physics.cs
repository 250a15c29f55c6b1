// Stand-in for Unity's physics: box colliders (2D and 3D) for hits and overlaps, a Rigidbody that only stores its settings.
namespace UnityEngine
{
	internal interface IBox { bool on { get; } bool trigger { get; } Bounds bounds { get; } }

	public class Collider : Component, IBox
	{
		public bool enabled = true;
		public bool isTrigger;
		bool IBox.on { get { return enabled; } }
		bool IBox.trigger { get { return isTrigger; } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		public override Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				// The box's size is not rotated, so a turned box keeps its unturned extent;
				// Unity's bounds is the world-axis box that encloses the rotated collider, so it
				// grows as the box turns.
				return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)));
			}
		}
	}

	public class Collider2D : Behaviour, IBox
	{
		public bool isTrigger;
		bool IBox.on { get { return enabled; } }
		bool IBox.trigger { get { return isTrigger; } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	/// <summary>Added beside a SpriteRenderer it takes the sprite's size, as in Unity.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset = Vector2.zero;
		public Vector2 size = new Vector2(1, 1);
		internal void fit()
		{
			var sr = GetComponent<SpriteRenderer>();
			if (sr != null && sr.sprite != null) size = sr.sprite.size;
		}
		public override Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.TransformPoint(offset), new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0));
			}
		}
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool freezeRotation;
		public float mass = 1;
	}

	public class Collision
	{
		internal Collision(Component other) { transform = other.transform; }
		public Transform transform;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}
}
