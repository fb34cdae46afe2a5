using UnityEngine;

namespace PRIDALIN{
	/// <summary>
	/// Plays clips that belong to no object in the scene (such as the button click) through one
	/// AudioSource on a GameObject kept across scene loads.
	/// </summary>
	public static class SoundPlayer
	{
		static AudioSource source;

		public static void Play2DSound(AudioClip clip, float volume)
		{
			if(clip == null)
				return;
			if(source == null)
			{
				GameObject go = new GameObject("SoundPlayer");
				Object.DontDestroyOnLoad(go);
				source = go.AddComponent<AudioSource>();
			}
			source.PlayOneShot(clip, volume);
		}
	}
}
