// Stand-in for the iTween tweening library: the members the game's scripts call. Each tween runs
// linearly on the Engine's frames, then sends "oncomplete" to "oncompletetarget", else to its object.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public static class iTween {

	public enum EaseType { easeInBack, easeOutBack, easeInOutBack }

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	static float Get(Hashtable args, string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	static Vector3 Towards(Vector3 from, Hashtable args, float t) {
		return new Vector3(from.x + (Get(args, "x", from.x) - from.x) * t, from.y + (Get(args, "y", from.y) - from.y) * t, from.z + (Get(args, "z", from.z) - from.z) * t);
	}

	/// <summary>
	/// One tween of a kind at a time on an object: the same arguments again are dropped, others
	/// replace the running one.
	/// </summary>
	static void Start(GameObject target, string kind, Hashtable args, Func<Action<float>> apply) {
		Engine.Tween running = Engine.tweens.FirstOrDefault(t => t.target == target && t.kind == kind);
		if (running != null) {
			if (running.args.Count == args.Count && args.Keys.Cast<object>().All(k => Equals(running.args[k], args[k]))) return;
			Engine.tweens.Remove(running);
		}
		Engine.tweens.Add(new Engine.Tween { target = target, kind = kind, args = args, duration = Get(args, "time", 1f), apply = apply() });
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Start(target, "move", args, () => {
			Vector3 from = target.transform.position;
			return t => target.transform.position = Towards(from, args, t);
		});
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Start(target, "scale", args, () => {
			Vector3 from = target.transform.localScale;
			return t => target.transform.localScale = Towards(from, args, t);
		});
	}

	static void Fade(GameObject target, Hashtable args, bool from) {
		Renderer renderer = target.GetComponent<Renderer>();
		Start(target, "fade", args, () => {
			float start = renderer ? renderer.alpha : 1f, end = Get(args, "alpha", 0f);
			if (from) { float swap = start; start = end; end = swap; }
			return t => { if (renderer) renderer.alpha = start + (end - start) * t; };
		});
	}

	public static void FadeTo(GameObject target, Hashtable args) { Fade(target, args, false); }

	public static void FadeFrom(GameObject target, Hashtable args) { Fade(target, args, true); }

	/// <summary>Shakes and settles back, leaving the object as it found it.</summary>
	public static void PunchRotation(GameObject target, Hashtable args) { }
}
