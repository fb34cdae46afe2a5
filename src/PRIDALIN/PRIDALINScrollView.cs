using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// A horizontal row of items (the children of this object, each with a collider and a
	/// renderer) that a drag scrolls; a click on an item sends ActionName with the item's 1-based
	/// place in the row up to the screen that holds this view.
	/// </summary>
	public class PRIDALINScrollView : MonoBehaviour
	{
		public Camera cam;
		public string ActionName;

		Renderer lastHittedRenderer;
		public Renderer LastHittedRenderer
		{
			get
			{
				return lastHittedRenderer;
			}
		}

		Transform pressedItem;
		Vector3 pointWhenMouseDown;
		Vector3 lastPoint;
		float scrolled;

		void Update()
		{
			if(InputX.GetMouseButtonDown(0))
			{
				pressedItem = ItemUnderPointer();
				pointWhenMouseDown = lastPoint = InputX.mousePosition;
			}
			else if(pressedItem && InputX.GetMouseButton(0))
			{
				Vector3 point = InputX.mousePosition;
				Scroll(cam.ScreenToWorldPoint(point).x - cam.ScreenToWorldPoint(lastPoint).x);
				lastPoint = point;
			}
			else if(pressedItem && InputX.GetMouseButtonUp(0))
			{
				// As with buttons, a release that travelled more than 2% of the screen was a
				// scroll, not a click.
				Vector3 travel = (Vector3)InputX.mousePosition - pointWhenMouseDown;
				if(ItemUnderPointer() == pressedItem && Mathf.Abs(travel.x) <= 0.02f * Screen.width && Mathf.Abs(travel.y) <= 0.02f * Screen.height)
				{
					lastHittedRenderer = pressedItem.renderer;
					int index = 0;
					while(transform.GetChild(index) != pressedItem)
						index++;
					SendMessageUpwards(ActionName, index + 1);
				}
				pressedItem = null;
			}
		}

		Transform ItemUnderPointer()
		{
			RaycastHit hit;
			if(Physics.Raycast(cam.ScreenPointToRay(InputX.mousePosition), out hit, 100) && hit.transform.parent == transform)
				return hit.transform;
			return null;
		}

		/// <summary>
		/// Moves the row by dx world units, no further than from the first item's place to the
		/// last item's.
		/// </summary>
		void Scroll(float dx)
		{
			float length = transform.GetChild(transform.childCount - 1).position.x - transform.GetChild(0).position.x;
			float moved = Mathf.Clamp(scrolled + dx, -length, 0f) - scrolled;
			scrolled += moved;
			for(int i = 0; i < transform.childCount; i++)
				transform.GetChild(i).position += new Vector3(moved, 0f, 0f);
		}
	}
}
