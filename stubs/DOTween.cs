// Stand-in for DOTween: the Transform shortcuts the scripts call, run on the frame loop in scaled
// time, easing their value and calling OnComplete when done.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease
	{
		Linear,
		InBack,
		OutQuad
	}

	public class Tween
	{
		readonly Transform target;
		readonly float duration;
		readonly System.Action<float> apply;
		float elapsed;
		bool playing = true;
		Ease ease = Ease.OutQuad;
		TweenCallback onComplete;

		internal Tween(Transform target, float duration, System.Action<float> apply)
		{
			this.target = target;
			this.duration = duration;
			this.apply = apply;
			DOTween.tweens.Add(this);
		}

		public Tween OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		public Tween SetEase(Ease ease)
		{
			this.ease = ease;
			return this;
		}

		public bool IsPlaying()
		{
			return playing;
		}

		public void Kill()
		{
			playing = false;
			DOTween.tweens.Remove(this);
		}

		internal void Step(float deltaTime)
		{
			if (target.gameObject.destroyed)
			{
				Kill();
				return;
			}
			elapsed += deltaTime;
			float t = duration <= 0 ? 1 : System.Math.Min(1, elapsed / duration);
			apply(Eased(t));
			if (t >= 1)
			{
				Kill();
				if (onComplete != null)
				{
					onComplete();
				}
			}
		}

		float Eased(float t)
		{
			switch (ease)
			{
				case Ease.InBack:
					return t * t * (2.70158f * t - 1.70158f);
				case Ease.OutQuad:
					return -t * (t - 2);
				default:
					return t;
			}
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		internal static void Step(float deltaTime)
		{
			foreach (Tween tween in tweens.ToArray())
			{
				if (tweens.Contains(tween))
				{
					tween.Step(deltaTime);
				}
			}
		}

		internal static void KillAll()
		{
			tweens.Clear();
		}
	}

	public static class ShortcutExtensions
	{
		/// <summary>A punch swings out by the punch amount and settles back, vibrato times.</summary>
		static float Punch(float t, int vibrato)
		{
			return (float)System.Math.Sin(t * System.Math.PI * vibrato) * (1 - t);
		}

		/// <summary>
		/// Both punch shortcuts ignore elasticity in this stub, unlike DOTween, which uses it to
		/// set how far the punch swings back past the start.
		/// </summary>
		public static Tween DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
		{
			Vector3 start = target.localScale;
			return new Tween(target, duration, t => target.localScale = start + punch * Punch(t, vibrato)).SetEase(Ease.Linear);
		}

		public static Tween DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
		{
			Vector3 start = target.localPosition;
			return new Tween(target, duration, t => target.localPosition = start + punch * Punch(t, vibrato)).SetEase(Ease.Linear);
		}

		public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 start = target.localScale;
			return new Tween(target, duration, t => target.localScale = start + (endValue - start) * t);
		}

		/// <summary>
		/// In this stub snapping is ignored, unlike DOTween, which rounds the position to whole
		/// numbers when it is true.
		/// </summary>
		public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			Vector3 start = target.localPosition;
			return new Tween(target, duration, t => target.localPosition = start + (endValue - start) * t);
		}

		/// <summary>Turns about z from the current angle to endValue.z.</summary>
		public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration)
		{
			// In this stub the x and y of endValue are ignored and the start angle reads only a
			// turn about z, unlike DOTween, which rotates on all three axes.
			Quaternion start = target.localRotation;
			float startAngle = 2 * (float)System.Math.Atan2(start.z, start.w) * Mathf.Rad2Deg;
			return new Tween(target, duration, t => target.localRotation = Quaternion.Euler(0, 0, startAngle + (endValue.z - startAngle) * t));
		}
	}
}
