// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class Object
	{
		string _name = "";
		internal bool destroyed;
		public virtual string name { get { return _name; } set { _name = value; } }

		static bool alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return alive(a) || alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return alive(o); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && !alive(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj, float t = 0f) { Engine.destroyLater(obj, t); }
		public static void DontDestroyOnLoad(Object obj) { Engine.keep(obj); }
		public static Object Instantiate(Object original) { return Engine.instantiate(original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.instantiate(original); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool selfActive = true;
		internal string scene;
		internal bool isAsset;
		/// <summary>
		/// Any string is accepted here, unlike Unity, which throws when a tag that is not defined
		/// in the project's tag list is set.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.register(this);
		}
		internal GameObject(string name, bool raw) { this.name = name; }

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return selfActive && !isAsset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			bool was = activeInHierarchy;
			selfActive = value;
			if (!was && activeInHierarchy) Engine.activate(this);
			else if (was && !value) Engine.deactivate(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			(c as BoxCollider2D)?.fit();
			if (activeInHierarchy && !Engine.building) Engine.awake(c);
			return c;
		}

		internal IEnumerable<Component> live(Type t) { return components.Where(c => !c.destroyed && t.IsInstanceOfType(c)); }
		public Component GetComponent(Type t) { return live(t).FirstOrDefault(); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return live(typeof(T)).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var all = new List<T>();
			collect(transform, includeInactive, all);
			return all.ToArray();
		}
		static void collect<T>(Transform t, bool inactive, List<T> all)
		{
			if (!inactive && !t.gameObject.activeInHierarchy) return;
			all.AddRange(t.gameObject.live(typeof(T)).Cast<T>());
			foreach (Transform c in t) collect(c, inactive, all);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.activeInHierarchy) { var c = t.gameObject.GetComponent(typeof(T)); if (c != null) return (T)(object)c; }
			return default(T);
		}

		/// <summary>Active objects only, by name or by path ("a/b/c"; a leading "/" anchors at the root).</summary>
		public static GameObject Find(string name) { return Engine.Find(name, false); }
	}

	public class Component : Object
	{
		static int lastId;
		internal int id = ++lastId;
		internal GameObject gameObject_;
		public GameObject gameObject { get { return gameObject_; } internal set { gameObject_ = value; } }
		public Transform transform { get { return gameObject_.transform; } }
		public override string name { get { return gameObject_.name; } set { gameObject_.name = value; } }
		public string tag { get { return gameObject_.tag; } set { gameObject_.tag = value; } }
		public T GetComponent<T>() { return gameObject_.GetComponent<T>(); }
		public Component GetComponent(Type t) { return gameObject_.GetComponent(t); }
		public T[] GetComponents<T>() { return gameObject_.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject_.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject_.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObject_.GetComponentInParent<T>(); }

		/// <summary>Instantiate copies an engine component's whole state; scripts override nothing here.</summary>
		internal virtual void copyFrom(Component src, Func<object, object> remap)
		{
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					f.SetValue(this, remap(f.GetValue(src)));
		}
	}

	public class Behaviour : Component
	{
		internal bool enabled_ = true;
		public bool enabled {
			get { return enabled_; }
			// Turning a script off sends nothing here, unlike Unity, which calls OnDisable when an
			// enabled behaviour on an active object is disabled; only the OnEnable side is sent.
			set { if (enabled_ == value) return; enabled_ = value; if (value && this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy) Engine.send(mb, "OnEnable"); }
		}
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float waitUntil;
		internal int frame;
		internal object waitFor;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Coroutine> routines = new List<Coroutine>();

		public void Invoke(string methodName, float time) { Engine.invoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.invoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.cancelInvoke(this); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.startCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.method(GetType(), methodName).Invoke(this, null));
		}
		public void StopAllCoroutines() { foreach (var c in routines) c.done = true; routines.Clear(); }

		internal override void copyFrom(Component src, Func<object, object> remap)
		{
			enabled_ = ((Behaviour)src).enabled_;
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && !f.IsInitOnly)
						f.SetValue(this, remap(f.GetValue(src)));
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parent_;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parent_; } set { SetParent(value); } }
		/// <summary>Keeps the world position, rotation and scale, as Unity's parent setter does.</summary>
		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			if (!worldPositionStays) { Vector3 lp = localPosition, ls = localScale; Quaternion lr = localRotation; SetParent(p); localPosition = lp; localScale = ls; localRotation = lr; return; }
			Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
			if (parent_ != null) parent_.children.Remove(this);
			bool was = gameObject.activeInHierarchy;
			parent_ = p;
			if (p != null) { p.children.Add(this); Engine.moveToScene(gameObject, p.gameObject.scene); }
			position = pos; rotation = rot;
			Vector3 ps = p == null ? Vector3.one : p.lossyScale;
			localScale = new Vector3(div(scale.x, ps.x), div(scale.y, ps.y), div(scale.z, ps.z));
			bool now = gameObject.activeInHierarchy;
			if (!was && now) Engine.activate(gameObject); else if (was && !now) Engine.deactivate(gameObject);
		}
		static float div(float a, float b) { return b == 0 ? a : a / b; }

		/// <summary>
		/// A per-axis product of the chain's local scales that takes no account of rotation; Unity
		/// derives lossyScale from the world matrix, so the two differ when a rotated child sits
		/// under a non-uniformly scaled parent.
		/// </summary>
		public Vector3 lossyScale { get { return parent_ == null ? localScale : Vector3.Scale(parent_.lossyScale, localScale); } }
		public Quaternion rotation {
			get { return parent_ == null ? localRotation : parent_.rotation * localRotation; }
			set { localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
		}
		public Vector3 position {
			get { return parent_ == null ? localPosition : parent_.TransformPoint(localPosition); }
			set { localPosition = parent_ == null ? value : parent_.InverseTransformPoint(value); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(div(l.x, s.x), div(l.y, s.y), div(l.z, s.z));
		}
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// A root object always gives 0 here, unlike Unity, which returns a root's position among
		/// the scene's root objects.
		/// </summary>
		public int GetSiblingIndex() { return parent_ == null ? 0 : parent_.children.IndexOf(this); }
		/// <summary>By index over the live list, as Unity's does: a child moved away in the loop shifts the rest.</summary>
		public IEnumerator GetEnumerator() { for (int i = 0; i < children.Count; i++) yield return children[i]; }

		internal override void copyFrom(Component src, Func<object, object> remap)
		{
			var t = (Transform)src;
			localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale;
		}
	}
}
