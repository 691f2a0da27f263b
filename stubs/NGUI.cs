// Stand-in for NGUI: labels and sprites hold their values (nothing is drawn), and the tweens move
// their value from `from` to `to` over `duration` on the frame loop, calling onFinished at the end.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
}

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	EventDelegate(Callback callback)
	{
		this.callback = callback;
	}

	/// <summary>Adds the callback unless the list holds it already.</summary>
	public static void Add(List<EventDelegate> list, Callback callback)
	{
		foreach (EventDelegate existing in list)
		{
			if (existing.callback == callback)
			{
				return;
			}
		}
		list.Add(new EventDelegate(callback));
	}

	internal static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate eventDelegate in list.ToArray())
		{
			eventDelegate.callback();
		}
	}
}

/// <summary>Runs while enabled, on unscaled time; a tween that should not play at load is disabled.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float factor;
	int direction = 1;

	/// <summary>Goes back to the start of the way it last played: from for forward, to for reverse.</summary>
	public void ResetToBeginning()
	{
		factor = direction > 0 ? 0 : 1;
		Sample(factor);
	}

	public void Play()
	{
		direction = 1;
		enabled = true;
	}

	public void PlayReverse()
	{
		direction = -1;
		enabled = true;
	}

	void Update()
	{
		factor = System.Math.Clamp(factor + direction * Time.unscaledDeltaTime / duration, 0f, 1f);
		Sample(factor);
		if ((direction > 0 && factor >= 1) || (direction < 0 && factor <= 0))
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1;
	public float to = 1;
	public float value;

	protected override void Sample(float factor)
	{
		value = from + (to - from) * factor;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}
