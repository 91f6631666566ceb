// Stands in for iTween: MoveTo / ScaleTo / RotateTo / RotateBy tween a transform over "time" seconds of
// game time with the ease types the game uses, then send "oncomplete" (key in any letter case) to the
// tweened object. Each tween is an iTween component on the tweened object; a new tween of the same
// kind replaces the running one, unless it asks for the same as the running one, which then goes on
// undisturbed.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInBack, easeOutBounce }

	enum Kind { Move, Scale, Rotate }

	Kind kind;
	Vector3 from, to;
	float duration, elapsed;
	EaseType ease;
	Hashtable args;
	bool finished;

	public static Hashtable Hash(params object[] args) {
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Start(target, args, Kind.Move, target.transform.position, Vec(Get(args, "position"), target.transform.position));
	}
	public static void ScaleTo(GameObject target, Hashtable args) {
		Start(target, args, Kind.Scale, target.transform.localScale, Vec(Get(args, "scale"), target.transform.localScale));
	}
	public static void RotateTo(GameObject target, Hashtable args) {
		var from = target.transform.rotation.eulerAngles;
		var to = Vec(Get(args, "rotation"), from);
		// Each angle turns the short way round.
		Start(target, args, Kind.Rotate, from, new Vector3(Near(from.x, to.x), Near(from.y, to.y), Near(from.z, to.z)));
	}
	// "x", "y", "z" are amounts of whole turns.
	public static void RotateBy(GameObject target, Hashtable args) {
		var from = target.transform.rotation.eulerAngles;
		var by = new Vector3(Num(Get(args, "x"), 0), Num(Get(args, "y"), 0), Num(Get(args, "z"), 0)) * 360;
		Start(target, args, Kind.Rotate, from, from + by);
	}

	static void Start(GameObject target, Hashtable args, Kind kind, Vector3 from, Vector3 to) {
		foreach (var running in target.comps.OfType<iTween>().ToList()) {
			if (running.kind != kind || running.finished) continue;
			if (Same(running.args, args)) return;
			running.finished = true;
			Destroy(running);
		}
		var t = target.AddComponent<iTween>();
		t.kind = kind;
		t.from = from;
		t.to = to;
		t.args = args;
		t.duration = Num(Get(args, "time"), 1);
		t.ease = Get(args, "easetype") is EaseType e ? e : EaseType.linear;
	}

	void Update() {
		if (finished) return;
		elapsed += Time.deltaTime;
		float p = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
		Apply(from + (to - from) * Ease(ease, p));
		if (p < 1) return;
		finished = true;
		Destroy(this);
		var method = Get(args, "oncomplete") as string;
		if (method != null) gameObject.SendMessage(method);
	}

	void Apply(Vector3 v) {
		if (kind == Kind.Move) transform.position = v;
		else if (kind == Kind.Scale) transform.localScale = v;
		else transform.rotation = Quaternion.Euler(v);
	}

	static float Ease(EaseType ease, float t) {
		switch (ease) {
		case EaseType.easeInBack:
			return t * t * (2.70158f * t - 1.70158f);
		case EaseType.easeOutBounce:
			const float k = 7.5625f, d = 2.75f;
			if (t < 1 / d) return k * t * t;
			if (t < 2 / d) { t -= 1.5f / d; return k * t * t + 0.75f; }
			if (t < 2.5f / d) { t -= 2.25f / d; return k * t * t + 0.9375f; }
			t -= 2.625f / d;
			return k * t * t + 0.984375f;
		default:
			return t;
		}
	}

	static object Get(Hashtable args, string key) {
		if (args != null) foreach (DictionaryEntry e in args)
			if (string.Equals(e.Key as string, key, StringComparison.OrdinalIgnoreCase)) return e.Value;
		return null;
	}
	static bool Same(Hashtable a, Hashtable b) {
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a)
			if (!b.ContainsKey(e.Key) || !Equals(b[e.Key], e.Value)) return false;
		return true;
	}
	static float Num(object v, float fallback) { return v == null ? fallback : Convert.ToSingle(v); }
	static Vector3 Vec(object v, Vector3 fallback) {
		return v is Vector3 p ? p : fallback;
	}
	static float Near(float from, float to) {
		float d = ((to - from) % 360 + 540) % 360 - 180;
		return from + d;
	}
}
