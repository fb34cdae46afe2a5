// A plain stand-in for the Unity engine: Random (xorshift128, as Unity's generator).
using System;

namespace UnityEngine
{
	public static class Random
	{
		static int s_seed;
		static uint x, y, z, w;

		static Random() { seed = Environment.TickCount; }

		// Unity 4: setting the seed reseeds the generator.
		public static int seed
		{
			get { return s_seed; }
			set { InitState(value); }
		}

		static void InitState(int value)
		{
			s_seed = value;
			x = (uint)value;
			y = x * 1812433253u + 1u;
			z = y * 1812433253u + 1u;
			w = z * 1812433253u + 1u;
		}

		static uint Next()
		{
			uint t = x ^ (x << 11);
			x = y; y = z; z = w;
			return w = w ^ (w >> 19) ^ t ^ (t >> 8);
		}

		// 0..1, both ends included.
		public static float value { get { return (Next() & 0x007FFFFFu) / 8388607f; } }

		public static float Range(float min, float max) { return min + (max - min) * value; }

		// max is exclusive; with min > max the result lies in (max, min].
		public static int Range(int min, int max)
		{
			if (min < max) return (int)(min + (Next() % (uint)((long)max - min)));
			if (min > max) return (int)(min - (Next() % (uint)((long)min - max)));
			return min;
		}
	}
}
