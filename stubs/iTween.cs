// Stand-in for iTween: Hash, MoveBy and RotateBy with the keys the samples pass ("x", "y", "z",
// "easeType", "loopType", "delay"). A tween is a component on its object, moved by the frame loop.
// A pass lasts 1 s after "delay"; RotateBy amounts are fractions of a full turn; "pingPong" goes
// there and back for ever, waiting "delay" before each pass.
using UnityEngine;
using System.Collections;

public class iTween : MonoBehaviour {

	Vector3 amount, startPosition;
	Quaternion startRotation;
	bool rotate;
	float begin, delay;
	string easeType, loopType;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveBy(GameObject target, Hashtable args) {
		Add(target, args, false);
	}

	public static void RotateBy(GameObject target, Hashtable args) {
		Add(target, args, true);
	}

	static void Add(GameObject target, Hashtable args, bool rotate) {
		iTween tween = target.AddComponent<iTween>();
		tween.rotate = rotate;
		tween.amount = new Vector3(Get(args, "x"), Get(args, "y"), Get(args, "z")) * (rotate ? 360 : 1);
		tween.delay = Get(args, "delay");
		tween.easeType = (string)args["easeType"];
		tween.loopType = (string)args["loopType"];
		tween.begin = Time.time;
		tween.startPosition = target.transform.position;
		tween.startRotation = target.transform.rotation;
	}

	static float Get(Hashtable args, string key) {
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : 0;
	}

	void Update() {
		float elapsed = Time.time - begin;
		int pass = (int)(elapsed / (delay + 1));
		if (loopType != "pingPong" && pass > 0) {
			pass = 0;
			elapsed = delay + 1;
		}
		float done = Ease(System.Math.Clamp(elapsed - pass * (delay + 1) - delay, 0, 1));
		float f = pass % 2 == 0 ? done : 1 - done;
		if (rotate) {
			transform.rotation = startRotation * Quaternion.Euler(amount * f);
		} else {
			transform.position = startPosition + amount * f;
		}
	}

	float Ease(float t) {
		const float s = 1.70158f * 1.525f;
		switch (easeType) {
		case "easeInOutExpo":
			return t <= 0 || t >= 1 ? t : t < 0.5f ? System.MathF.Pow(2, 20 * t - 10) / 2 : 1 - System.MathF.Pow(2, 10 - 20 * t) / 2;
		case "easeInOutBack":
			return t < 0.5f ? 2 * t * t * ((s + 1) * 2 * t - s) : 1 + 2 * (t - 1) * (t - 1) * ((s + 1) * (2 * t - 2) + s);
		default:
			return t;
		}
	}
}
