// Stand-in for the Unity engine (a host program, not rebuilt here): sound clips and sources keep
// their play state; no sound is made.
namespace UnityEngine
{
	/// <summary>A sound asset.</summary>
	public partial class AudioClip : Object
	{
		public float length { get; set; }
	}

	/// <summary>Plays a clip on its object: here the clip, volume, loop and play state are kept.</summary>
	public partial class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}
}
