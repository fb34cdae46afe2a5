// A plain stand-in for the Unity engine: AudioClip and AudioSource (nothing is heard; what is played is recorded).
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public int samples { get; private set; }
		public int frequency { get; private set; }
		public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			// The channels and stream arguments are dropped, so this clip has no channels value,
			// unlike Unity's, which reports the count it was made with.
			return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public readonly List<AudioClip> HostPlayed = new List<AudioClip>(); // stand-in's own

		bool m_playing;
		float m_oneShotsEnd = float.NegativeInfinity;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;

		// The clip started by Play runs until Stop; one-shots end after their length.
		public bool isPlaying { get { return m_playing || Time.time < m_oneShotsEnd; } }

		bool CanPlay()
		{
			if (isActiveAndEnabled) return true;
			Debug.LogWarning("Can not play a disabled audio source");
			return false;
		}

		public void Play()
		{
			if (clip == null || !CanPlay()) return;
			HostPlayed.Add(clip);
			m_playing = true;
		}

		public void Stop() { m_playing = false; m_oneShotsEnd = float.NegativeInfinity; }

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip == null) { Debug.LogError("PlayOneShot was called with a null AudioClip."); return; }
			if (!CanPlay()) return;
			HostPlayed.Add(clip);
			float p = System.Math.Abs(pitch) > 0f ? System.Math.Abs(pitch) : 1f;
			m_oneShotsEnd = System.Math.Max(m_oneShotsEnd, Time.time + clip.length / p);
		}
	}
}
