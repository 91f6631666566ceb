// Stands in for UnityEngine's Object, Component, Behaviour and GameObject (the Unity 4 members the game
// calls), and the RequireComponent / HideInInspector attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		[NonSerialized] internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object exists) { return !Dead(exists); }
		public static bool operator ==(Object x, Object y) {
			return Dead(x) || Dead(y) ? Dead(x) && Dead(y) : ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public override bool Equals(object other) { return ReferenceEquals(this, other) || other == null && Dead(this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// Gives the short type name, as in "Cube (GameObject)", where Unity's ToString uses the
		/// full type name, as in "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Cloner.Clone(original, position, rotation);
		}
		public static void Destroy(Object obj) { Engine.Destroy(obj); }
	}

	public class Component : Object {
		[NonSerialized] internal GameObject go;

		public GameObject gameObject { get { return go; } }
		// As in Unity, a destroyed component's transform can no longer be reached.
		public Transform transform {
			get {
				if (destroyed) throw new InvalidOperationException("The " + GetType().Name + " has been destroyed but is still accessed.");
				return go.transform;
			}
		}
		public Renderer renderer { get { return go.GetComponent<Renderer>(); } }
		public override string name { get { return go == null ? null : go.name; } set { go.name = value; } }
		public bool CompareTag(string tag) { return go.CompareTag(tag); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.comps.FirstOrDefault(c => c.GetType().Name == type); }
	}

	public class Behaviour : Component {
		bool on = true;
		[NonSerialized] internal bool awoken, started, live;

		public bool enabled { get { return on; } set { if (on != value) { on = value; Refresh(); } } }

		// Brings the life cycle up to date with the object's state: Awake on first activation,
		// then OnEnable/OnDisable when "active and enabled" changes. Deactivation stops coroutines.
		internal void Refresh() {
			if (destroyed || go == null) return;
			if (go.ActiveInHierarchy && !awoken) {
				awoken = true;
				Engine.Call(this, "Awake");
			}
			bool active = go.ActiveInHierarchy, want = active && on && !destroyed;
			if (want == live) return;
			live = want;
			if (!active) Engine.StopCoroutines(this);
			Engine.Call(this, want ? "OnEnable" : "OnDisable");
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> comps = new List<Component>();
		internal bool self = true, prefab;
		string tagName = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			transform = new Transform { go = this };
			comps.Add(transform);
			Engine.objects.Add(this);
			Engine.version++;
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws when the tag is
		/// not defined in the project's tag list.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value; } }
		public bool activeSelf { get { return self; } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		// Active in the scene: itself and every parent active, and not part of a prefab asset.
		internal bool ActiveInHierarchy {
			get {
				if (destroyed || !self) return false;
				var up = transform.parent;
				return up == null ? !prefab : up.go.ActiveInHierarchy;
			}
		}

		public void SetActive(bool value) {
			if (self == value) return;
			self = value;
			Engine.Refresh(this);
		}

		public bool CompareTag(string tag) { return tagName == tag; }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		internal Component GetComponent(Type type) { return comps.FirstOrDefault(type.IsInstanceOfType); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (r.type != null && !r.type.IsAbstract && GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			Engine.version++;
			if (c is Behaviour b) b.Refresh();
			return c;
		}

		public void SendMessage(string methodName) { Engine.Send(this, methodName, null, false, true); }
		public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value, true, true); }

		// "a/b/c" walks from an active root down through active children; a plain name matches any active object.
		public static GameObject Find(string name) {
			if (name.IndexOf('/') < 0) return Engine.Active().FirstOrDefault(g => g.name == name);
			var path = name.TrimStart('/').Split('/');
			foreach (var root in Engine.Roots().Where(r => r.self && r.name == path[0]).ToList()) {
				var t = root.transform.Find(path, 1, true);
				if (t != null) return t.go;
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(g => g.tagName == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(g => g.tagName == tag).ToArray(); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute {
		internal readonly Type type;
		/// <summary>
		/// Only the one-type constructor exists in this stub, while Unity's RequireComponent also
		/// takes two or three types.
		/// </summary>
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
