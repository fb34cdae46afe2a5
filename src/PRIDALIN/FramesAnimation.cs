using UnityEngine;

namespace PRIDALIN{
	/// <summary>
	/// Flip-book animation: shows textureArray on this object's renderer one texture after another,
	/// then holds the last one for delayBetweenLoop seconds before the next loop, until stopped.
	/// </summary>
	public class FramesAnimation : MonoBehaviour
	{
		public Texture2D[] textureArray;
		public float delayBetweenLoop;

		// Seconds each texture stays on screen.
		const float FrameInterval = 0.05f;

		bool isAnimating;
		int nextFrame;
		float nextFrameTime;

		/// <summary>
		/// Starts again from the first texture at once.
		/// </summary>
		public void StartAnimation()
		{
			isAnimating = true;
			nextFrame = 0;
			nextFrameTime = Time.time;
		}

		/// <summary>
		/// Leaves the texture shown now in place.
		/// </summary>
		public void StopAnimation()
		{
			isAnimating = false;
		}

		void Update()
		{
			if(!isAnimating || textureArray == null || textureArray.Length == 0 || Time.time < nextFrameTime)
				return;
			Renderer frameRenderer = GetComponent<Renderer>();
			if(!frameRenderer)
				return;
			if(nextFrame >= textureArray.Length)
				nextFrame = 0;
			frameRenderer.material.mainTexture = textureArray[nextFrame];
			nextFrame++;
			nextFrameTime = Time.time + FrameInterval;
			if(nextFrame >= textureArray.Length)
				nextFrameTime += delayBetweenLoop;
		}
	}
}
