// Stand-in for iTween (asset-store plug-in): each call adds a tween component that the frame loop advances.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBounce }
	public enum LoopType { none, pingPong }

	Vector3 from, to;
	Action<Vector3> apply;
	float time, delay, elapsed;
	bool bounce, pingpong;
	string oncomplete;
	GameObject oncompletetarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Vector3 placed = t.position;
		t.position = (Vector3)args["position"];
		Add(target, args, t.position, placed, v => t.position = v);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Add(target, args, t.eulerAngles, new Vector3(t.eulerAngles.x, t.eulerAngles.y, Convert.ToSingle(args["z"])), v => t.eulerAngles = v);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Add(target, args, t.localScale, (Vector3)args["scale"], v => t.localScale = v);
	}

	static void Add(GameObject target, Hashtable args, Vector3 from, Vector3 to, Action<Vector3> apply)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = from;
		tween.to = to;
		tween.apply = apply;
		tween.time = Convert.ToSingle(args["time"] ?? 1);
		tween.delay = Convert.ToSingle(args["delay"]);
		// Any ease other than easeOutBounce, or none, runs linearly here, unlike iTween, whose
		// default ease is easeOutExpo.
		tween.bounce = Equals(args["easetype"], EaseType.easeOutBounce);
		tween.pingpong = "pingpong".Equals(Convert.ToString(args["looptype"]), StringComparison.OrdinalIgnoreCase);
		tween.oncomplete = (string)args["oncomplete"];
		tween.oncompletetarget = (GameObject)args["oncompletetarget"] ?? target;
	}

	/// <summary>Robert Penner's bounce-out curve.</summary>
	static float Bounce(float t)
	{
		if (t < 1 / 2.75f)
			return 7.5625f * t * t;
		if (t < 2 / 2.75f)
			return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
		if (t < 2.5f / 2.75f)
			return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
		return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		float t = pingpong ? 1 - Math.Abs((elapsed - delay) / time % 2 - 1) : Math.Min((elapsed - delay) / time, 1);
		apply(from + (to - from) * (bounce ? Bounce(t) : t));
		if (!pingpong && t >= 1) {
			Destroy(this);
			// Broadcast here to the target and its children; iTween itself sends oncomplete to the
			// target alone with SendMessage.
			if (oncomplete != null)
				oncompletetarget.BroadcastMessage(oncomplete);
		}
	}
}
