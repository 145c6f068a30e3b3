// Stand-in for HOTween: tweens of named fields and properties (int, float, Vector3), advanced a
// frame at a time by a kept runner object, and sequences that play tweens one after another.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}

namespace Holoville.HOTween
{
	using Holoville.HOTween.Core;

	/// <summary>
	/// Only three ease types exist in this stub, while HOTween itself offers many more.
	/// </summary>
	public enum EaseType { Linear, EaseOutQuad, EaseOutBack }

	public class TweenParms
	{
		internal readonly List<(string name, object value)> props = new List<(string, object)>();
		internal EaseType ease = EaseType.EaseOutQuad;
		internal float delay;
		internal TweenDelegate.TweenCallback onPlay, onComplete;

		public TweenParms Prop(string name, object value) { props.Add((name, value)); return this; }
		public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }
		public TweenParms Delay(float seconds) { delay = seconds; return this; }
		public TweenParms OnPlay(TweenDelegate.TweenCallback callback) { onPlay = callback; return this; }
		public TweenParms OnComplete(TweenDelegate.TweenCallback callback) { onComplete = callback; return this; }
	}

	public abstract class Tween
	{
		// Advances by dt; true once done.
		internal abstract bool Step(float dt);
	}

	public class Tweener : Tween
	{
		internal object target;
		float duration, elapsed, delay;
		TweenParms parms;
		object[] from;
		bool started;

		internal Tweener(object target, float duration, TweenParms parms)
		{
			this.target = target;
			this.duration = duration;
			this.parms = parms;
			delay = parms.delay;
		}

		internal override bool Step(float dt)
		{
			if (target is UnityEngine.Object o && o == null) return true;
			if (delay > 0) { delay -= dt; return false; }
			if (!started)
			{
				started = true;
				from = parms.props.ConvertAll(p => Get(p.name)).ToArray();
				if (parms.onPlay != null) parms.onPlay();
			}
			elapsed += dt;
			float t = duration <= 0 ? 1 : Math.Min(elapsed / duration, 1);
			float e = Ease(parms.ease, t);
			for (int i = 0; i < from.Length; i++) Set(parms.props[i].name, Lerp(from[i], parms.props[i].value, e));
			if (t < 1) return false;
			if (parms.onComplete != null) parms.onComplete();
			return true;
		}

		static float Ease(EaseType ease, float t)
		{
			const float s = 1.70158f;
			switch (ease)
			{
				case EaseType.Linear: return t;
				case EaseType.EaseOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
				default: return 1 - (1 - t) * (1 - t);
			}
		}

		/// <summary>
		/// Only Vector3, int and float are interpolated here; any other value type fails the float
		/// cast, whereas HOTween itself also tweens types such as Color and Quaternion.
		/// </summary>
		static object Lerp(object a, object b, float e)
		{
			if (a is Vector3 va) { var vb = (Vector3)b; return va + (vb - va) * e; }
			if (a is int ia) return (int)Math.Round(ia + (Convert.ToSingle(b) - ia) * e);
			float fa = (float)a;
			return fa + (Convert.ToSingle(b) - fa) * e;
		}

		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public;
		object Get(string name)
		{
			var f = target.GetType().GetField(name, Members);
			return f != null ? f.GetValue(target) : target.GetType().GetProperty(name, Members).GetValue(target);
		}
		void Set(string name, object value)
		{
			var f = target.GetType().GetField(name, Members);
			if (f != null) f.SetValue(target, value);
			else target.GetType().GetProperty(name, Members).SetValue(target, value);
		}
	}

	public class Sequence : Tween
	{
		readonly List<Tweener> items = new List<Tweener>();

		public void Append(Tweener tweener) { HOTween.active.Remove(tweener); items.Add(tweener); }
		public void Play() { HOTween.Add(this); }

		internal override bool Step(float dt)
		{
			if (items.Count > 0 && items[0].Step(dt)) items.RemoveAt(0);
			return items.Count == 0;
		}
	}

	public static class HOTween
	{
		internal static readonly List<Tween> active = new List<Tween>();
		static GameObject runner;

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			var t = new Tweener(target, duration, parms);
			Add(t);
			return t;
		}

		/// <summary>Stops the target's tweens without completing them.</summary>
		public static int Kill(object target)
		{
			return active.RemoveAll(t => t is Tweener tw && ReferenceEquals(tw.target, target));
		}

		internal static void Add(Tween tween)
		{
			if (runner == null)
			{
				active.Clear();
				runner = new GameObject("HOTween");
				runner.AddComponent<Runner>();
				UnityEngine.Object.DontDestroyOnLoad(runner);
			}
			active.Add(tween);
		}

		class Runner : MonoBehaviour
		{
			void Update()
			{
				foreach (var t in active.ToArray())
					if (active.Contains(t) && t.Step(Time.deltaTime)) active.Remove(t);
			}
		}
	}
}
