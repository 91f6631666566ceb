// Stands in for UnityEngine's Collider, BoxCollider, Ray, RaycastHit and Physics. Plain physics: every
// collider is an axis-aligned box at its transform's position (size times the world scale); Raycast
// tests those boxes, and two active colliders that start to overlap both get OnTriggerEnter(other).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public Bounds bounds {
			get {
				var s = Vector3.Scale(BoxSize, transform.LossyScale);
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
		internal virtual Vector3 BoxSize { get { return Vector3.one; } }
	}

	public class BoxCollider : Collider {
		public Vector3 size { get; set; } = Vector3.one;
		internal override Vector3 BoxSize { get { return size; } }
	}

	public struct Ray {
		internal Vector3 direction;

		internal Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }

		public Vector3 origin { get; private set; }
	}

	public struct RaycastHit {
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public sealed class Physics {
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		// Nearest box the ray enters within distance; boxes the ray starts inside are not hit (as Unity).
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			var d = direction.normalized;
			float best = distance;
			foreach (var c in Engine.ActiveColliders()) {
				var b = c.bounds;
				Vector3 lo = b.min, hi = b.max;
				float near = 0, far = float.PositiveInfinity;
				if (!Slab(origin.x, d.x, lo.x, hi.x, ref near, ref far) || !Slab(origin.y, d.y, lo.y, hi.y, ref near, ref far) ||
					!Slab(origin.z, d.z, lo.z, hi.z, ref near, ref far)) continue;
				if (near <= 0 || near > best) continue;
				best = near;
				hitInfo.collider = c;
				hitInfo.point = origin + d * near;
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float o, float d, float min, float max, ref float near, ref float far) {
			if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}

		static bool Overlap(Bounds a, Bounds b) {
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y
				&& a.min.z < b.max.z && b.min.z < a.max.z;
		}

		// Run once a frame: pairs that overlap now and did not last frame get OnTriggerEnter both ways.
		internal static void Triggers() {
			// Sorted by the boxes' left edges, each box is only compared with those starting before its right edge.
			var cs = Engine.ActiveColliders().OrderBy(c => c.bounds.min.x).ToList();
			var bs = cs.Select(c => c.bounds).ToList();
			var now = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count && bs[j].min.x < bs[i].max.x; j++) {
					if (cs[i].go == cs[j].go || !Overlap(bs[i], bs[j])) continue;
					now.Add((cs[i], cs[j]));
					now.Add((cs[j], cs[i]));
					if (!touching.Contains((cs[i], cs[j]))) entered.Add((cs[i], cs[j]));
				}
			touching = now;
			foreach (var (a, b) in entered) {
				if (a && b) Engine.Send(a.go, "OnTriggerEnter", b, true, false);
				if (a && b) Engine.Send(b.go, "OnTriggerEnter", a, true, false);
			}
		}

		internal static void Reset() { touching.Clear(); }
	}
}
