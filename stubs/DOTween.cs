// Stand-in for DOTween (asset-store plug-in): each tween is a component that the frame loop advances.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		/// <summary>
		/// Empty here; the real DOTween.Init sets up DOTween's global settings.
		/// </summary>
		public static void Init() { }
	}

	/// <summary>After its delay, goes from the value then to the end value, hopping numJumps times in y.</summary>
	public class Tween : MonoBehaviour
	{
		internal Func<Vector3> read;
		internal Action<Vector3> apply;
		internal Vector3 from, to;
		internal float duration, delay, elapsed, jumpPower;
		internal int numJumps;
		bool begun;

		void Update()
		{
			elapsed += Time.deltaTime;
			if (elapsed < delay)
				return;
			if (!begun)
				from = read();
			begun = true;
			// Progress is linear here, while DOTween applies its default ease, OutQuad, when none
			// is set.
			float t = Math.Min((elapsed - delay) / duration, 1), hop = t * numJumps % 1;
			apply(from + (to - from) * t + new Vector3(0, 4 * jumpPower * hop * (1 - hop), 0));
			if (t >= 1)
				Destroy(this);
		}
	}

	public static class TweenExtensions
	{
		static Tween Add(Transform target, Func<Vector3> read, Action<Vector3> apply, Vector3 endValue, float duration, float jumpPower = 0, int numJumps = 0)
		{
			Tween tween = target.gameObject.AddComponent<Tween>();
			tween.read = read;
			tween.apply = apply;
			tween.to = endValue;
			tween.duration = duration;
			tween.jumpPower = jumpPower;
			tween.numJumps = numJumps;
			return tween;
		}

		public static Tween DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
			=> Add(target, () => target.position, v => target.position = v, endValue, duration, jumpPower, numJumps);

		public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
			=> Add(target, () => target.localScale, v => target.localScale = v, endValue, duration);

		public static Tween SetDelay(this Tween tween, float delay)
		{
			tween.delay = delay;
			return tween;
		}
	}
}
