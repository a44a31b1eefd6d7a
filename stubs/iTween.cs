// Stand-in for iTween (the tweening plug-in): a small working replacement written from this game's calls.
// A tween is a component on the object that moves or scales it a little each frame; a new one of the same
// kind replaces the old, and a finished one removes itself before it calls oncomplete.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBounce }
	public enum LoopType { none, pingPong }

	public string kind;
	public Vector3 from, to;
	public float duration, elapsed;
	bool local;
	EaseType ease;
	LoopType loop;
	string oncomplete;
	GameObject oncompletetarget;

	// Keys are read without regard to case.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }

	static void Launch(GameObject target, Hashtable args, string kind)
	{
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.kind == kind)
				Destroy(old);
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.local = args["islocal"] is bool && (bool)args["islocal"];
		t.from = t.Current();
		Vector3 to = args["position"] is Vector3 ? (Vector3)args["position"] : t.from;
		to = new Vector3(Number(args["x"], to.x), Number(args["y"], to.y), Number(args["z"], to.z));
		t.to = to;
		t.duration = args["time"] != null ? Number(args["time"], 0) : (to - t.from).magnitude / Number(args["speed"], 1);
		t.ease = args["easetype"] is EaseType ? (EaseType)args["easetype"] : EaseType.linear;
		t.loop = args["looptype"] is LoopType ? (LoopType)args["looptype"] : LoopType.none;
		t.oncomplete = args["oncomplete"] as string;
		t.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	static float Number(object value, float missing) { return value == null ? missing : Convert.ToSingle(value); }

	Vector3 Current() { return kind == "scale" ? transform.localScale : local ? transform.localPosition : transform.position; }

	void Update()
	{
		elapsed += Time.deltaTime;
		float p = duration > 0 ? Math.Min(elapsed / duration, 1) : 1;
		Vector3 v = from + (to - from) * (ease == EaseType.linear ? p : Bounce(p));
		if (kind == "scale")
			transform.localScale = v;
		else if (local)
			transform.localPosition = v;
		else
			transform.position = v;
		if (p < 1)
			return;
		if (loop == LoopType.pingPong)
		{
			to = from;
			from = v;
			elapsed = 0;
			return;
		}
		Destroy(this);
		if (oncomplete != null)
			oncompletetarget.SendMessage(oncomplete);
	}

	static float Bounce(float p)
	{
		if (p < 1 / 2.75f)
			return 7.5625f * p * p;
		if (p < 2 / 2.75f)
			return 7.5625f * (p -= 1.5f / 2.75f) * p + 0.75f;
		if (p < 2.5f / 2.75f)
			return 7.5625f * (p -= 2.25f / 2.75f) * p + 0.9375f;
		return 7.5625f * (p -= 2.625f / 2.75f) * p + 0.984375f;
	}
}
