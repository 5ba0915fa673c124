// Stand-in for the iTween tweening library: MoveTo/ScaleTo/RotateTo/ValueTo/ShakeRotation add an iTween component that tweens in Update and calls onupdate/oncomplete by SendMessage.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only three ease types exist in this stub, whereas iTween defines many more.
	/// </summary>
	public enum EaseType { linear, easeInOutSine, easeOutElastic }
	public enum LoopType { none, pingPong }

	string kind;
	Hashtable args;
	float time, elapsed;
	object from, to;
	EaseType ease;
	LoopType loop;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }
	public static void ShakeRotation(GameObject target, Vector3 amount, float time) { Launch(target, "shake", Hash("amount", amount, "time", time)); }

	// A new tween of a kind replaces the object's running one of that kind.
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (var old in target.GetComponents<iTween>())
			if (old.kind == kind) { old.enabled = false; Destroy(old); }
		var t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		// Keys such as delay, speed and oncompleteparams are ignored in this stub, unlike iTween,
		// which honours them.
		t.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		// A missing easetype gives linear in this stub, unlike iTween, whose default ease is
		// easeOutExpo.
		t.ease = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		t.loop = args.Contains("looptype") ? (LoopType)args["looptype"] : LoopType.none;
	}

	bool Local { get { return args.Contains("islocal") && (bool)args["islocal"]; } }

	// Start values are taken when the tween begins.
	void Start()
	{
		if (kind == "value") { from = args["from"]; to = args["to"]; return; }
		Vector3 cur = Current(), end = cur;
		string key = kind == "move" ? "position" : kind == "scale" ? "scale" : "rotation";
		if (args[key] is Vector3 v) end = v;
		if (args.Contains("y")) end.y = Convert.ToSingle(args["y"]);
		if (kind == "rotate") end = new Vector3(cur.x + Turn(end.x - cur.x), cur.y + Turn(end.y - cur.y), cur.z + Turn(end.z - cur.z));
		from = cur;
		to = kind == "shake" ? cur : end;
	}

	static float Turn(float d) { return ((d % 360f) + 540f) % 360f - 180f; }

	Vector3 Current()
	{
		if (kind == "move") return Local ? transform.localPosition : transform.position;
		if (kind == "scale") return transform.localScale;
		if (kind == "rotate") return Local ? transform.localEulerAngles : transform.eulerAngles;
		return transform.localEulerAngles;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float p = time <= 0f ? 1f : Math.Min(elapsed / time, 1f);
		object value = Lerp(from, to, Ease(p));
		Apply(value, p);
		if (args["onupdate"] is string onUpdate) Target("onupdatetarget").SendMessage(onUpdate, kind == "value" ? value : null);
		if (p < 1f) return;
		if (loop == LoopType.none) { enabled = false; Destroy(this); }
		else { elapsed = 0f; var f = from; from = to; to = f; }
		if (args["oncomplete"] is string onComplete) Target("oncompletetarget").SendMessage(onComplete);
	}

	void Apply(object value, float p)
	{
		if (kind == "value") return;
		var v = (Vector3)value;
		if (kind == "shake")
		{
			var a = (Vector3)args["amount"] * (1f - p);
			v += new Vector3(UnityEngine.Random.Range(-a.x, a.x), UnityEngine.Random.Range(-a.y, a.y), UnityEngine.Random.Range(-a.z, a.z));
			transform.localEulerAngles = v;
		}
		else if (kind == "move") { if (Local) transform.localPosition = v; else transform.position = v; }
		else if (kind == "scale") transform.localScale = v;
		else if (kind == "rotate") { if (Local) transform.localEulerAngles = v; else transform.eulerAngles = v; }
	}

	GameObject Target(string key) { return args[key] as GameObject ?? gameObject; }

	static object Lerp(object a, object b, float t)
	{
		if (a is Vector2 va) return va + ((Vector2)b - va) * t;
		var v3 = (Vector3)a;
		return v3 + ((Vector3)b - v3) * t;
	}

	float Ease(float t)
	{
		if (ease == EaseType.easeInOutSine) return -0.5f * (MathF.Cos(MathF.PI * t) - 1f);
		if (ease == EaseType.easeOutElastic) return t >= 1f ? 1f : MathF.Pow(2f, -10f * t) * MathF.Sin((t * 10f - 0.75f) * (2f * MathF.PI / 3f)) + 1f;
		return t;
	}
}
