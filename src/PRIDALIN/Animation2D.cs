using UnityEngine;
using System.Collections.Generic;

namespace PRIDALIN{
	/// <summary>
	/// Starts tweens on transforms through a pool of TweenController components, each on its own
	/// kept GameObject; a controller goes back to the pool when its tween ends or is stopped.
	/// </summary>
	public static class Animation2D
	{
		public enum AnimationMode
		{
			EulerAngles,
			LocalEulerAngles,
			Position,
			LocalPosition,
			LocalScale
		}

		// Controllers made up front are capped: a bigger cache request is met on demand, one
		// controller per tween that finds the pool empty.
		const int MaxCachedUpFront = 50;

		static List<TweenController> pool = new List<TweenController>();
		static List<TweenController> running = new List<TweenController>();

		public static void CacheAnimation2D(int count)
		{
			DropDestroyed();
			int wanted = Mathf.Min(count, MaxCachedUpFront);
			while(pool.Count + running.Count < wanted)
			{
				TweenController controller = NewController();
				controller.gameObject.SetActive(false);
				pool.Add(controller);
			}
		}

		public static void DoAnimate(Transform obj, Vector3 to, AnimationMode mode, bool repeat, float delay, PRIDALINAnimationCurve curve, float time)
		{
			DoAnimate(obj, to, mode, repeat, delay, curve, time, Vector3.one);
		}

		/// <summary>
		/// Tweens one channel of obj (chosen by mode) to 'to' over 'time' seconds after 'delay',
		/// shaped by the curve; 'deviation' scales the curve's inner keys per axis. With repeat it
		/// goes back and forth until stopped.
		/// </summary>
		public static void DoAnimate(Transform obj, Vector3 to, AnimationMode mode, bool repeat, float delay, PRIDALINAnimationCurve curve, float time, Vector3 deviation)
		{
			TweenController controller = TakeFromPool();
			controller.objTransform = obj;
			controller.To = to;
			controller.animationMode = mode;
			controller.Repeat = repeat;
			controller.Delay = delay;
			controller.pridalinAnimationCurve = curve;
			controller.timeLength = time;
			controller.DeviationOfEachCoordinate = deviation;
			controller.InitAnimation();
		}

		/// <summary>
		/// Stops every tween on this transform, including those still waiting out their delay; the
		/// transform keeps where it got to.
		/// </summary>
		public static void StopAndRemoveAllAnimations(this Transform obj)
		{
			DropDestroyed();
			for(int i = running.Count - 1; i >= 0; i--)
			{
				if(running[i].objTransform == obj)
				{
					DeactivateAndAddToPool(running[i]);
				}
			}
		}

		public static void DeactivateAndAddToPool(TweenController controller)
		{
			running.Remove(controller);
			if(controller == null)
				return;
			controller.CancelInvoke();
			controller.enabled = false;
			controller.objTransform = null;
			controller.pridalinAnimationCurve = null;
			controller.gameObject.SetActive(false);
			if(!pool.Contains(controller))
				pool.Add(controller);
		}

		static TweenController TakeFromPool()
		{
			DropDestroyed();
			TweenController controller;
			if(pool.Count > 0)
			{
				controller = pool[pool.Count - 1];
				pool.RemoveAt(pool.Count - 1);
			}
			else
			{
				controller = NewController();
			}
			controller.gameObject.SetActive(true);
			running.Add(controller);
			return controller;
		}

		static TweenController NewController()
		{
			GameObject go = new GameObject("TweenController");
			Object.DontDestroyOnLoad(go);
			TweenController controller = go.AddComponent<TweenController>();
			controller.enabled = false;
			return controller;
		}

		// Objects destroyed behind the pool's back (a scene unload, an engine reset) compare equal
		// to null and are forgotten.
		static void DropDestroyed()
		{
			pool.RemoveAll(c => c == null);
			running.RemoveAll(c => c == null);
		}
	}
}
