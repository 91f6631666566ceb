// Stands in for UnityEngine.Transform and Space. Plain model: world position = parent position + local
// position scaled and turned by the parent, rotation = parent Euler angles + local Euler angles, scale
// multiplies down the hierarchy.
using System.Collections.Generic;

namespace UnityEngine {
	public enum Space { World, Self }

	public class Transform : Component {
		internal Transform up;
		internal readonly List<Transform> kids = new List<Transform>();
		internal Vector3 localPos, localEuler, scale = Vector3.one;

		public Transform parent {
			get { return up; }
			set {
				for (var t = value; t != null; t = t.up) if (t == this) return;
				Vector3 pos = position, euler = WorldEuler, lossy = LossyScale;
				if (up != null) up.kids.Remove(this);
				up = value;
				if (up != null) up.kids.Add(this);
				position = pos;
				localEuler = up == null ? euler : euler - up.WorldEuler;
				scale = up == null ? lossy : Div(lossy, up.LossyScale);
				Engine.Refresh(go);
			}
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 position {
			get { return up == null ? localPos : up.position + Quaternion.Turn(up.WorldEuler, Vector3.Scale(up.LossyScale, localPos)); }
			set { localPos = up == null ? value : Div(Quaternion.Unturn(up.WorldEuler, value - up.position), up.LossyScale); }
		}
		public Quaternion rotation {
			get { return new Quaternion(WorldEuler); }
			set { localEuler = up == null ? value.euler : value.euler - up.WorldEuler; }
		}
		public Vector3 forward { get { return Quaternion.Turn(WorldEuler, Vector3.forward); } }

		/// <summary>
		/// Summing Euler angles down the chain matches Unity's quaternion product when every parent
		/// turns only about y; other mixes of parent turns give other results here.
		/// </summary>
		internal Vector3 WorldEuler { get { return up == null ? localEuler : up.WorldEuler + localEuler; } }
		internal Vector3 LossyScale {
			get { return up == null ? scale : Vector3.Scale(up.LossyScale, scale); }
		}

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo) {
			position = position + (relativeTo == Space.World ? translation : Quaternion.Turn(WorldEuler, translation));
		}
		/// <summary>
		/// This adds to the local angles rather than turning about the object's own axes as Unity
		/// does. The two agree when, for example, x and z are zero and only y is turned.
		/// </summary>
		public void Rotate(Vector3 eulerAngles) { localEuler = localEuler + eulerAngles; }

		// Turns the forward axis towards the point: yaw about y, pitch about x, no roll.
		public void LookAt(Vector3 worldPosition) {
			var d = worldPosition - position;
			float flat = (float)System.Math.Sqrt(d.x * d.x + d.z * d.z);
			if (flat == 0 && d.y == 0) return;
			rotation = Quaternion.Euler(new Vector3(-Deg(d.y, flat), Deg(d.x, d.z), 0));
		}

		public Transform FindChild(string name) { return Find(name.Split('/'), 0, false); }

		internal Transform Find(string[] path, int i, bool activeOnly) {
			if (i == path.Length) return this;
			foreach (var k in kids) {
				if (k.go.name != path[i] || (activeOnly && !k.go.self)) continue;
				var found = k.Find(path, i + 1, activeOnly);
				if (found != null) return found;
			}
			return null;
		}

		static float Deg(double y, double x) { return (float)(System.Math.Atan2(y, x) * 180 / System.Math.PI); }
		static Vector3 Div(Vector3 a, Vector3 b) {
			return new Vector3(b.x == 0 ? a.x : a.x / b.x, b.y == 0 ? a.y : a.y / b.y, b.z == 0 ? a.z : a.z / b.z);
		}
	}
}
