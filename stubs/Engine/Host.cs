// Stands in for the Unity player loop: Host is the console host's and the tests' handle on the frame
// loop, scenes and clicks (not Unity API); Engine keeps the scene, messages, timers and destruction;
// Cloner does what Object.Instantiate does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine {
	public static class Host {
		public static Action<string> SceneBuilder;
		public static float FrameStep = 0.02f;
		public static bool QuitRequested;
		// Exceptions thrown by game callbacks; each is also logged, and the frame goes on (as in Unity).
		public static readonly List<Exception> Errors = new List<Exception>();

		public static IEnumerable<GameObject> Roots { get { return Engine.Roots().ToList(); } }
		public static IEnumerable<Transform> Children(Transform t) { return t.kids.ToList(); }

		public static void Reset() {
			foreach (var g in Engine.objects) {
				g.destroyed = true;
				foreach (var c in g.comps) c.destroyed = true;
			}
			Engine.objects.Clear();
			Engine.version++;
			Engine.routines.Clear();
			Engine.invokes.Clear();
			Engine.doomed.Clear();
			Engine.posted.Clear();
			Engine.level = null;
			Engine.now = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			Time.deltaTime = FrameStep;
			Input.Reset();
			Physics.Reset();
			UICamera.hoveredObject = null;
			PaymentSDK.Reset();
			QuitRequested = false;
			Errors.Clear();
		}

		// Prefab assets stay out of the scene (no life cycle, not found, kept by LoadLevel) until
		// instantiated. Components added before this call have already had Awake.
		public static GameObject MakePrefab(GameObject go) {
			go.prefab = true;
			Engine.Refresh(go);
			return go;
		}

		public static void SeedRandom(int seed) { Random.source = new System.Random(seed); }

		public static void Step() {
			Time.frameCount++;
			Time.deltaTime = FrameStep * Time.timeScale;
			Engine.now += Time.deltaTime;
			Input.NextFrame();
			var posted = Engine.posted.ToList();
			Engine.posted.Clear();
			foreach (var a in posted) a();

			var all = Engine.Active().SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();
			foreach (var b in all) if (b.live && !b.started) { b.started = true; Engine.Call(b, "Start"); }
			foreach (var b in all) if (b.live && b.started) Engine.Call(b, "Update");
			Engine.RunTimers();
			// As in Unity, no physics step runs while time stands still.
			if (Time.timeScale > 0) foreach (var b in all) if (b.live && b.started) Engine.Call(b, "FixedUpdate");
			foreach (var b in all) if (b.live && b.started) Engine.Call(b, "LateUpdate");
			Physics.Triggers();
			Engine.Flush();
			if (Engine.level != null) {
				var name = Engine.level;
				Engine.level = null;
				foreach (var root in Engine.Roots().ToList()) Engine.Kill(root);
				if (SceneBuilder != null) SceneBuilder(name);
			}
		}

		public static void Run(float seconds) {
			for (float t = 0; t < seconds - 1e-5f; t += FrameStep) Step();
		}

		// As NGUI delivers a click on a widget; hoveredObject stays set afterwards.
		public static void Tap(GameObject go) {
			UICamera.hoveredObject = go;
			Engine.Send(go, "OnClick", null, false, false);
		}

		// Blocks until the WWW requests started so far have finished (or the timeout passes).
		public static bool WaitForRequests(int timeoutMs = 10000) {
			Task[] tasks;
			lock (WWW.pending) { tasks = WWW.pending.ToArray(); WWW.pending.Clear(); }
			return Task.WaitAll(tasks, timeoutMs);
		}
	}

	internal static class Engine {
		internal class Invocation { internal MonoBehaviour owner; internal string method; internal double due; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Action> posted = new List<Action>();
		internal static string level;
		internal static double now;
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		// Active objects (roots first, depth first) and their colliders, rebuilt after any change to
		// the scene's shape: a new object or component, activation, parenting, destruction.
		internal static int version;
		static int activeVersion = -1;
		static List<GameObject> active;
		static List<Collider> colliders;

		internal static List<GameObject> Active() {
			if (activeVersion == version) return active;
			var list = new List<GameObject>();
			foreach (var g in Roots()) Collect(g.transform, list);
			colliders = list.SelectMany(g => g.comps.OfType<Collider>()).ToList();
			activeVersion = version;
			return active = list;
		}
		internal static List<Collider> ActiveColliders() { Active(); return colliders; }
		static void Collect(Transform t, List<GameObject> into) {
			if (!t.go.self) return;
			into.Add(t.go);
			foreach (var k in t.kids) Collect(k, into);
		}
		internal static IEnumerable<GameObject> Roots() {
			return objects.Where(g => g.transform.parent == null && !g.prefab && !g.destroyed);
		}

		internal static void Refresh(GameObject g) {
			version++;
			foreach (var c in g.comps.ToList()) if (c is Behaviour b) b.Refresh();
			foreach (var k in g.transform.kids.ToList()) Refresh(k.go);
		}

		// A message method of a game class: any access, found up to MonoBehaviour; one taking a
		// parameter is preferred when an argument is sent, one without otherwise.
		internal static MethodInfo Method(Type type, string name, bool withArg) {
			var key = (type, name, withArg);
			if (methods.TryGetValue(key, out var found)) return found;
			for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				var ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToList();
				found = ms.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0)) ?? ms.FirstOrDefault();
			}
			return methods[key] = found;
		}

		internal static bool Call(Behaviour b, string name, object arg = null, bool withArg = false) {
			if (!(b is MonoBehaviour mb)) return false;
			var m = Method(b.GetType(), name, withArg);
			if (m == null) return false;
			var ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1) {
				var t = ps[0].ParameterType;
				args = new[] { arg ?? (t.IsValueType ? Activator.CreateInstance(t) : null) };
			}
			try {
				if (m.Invoke(b, args) is IEnumerator e) mb.StartCoroutine(e);
			} catch (TargetInvocationException e) {
				Report(e.InnerException, b, name);
			} catch (ArgumentException e) {
				Report(e, b, name);
			}
			return true;
		}

		internal static void Report(Exception e, Object where, string what) {
			Host.Errors.Add(e);
			Debug.LogError(e.GetType().Name + " in " + where.GetType().Name + "." + what + ": " + e.Message + "\n" + e.StackTrace);
		}

		// SendMessage: every MonoBehaviour on an active object, enabled or not.
		internal static void Send(GameObject go, string name, object arg, bool withArg, bool requireReceiver) {
			if (!go || !go.ActiveInHierarchy) return;
			bool found = false;
			foreach (var c in go.comps.OfType<MonoBehaviour>().ToList())
				if (!c.destroyed) found |= Call(c, name, arg, withArg);
			if (!found && requireReceiver) Debug.LogError("SendMessage " + name + " has no receiver on " + go.name + "!");
		}

		internal static void StopCoroutines(Behaviour b) {
			foreach (var c in routines) if (ReferenceEquals(c.owner, b)) c.done = true;
		}

		internal static void RunTimers() {
			foreach (var c in routines.ToList()) {
				if (c.done) continue;
				if (!c.owner || !c.owner.gameObject.ActiveInHierarchy) c.done = true;
				else if (c.Ready) c.Advance();
			}
			routines.RemoveAll(c => c.done);
			var due = invokes.Where(i => now + 1e-6 >= i.due).OrderBy(i => i.due).ToList();
			foreach (var i in due) {
				if (!invokes.Remove(i) || !i.owner) continue;
				if (!Call(i.owner, i.method)) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}

		internal static void Destroy(Object o) { if (o && !doomed.Contains(o)) doomed.Add(o); }

		internal static void Flush() {
			while (doomed.Count > 0) {
				var list = doomed.ToList();
				doomed.Clear();
				foreach (var o in list) Kill(o);
			}
		}

		// Destroys now: children first, OnDisable and OnDestroy for behaviours that ran.
		internal static void Kill(Object o) {
			if (o.destroyed) return;
			version++;
			if (o is GameObject g) {
				foreach (var k in g.transform.kids.ToList()) Kill(k.go);
				foreach (var c in g.comps.ToList()) Kill(c);
				if (g.transform.up != null) g.transform.up.kids.Remove(g.transform);
				g.destroyed = true;
				objects.Remove(g);
			} else if (o is Component c) {
				if (c is Behaviour b) {
					if (b.live) { b.live = false; Call(b, "OnDisable"); }
					if (b.awoken) Call(b, "OnDestroy");
					StopCoroutines(b);
					invokes.RemoveAll(i => ReferenceEquals(i.owner, b));
				}
				c.destroyed = true;
				c.go.comps.Remove(c);
			} else o.destroyed = true;
		}
	}

	// Instantiate: copies the hierarchy and every component's fields (any access, inherited ones too);
	// references to objects and components inside the copied hierarchy point at the copies; lists and
	// arrays are copied element by element; other plain objects are copied when the game marks them
	// [Serializable], else the copy keeps its own initial value (as Unity's serializer does).
	internal static class Cloner {
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation) {
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			var src = original is Component oc ? oc.go : original as GameObject;
			if (src == null) {
				var asset = original.ShallowCopy();
				asset.name = original.name + "(Clone)";
				return asset;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var copy = Build(src, null, map);
			copy.name = src.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, c.GetType(), typeof(Component), map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Refresh(copy);
			return (Object)map[original];
		}

		static GameObject Build(GameObject src, Transform parent, Dictionary<object, object> map) {
			var dst = new GameObject(src.name) { tag = src.tag };
			dst.self = src.self;
			map[src] = dst;
			map[src.transform] = dst.transform;
			var t = dst.transform;
			t.localPos = src.transform.localPos;
			t.localEuler = src.transform.localEuler;
			t.scale = src.transform.scale;
			if (parent != null) { t.up = parent; parent.kids.Add(t); }
			foreach (var c in src.comps) {
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = dst;
				dst.comps.Add(n);
				map[c] = n;
			}
			foreach (var k in src.transform.kids) Build(k.go, t, map);
			return dst;
		}

		static void CopyFields(object src, object dst, Type type, Type stop, Dictionary<object, object> map) {
			for (var t = type; t != null && t != stop; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (Copy(f.GetValue(src), map, out var v)) f.SetValue(dst, v);
				}
		}

		static bool Copy(object v, Dictionary<object, object> map, out object result) {
			result = v;
			if (v == null || v is string || v.GetType().IsValueType) return true;
			if (v is Object o) {
				if (map.TryGetValue(o, out var m)) result = m;
				return true;
			}
			if (v is Delegate) return false;
			if (v is Array a) {
				var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { Copy(a.GetValue(i), map, out var e); n.SetValue(e, i); }
				result = n;
				return true;
			}
			var type = v.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				var list = (IList)Activator.CreateInstance(type);
				foreach (var item in (IList)v) { Copy(item, map, out var e); list.Add(e); }
				result = list;
				return true;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly && type.GetConstructor(Type.EmptyTypes) != null) {
				result = Activator.CreateInstance(type);
				CopyFields(v, result, type, null, map);
				return true;
			}
			return false;
		}
	}
}
