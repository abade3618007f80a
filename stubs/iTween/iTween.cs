// Stands in for iTween, the tweening plug-in. There are no in-between frames: after `time`
// (+ `delay`) seconds the target stands in its end state and `oncomplete` is sent to
// `oncompletetarget`. Other keys (easetype, looptype, ...) are ignored.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour {
	enum Kind { Move, Rotate, Scale, Fade }

	Kind kind;
	Hashtable args;
	float remaining;
	bool unscaled;
	bool done;
	Vector3 ownScale;

	/// <summary>
	/// Pairs of key and value; keys are case-insensitive.
	/// </summary>
	public static Hashtable Hash(params object[] pairs) {
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < pairs.Length; i += 2) {
			hash[pairs[i].ToString()] = pairs[i + 1];
		}
		return hash;
	}

	// Keys x, y, z; localPosition with islocal.
	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Move);
	}

	// Euler angles from keys x, y, z.
	public static void RotateTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Rotate);
	}

	// Starts at the scale from keys x, y, z and ends back at the object's own scale.
	public static void ScaleFrom(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Scale);
	}

	// Key alpha: of the object's Image colour.
	public static void FadeTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Fade);
	}

	static void Launch(GameObject target, Hashtable args, Kind kind) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		tween.remaining = tween.Number("time", 1f) + tween.Number("delay", 0f);
		tween.unscaled = tween.args["ignoretimescale"] is bool && (bool)tween.args["ignoretimescale"];
		if (kind == Kind.Scale) {
			tween.ownScale = target.transform.localScale;
			target.transform.localScale = tween.Axes(tween.ownScale);
		}
		if (tween.remaining <= 0) {
			tween.Finish();
		}
	}

	void Update() {
		if (done) {
			return;
		}
		remaining -= unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
		if (remaining <= 0) {
			Finish();
		}
	}

	void Finish() {
		done = true;
		switch (kind) {
		case Kind.Move:
			if (args["islocal"] is bool && (bool)args["islocal"]) {
				transform.localPosition = Axes(transform.localPosition);
			} else {
				transform.position = Axes(transform.position);
			}
			break;
		case Kind.Rotate:
			transform.eulerAngles = Axes(transform.eulerAngles);
			break;
		case Kind.Scale:
			transform.localScale = ownScale;
			break;
		case Kind.Fade:
			Fade(Number("alpha", 0f));
			break;
		}
		Destroy(this);
		if (args["oncomplete"] is string) {
			((GameObject)args["oncompletetarget"]).SendMessage((string)args["oncomplete"]);
		}
	}

	float Number(string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	// Each of the given axes x, y, z.
	Vector3 Axes(Vector3 v) {
		v.x = Number("x", v.x);
		v.y = Number("y", v.y);
		v.z = Number("z", v.z);
		return v;
	}

	void Fade(float alpha) {
		Image image = GetComponent<Image>();
		if (image != null) {
			image.color = WithAlpha(image.color, alpha);
		}
	}

	static Color WithAlpha(Color color, float alpha) {
		color.a = alpha;
		return color;
	}
}
