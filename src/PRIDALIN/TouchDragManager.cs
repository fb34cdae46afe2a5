using UnityEngine;
using System.Collections.Generic;

namespace PRIDALIN{
	/// <summary>
	/// Lets the pointer drag registered transforms: a press whose ray through the set camera hits a
	/// registered transform's collider (or a collider under it) picks it up, and it follows the
	/// pointer at its own depth while the pointer is inside Drag2DRectNormalized, until release.
	/// </summary>
	public class TouchDragManager : MonoBehaviour
	{
		private static TouchDragManager _instance;
		public static TouchDragManager Instance
		{
			get
			{
				if(_instance == null)
				{
					GameObject go = new GameObject("TouchDragManager");
					DontDestroyOnLoad(go);
					_instance = go.AddComponent<TouchDragManager>();
				}
				return _instance;
			}
		}

		// Screen area, as fractions of the screen's width and height, where dragging works.
		public Rect Drag2DRectNormalized = new Rect(0f, 0f, 1f, 1f);

		Camera dragCamera;
		List<Transform> listeners = new List<Transform>();
		Transform dragged;
		Vector3 grabOffset;

		public void SetCamera(Camera cam)
		{
			dragCamera = cam;
		}

		public void AddListener(Transform obj)
		{
			if(obj != null && !listeners.Contains(obj))
				listeners.Add(obj);
		}

		public void RemoveListener(Transform obj)
		{
			listeners.Remove(obj);
			if(dragged == obj)
				dragged = null;
		}

		public void RemoveAllDragListeners()
		{
			listeners.Clear();
			dragged = null;
		}

		Camera ActiveCamera
		{
			get
			{
				return dragCamera != null ? dragCamera : Camera.main;
			}
		}

		bool PointerInsideDragRect(Vector3 pointer)
		{
			Vector2 normalized = new Vector2(pointer.x / Screen.width, pointer.y / Screen.height);
			return Drag2DRectNormalized.Contains(normalized);
		}

		// The pointer's world point at the depth of obj.
		Vector3 PointerOnPlaneOf(Transform obj, Camera cam)
		{
			Vector3 pointer = InputX.mousePosition;
			pointer.z = cam.WorldToScreenPoint(obj.position).z;
			return cam.ScreenToWorldPoint(pointer);
		}

		void Update()
		{
			listeners.RemoveAll(t => t == null);
			Camera cam = ActiveCamera;
			if(cam == null)
				return;

			if(InputX.GetMouseButtonDown(0) && PointerInsideDragRect(InputX.mousePosition))
			{
				dragged = null;
				RaycastHit hit;
				if(Physics.Raycast(cam.ScreenPointToRay(InputX.mousePosition), out hit))
				{
					for(Transform t = hit.collider.transform; t != null; t = t.parent)
					{
						if(listeners.Contains(t))
						{
							dragged = t;
							grabOffset = t.position - PointerOnPlaneOf(t, cam);
							break;
						}
					}
				}
			}

			if(dragged == null)
				return;
			if(!InputX.GetMouseButton(0))
			{
				dragged = null;
				return;
			}
			if(PointerInsideDragRect(InputX.mousePosition))
			{
				Vector3 target = PointerOnPlaneOf(dragged, cam) + grabOffset;
				target.z = dragged.position.z;
				dragged.position = target;
			}
		}
	}
}
