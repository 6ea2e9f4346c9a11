// Part of the Unity engine stand-in (plain, nothing is heard): AudioSource, AudioListener, AudioClip.
namespace UnityEngine
{
	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool mute;

		/// <summary>True from Play or PlayOneShot until Stop (no clip ever ends here).</summary>
		public bool isPlaying { get; private set; }

		/// <summary>Stand-in only: the clip of the last PlayOneShot.</summary>
		public AudioClip lastOneShot { get; private set; }

		public void Play() { isPlaying = true; }


		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			lastOneShot = clip;
			isPlaying = true;
		}

		public void Stop() { isPlaying = false; }
	}

	public sealed class AudioListener : Behaviour
	{
		/// <summary>Pauses all sound (the game's sound switch).</summary>
		public static bool pause;

		public static float volume = 1f;
	}
}
