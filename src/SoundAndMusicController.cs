using UnityEngine;

/// <summary>
/// Plays sound effects and music through two sources, with one clip per SFX and BGM value, in the
/// enums' order.
/// </summary>
public class SoundAndMusicController : MonoBehaviour
{
	public AudioSource					sfxSource;
	public AudioSource					bgmSource;
	public AudioClip[]					sfxClips;
	public AudioClip[]					bgmClips;

	static SoundAndMusicController		instance;

	void Awake()
	{
		instance						= this;
	}

	public static void PlaySFX(SFX sfx)
	{
		instance.sfxSource.PlayOneShot(instance.sfxClips[(int)sfx]);
	}

	public static void PlayBGM(BGM bgm, bool loop)
	{
		instance.bgmSource.clip			= instance.bgmClips[(int)bgm];
		instance.bgmSource.loop			= loop;
		instance.bgmSource.Play();
	}
}
