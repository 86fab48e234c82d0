using FennoDex.Cache;
using FennoDex.Resource;
using UnityEngine;

/// <summary>
/// Plays the game's music and sounds. Clips come from the "Sound" bundle when it is loaded; each
/// sound plays on a pooled "SoundAudioSource" object placed on the object it belongs to.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public const string SOUND_BUNDLE = "Sound";

	private static AudioManager _instance;
	private AudioSource music;

	public static AudioManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject("_AudioManager").AddComponent<AudioManager>();
			}
			return _instance;
		}
	}

	private static AudioClip loadClip(string clipName)
	{
		if (string.IsNullOrEmpty(clipName) || ResourceManager.Instance.getBundle(SOUND_BUNDLE) == null)
		{
			return null;
		}
		return ResourceManager.Instance.loadFromBundle(SOUND_BUNDLE, clipName) as AudioClip;
	}

	/// <summary>
	/// Plays the background music in a loop, in place of the one playing.
	/// </summary>
	public void playMusic(string clipName, float volume)
	{
		if (music == null)
		{
			music = gameObject.AddComponent<AudioSource>();
		}
		music.clip = loadClip(clipName);
		music.loop = true;
		music.volume = PlayerPrefs.GetFloat("MusicVolume", 1.0f) * volume;
		music.Play();
	}

	/// <summary>
	/// Plays the background music in a loop at full volume (the player's music setting).
	/// </summary>
	public void playMusic(string clipName)
	{
		playMusic(clipName, 1.0f);
	}

	public void stopMusic()
	{
		if (music != null)
		{
			music.Stop();
		}
	}

	/// <summary>
	/// Plays a sound on target through a pooled sound source; volume scales the player's setting.
	/// </summary>
	public void playSound(string clipName, GameObject target, bool loop = false, float volume = 1f)
	{
		AudioClip clip = loadClip(clipName);
		if (clip == null || target == null)
		{
			return;
		}
		GameObject source = CacheManager.loadGameObject("Global", "SoundAudioSource");
		if (source == null)
		{
			return;
		}
		source.transform.SetParent(target.transform, false);
		source.SetActive(true);
		SoundAudioController ctrl = source.GetComponent<SoundAudioController>();
		if (ctrl != null)
		{
			ctrl.play(clip, loop, volume);
		}
	}

	public void playUiSound(string clipName, GameObject target, bool loop = false)
	{
		playSound(clipName, target, loop, 1f);
	}

	/// <summary>
	/// Stops the sounds playing on target.
	/// </summary>
	public void stopSound(GameObject target)
	{
		foreach (SoundAudioController ctrl in target.GetComponentsInChildren<SoundAudioController>())
		{
			ctrl.stop();
		}
	}
}
