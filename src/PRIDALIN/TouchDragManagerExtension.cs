using UnityEngine;

namespace PRIDALIN{
	/// <summary>
	/// Registers transforms with TouchDragManager so the pointer can drag them.
	/// </summary>
	public static class TouchDragManagerExtension
	{
		public static void AddDragListener(this Transform obj)
		{
			TouchDragManager.Instance.AddListener(obj);
		}

		public static void RemoveDragListener(this Transform obj)
		{
			TouchDragManager.Instance.RemoveListener(obj);
		}
	}
}
