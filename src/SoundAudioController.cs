/*
 * Plays a single sound clip whose volume follows the reload cycle of its base class. play starts
 * the clip muted and clears Loaded, so when onReload next runs it sets the volume to the saved
 * SoundVolume preference times the per-clip factor. onUnload mutes the clip again. Once a
 * non-looping source stops playing, LateUpdate returns its object to the Global cache, and reset
 * clears the source for reuse.
 */
using FennoDex.Cache;
public class SoundAudioController : ReloadableController
{
    public UnityEngine.AudioSource audioSource;

    private bool isPlaying = false;
    private float param = 1.0f;

    public void play(UnityEngine.AudioClip clip, bool loop, float param)
    {
        audioSource.clip = clip;
        audioSource.volume = 0.0f;
        audioSource.loop = loop;

        this.param = param;

        audioSource.Play();

        Loaded = false;
    }

    public void stop()
    {
        audioSource.clip = null;
        audioSource.volume = 0.0f;
        audioSource.Stop();
    }

    override protected void onReload()
    {
        if (!Loaded)
        {
            if (audioSource.isPlaying)
            {
                float volume = UnityEngine.PlayerPrefs.GetFloat("SoundVolume", 1.0f);
                // For example, a preference of 0.8 and a factor of 0.5 give a volume of 0.4.
                audioSource.volume = volume * param;
            }

            Loaded = true;
        }
    }

    override protected void onUnload()
    {
        if (Loaded)
        {
            if(audioSource.isPlaying)
            {
                audioSource.volume = 0.0f;
            }

            Loaded = false;
        }
    }

    void LateUpdate()
    {
        if (audioSource.loop)
        {
            return;
        }

        if (!audioSource.isPlaying)
        {
            CacheManager.unloadGameObject("Global", "SoundAudioSource", this.gameObject);
        }
    }

    public override void reset()
    {
        audioSource.clip = null;
        audioSource.loop = false;
        audioSource.volume = 0.0f;
        audioSource.Stop();
    }
}
