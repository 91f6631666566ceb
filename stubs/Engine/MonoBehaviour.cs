// Stands in for UnityEngine.MonoBehaviour (Invoke, CancelInvoke, IsInvoking, StartCoroutine, print),
// Coroutine and WaitForSeconds. Timers run on scaled game time; the frame loop is in Host.cs.
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.now + time });
		}
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }
		public void CancelInvoke(string methodName) {
			Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName);
		}
		public bool IsInvoking(string methodName) {
			return Engine.invokes.Exists(i => ReferenceEquals(i.owner, this) && i.method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			var c = new Coroutine(this, routine);
			if (!gameObject.ActiveInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				c.done = true;
				return c;
			}
			Engine.routines.Add(c);
			c.Advance();
			return c;
		}
		public Coroutine StartCoroutine(string methodName) {
			var m = Engine.Method(GetType(), methodName, false);
			if (m == null) {
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name);
				return new Coroutine(this, null) { done = true };
			}
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine {
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object wait;
		double until;
		int frame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		// null: next frame; WaitForSeconds: scaled time; WWW: until done.
		internal bool Ready {
			get {
				if (wait is WaitForSeconds) return Engine.now + 1e-6 >= until;
				if (wait is WWW www) return www.isDone;
				// Any other yielded value, a Coroutine included, resumes on the next frame here;
				// Unity waits for a yielded Coroutine to finish.
				return Time.frameCount > frame;
			}
		}

		internal void Advance() {
			try {
				if (!routine.MoveNext()) { done = true; return; }
			} catch (System.Exception e) {
				Engine.Report(e, owner, "coroutine");
				done = true;
				return;
			}
			wait = routine.Current;
			frame = Time.frameCount;
			if (wait is WaitForSeconds w) until = Engine.now + w.seconds;
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
