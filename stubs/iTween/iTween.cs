// Stands in for iTween, the tweening plug-in. There are no in-between frames: after `time`
// (+ `delay`) seconds the target stands in its end state and `oncomplete` is sent to
// `oncompletetarget` (default the target). Other keys (easetype, looptype, ...) are ignored.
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

	// Keys x, y, z or position; localPosition with islocal.
	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Move);
	}

	// Euler angles from keys x, y, z or rotation; local ones with islocal.
	public static void RotateTo(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Rotate);
	}

	// Starts at the scale from keys x, y, z or scale and ends back at the object's own scale.
	public static void ScaleFrom(GameObject target, Hashtable args) {
		Launch(target, args, Kind.Scale);
	}

	// Key alpha: of the object's Image, Text, SpriteRenderer or Renderer material colour.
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
			target.transform.localScale = tween.Axes(tween.ownScale, "scale");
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
		bool local = args["islocal"] is bool && (bool)args["islocal"];
		switch (kind) {
		case Kind.Move:
			if (local) {
				transform.localPosition = Axes(transform.localPosition, "position");
			} else {
				transform.position = Axes(transform.position, "position");
			}
			break;
		case Kind.Rotate:
			if (local) {
				transform.localEulerAngles = Axes(transform.localEulerAngles, "rotation");
			} else {
				transform.eulerAngles = Axes(transform.eulerAngles, "rotation");
			}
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
			GameObject receiver = args["oncompletetarget"] as GameObject;
			if (receiver == null) {
				receiver = gameObject;
			}
			receiver.SendMessage((string)args["oncomplete"]);
		}
	}

	float Number(string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	// The whole vector of key `whole` if given, then each of the given axes x, y, z.
	Vector3 Axes(Vector3 v, string whole) {
		if (args[whole] is Vector3) {
			v = (Vector3)args[whole];
		}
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
		Text text = GetComponent<Text>();
		if (text != null) {
			text.color = WithAlpha(text.color, alpha);
		}
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		if (sprite != null) {
			sprite.color = WithAlpha(sprite.color, alpha);
		} else {
			Renderer renderer = GetComponent<Renderer>();
			if (renderer != null) {
				renderer.material.color = WithAlpha(renderer.material.color, alpha);
			}
		}
	}

	static Color WithAlpha(Color color, float alpha) {
		color.a = alpha;
		return color;
	}
}
