// Stand-in for 2D Toolkit: the sprite animator plays named clips from placeholder clip data (a name,
// a length and whether it loops; no pictures) and calls AnimationCompleted when a clip that does not
// loop ends; the sprite and camera only hold the values the scripts set.
using UnityEngine;

public class tk2dSpriteAnimationClip
{
	public string name;
	public float duration;
	public bool loop;

	public tk2dSpriteAnimationClip(string name, float duration, bool loop)
	{
		this.name = name;
		this.duration = duration;
		this.loop = loop;
	}
}

/// <summary>A library of clips, shared by the animators that play them.</summary>
public class tk2dSpriteAnimation
{
	public tk2dSpriteAnimationClip[] clips;

	public tk2dSpriteAnimationClip GetClipByName(string name)
	{
		foreach (tk2dSpriteAnimationClip clip in clips)
		{
			if (clip.name == name)
			{
				return clip;
			}
		}
		return null;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library;
	public System.Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	tk2dSpriteAnimationClip currentClip;
	float clipTime;
	bool playing;
	bool paused;

	public tk2dSpriteAnimationClip CurrentClip
	{
		get { return currentClip; }
	}

	/// <summary>Plays the named clip from its start, even if it is the one playing.</summary>
	public void Play(string name)
	{
		tk2dSpriteAnimationClip clip = Library.GetClipByName(name);
		if (clip == null)
		{
			Debug.Log("No clip '" + name + "' among this animator's clips");
			return;
		}
		currentClip = clip;
		clipTime = 0;
		playing = true;
		paused = false;
	}

	/// <summary>Resumes a paused clip, or plays the current clip again.</summary>
	public void Play()
	{
		if (paused)
		{
			paused = false;
		}
		else if (currentClip != null)
		{
			Play(currentClip.name);
		}
	}

	public void Pause()
	{
		paused = true;
	}

	void Update()
	{
		if (!playing || paused)
		{
			return;
		}
		clipTime += Time.deltaTime;
		if (!currentClip.loop && clipTime >= currentClip.duration)
		{
			playing = false;
			if (AnimationCompleted != null)
			{
				AnimationCompleted(this, currentClip);
			}
		}
	}
}

public class tk2dSprite : MonoBehaviour
{
	public Vector3 scale = Vector3.one;
	public Color color = Color.white;
}

public class tk2dCamera : MonoBehaviour
{
	public static tk2dCamera Instance { get; private set; }

	public float ZoomFactor = 1;

	void Awake()
	{
		Instance = this;
	}
}
