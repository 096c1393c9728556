// Stand-in for the iTween tween plug-in: a small replacement that animates MoveTo, FadeTo and
// RotateAdd frame by frame, after "delay", over "time", along the ease curve, then sends "oncomplete".
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInSine, easeInOutSine, easeInOutQuint, easeInOutElastic }

	string method;
	Hashtable args;
	float elapsed, fromAlpha;
	bool begun;
	Vector3 from;
	Quaternion fromRotation;

	/// <summary>
	/// Pairs are read without checking the count, so an odd number of arguments throws here, while
	/// iTween logs an error and returns null.
	/// </summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch(target, "MoveTo", args); }
	public static void FadeTo (GameObject target, Hashtable args) { Launch(target, "FadeTo", args); }
	public static void RotateAdd (GameObject target, Hashtable args) { Launch(target, "RotateAdd", args); }

	// A new tween of the same kind replaces the running one, unless it asks for the very same thing
	static void Launch (GameObject target, string method, Hashtable args)
	{
		iTween running = target.components.OfType<iTween>().FirstOrDefault(t => t.method == method);
		if (running != null && running.args.Count == args.Count && args.Keys.Cast<object>().All(k => Equals(args[k], running.args[k])))
			return;
		if (running != null) Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.method = method;
		tween.args = args;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float delay = Get("delay", 0), time = Get("time", 1);
		bool local = args.Contains("local") && (bool)args["local"];
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = local ? transform.localPosition : transform.position;
			fromRotation = transform.localRotation;
			// Only a GUITexture's alpha is faded in this stub, while iTween's FadeTo also fades
			// GUIText, lights and renderer materials.
			fromAlpha = guiTexture == null ? 1 : guiTexture.color.a;
		}
		float t = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1, e = Ease(t);
		if (method == "MoveTo")
		{
			Vector3 p = new Vector3(Get("x", from.x), Get("y", from.y), Get("z", from.z));
			p = from + (p - from) * e;
			if (local) transform.localPosition = p;
			else transform.position = p;
		}
		else if (method == "FadeTo" && guiTexture != null)
			guiTexture.color.a = fromAlpha + (Get("alpha", 0) - fromAlpha) * e;
		else if (method == "RotateAdd")
			transform.localRotation = fromRotation * Quaternion.Euler(Get("x", 0) * e, Get("y", 0) * e, Get("z", 0) * e);
		if (t < 1) return;
		Destroy(this);
		if (args.Contains("oncomplete"))
			((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
	}

	float Get (string key, float fallback)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	float Ease (float t)
	{
		switch (args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.linear)
		{
		case EaseType.easeInSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
		case EaseType.easeInOutSine: return (1 - (float)Math.Cos(t * Math.PI)) / 2;
		case EaseType.easeInOutQuint: return t < 0.5f ? 16 * t * t * t * t * t : 1 - (float)Math.Pow(2 - 2 * t, 5) / 2;
		case EaseType.easeInOutElastic:
			if (t <= 0 || t >= 1) return t;
			double s = Math.Sin((20 * t - 11.125) * 2 * Math.PI / 4.5);
			return t < 0.5f ? (float)(-Math.Pow(2, 20 * t - 10) * s / 2) : (float)(Math.Pow(2, 10 - 20 * t) * s / 2 + 1);
		default: return t;
		}
	}
}
