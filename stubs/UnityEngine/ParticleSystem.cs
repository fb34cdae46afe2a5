// A plain stand-in for the Unity engine: ParticleSystem (play state only, no particles).
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool m_playing;

		public bool isPlaying { get { return m_playing; } }

		// As Unity, children's particle systems follow by default.
		public void Play() { Play(true); }
		public void Play(bool withChildren) { Each(withChildren, p => p.m_playing = true); }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { Each(withChildren, p => p.m_playing = false); }

		void Each(bool withChildren, System.Action<ParticleSystem> act)
		{
			act(this);
			if (withChildren) Children(transform, act);
		}

		static void Children(Transform t, System.Action<ParticleSystem> act)
		{
			for (int i = 0; i < t.childCount; i++)
			{
				Transform c = t.GetChild(i);
				ParticleSystem p = c.GetComponent<ParticleSystem>();
				if (p != null) act(p);
				Children(c, act);
			}
		}
	}
}
