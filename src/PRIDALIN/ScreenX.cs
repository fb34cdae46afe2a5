using UnityEngine;

namespace PRIDALIN{
	/// <summary>
	/// Screen-space helpers for quads seen through a camera.
	/// </summary>
	public static class ScreenX
	{
		/// <summary>
		/// The screen-pixel rectangle covered by a unit quad centred on the transform's position and
		/// scaled by its world scale, as the camera sees it; Contains(mousePosition) tells a press
		/// on the quad.
		/// </summary>
		public static Rect FindRectFromQuad(Transform quad, Camera cam)
		{
			Vector3 centre = quad.position;
			Vector3 half = quad.lossyScale * 0.5f;
			float xMin = float.MaxValue, yMin = float.MaxValue;
			float xMax = float.MinValue, yMax = float.MinValue;
			for(int i = 0; i < 4; i++)
			{
				Vector3 corner = new Vector3(centre.x + (i < 2 ? -half.x : half.x), centre.y + (i % 2 == 0 ? -half.y : half.y), centre.z);
				Vector3 onScreen = cam.WorldToScreenPoint(corner);
				xMin = Mathf.Min(xMin, onScreen.x);
				yMin = Mathf.Min(yMin, onScreen.y);
				xMax = Mathf.Max(xMax, onScreen.x);
				yMax = Mathf.Max(yMax, onScreen.y);
			}
			return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
		}
	}
}
