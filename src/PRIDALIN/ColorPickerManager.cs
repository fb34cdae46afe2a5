/*
 * Samples a colour from textured source objects under the pointer. While the left button is held,
 * each frame casts a ray from AssignedUICamera, up to 100 units. If it hits a transform listed in
 * ColorPickerSource, the hit is mapped to texture coordinates and the pixel there is kept when it
 * is fully opaque. Other code reads the result through ColorOfLastValidHittedObject, reached via
 * the lazily found Instance. SetDefaultColor, also run in Start, resets the result to
 * DefaultColor. Sources can be added or removed at run time without duplicates.
 */
using UnityEngine;
using System.Collections.Generic;

namespace PRIDALIN{
	public class ColorPickerManager : MonoBehaviour {

		private static ColorPickerManager _instance;
		public List<Transform> ColorPickerSource;
		public Camera AssignedUICamera;

		Color _colorOfLastValidHittedObject;
		public Color DefaultColor=Color.white;

		public static ColorPickerManager Instance{
			get{
				if(_instance == null)
				{   
					// The search result is cached. If it is null, an error is logged and the
					// search runs again on the next access.
					_instance = (ColorPickerManager) FindObjectOfType(typeof(ColorPickerManager));
					if(_instance == null)
					{
						Debug.LogError("ColorPickerManager Prefab not Found!!!");
					}
				}    
				return _instance;
			}
		}

		/// <summary>
		/// Mirrors the component's enabled flag, so setting it false stops Update and with it all
		/// sampling.
		/// </summary>
		public bool isEnabled
		{
			get
			{
				return enabled;
			}
			
			set
			{
				enabled=value;
			}
			
		}

		public void AddNewPickerSource(Transform transf)
		{
			if(!ColorPickerSource.Contains(transf))
			{
				ColorPickerSource.Add(transf);
			}
		}

		public void RemovePickerSource(Transform transf)
		{
			if(ColorPickerSource.Contains(transf))
			{
				ColorPickerSource.Remove(transf);
			}
		}


		// Use this for initialization
		void Start () {
			enabled=isEnabled;
			SetDefaultColor();
		}

		public void SetDefaultColor()
		{
			_colorOfLastValidHittedObject=DefaultColor;
		}

		/// <summary>
		/// The color of last valid hitted object.
		/// </summary>
		public Color ColorOfLastValidHittedObject{
			get {
				return _colorOfLastValidHittedObject;
			}
		}

		// Update is called once per frame
		void Update () {
			if(!InputX.GetMouseButton(0))
			{	
				return;
			}
			Vector2 mousePos=InputX.mousePosition;
			if(!AssignedUICamera)
			{
				Debug.LogError("AssignedUICamera is null in ColorPickerManager!!!");
				return;
			}

			Ray mouseRay = AssignedUICamera.ScreenPointToRay(mousePos);
			RaycastHit mouseHit;

			if(Physics.Raycast(mouseRay,out mouseHit,100))
			{
				Transform hittedObject = mouseHit.transform;
				if(ColorPickerSource.Contains(hittedObject))
				{
					Vector3 hittedPosition= mouseHit.point;
					Vector3 hitedLocalPos=hittedObject.InverseTransformPoint(hittedPosition);
					// Adding 0.5 to local x and y assumes the mesh spans -0.5 to 0.5 in local
					// space. For example, local (0.25, -0.5) maps to UV (0.75, 0).
					Vector2 hitedPosition2d=new Vector2(hitedLocalPos.x+0.5f,hitedLocalPos.y+0.5f);
					if(!hittedObject.renderer)
					{
						Debug.LogError("ColorPickerManager:: No Renderer in ColorSource '"+hittedObject.name +"'");
						return;
					}
					Texture2D targetTexture=hittedObject.renderer.sharedMaterial.mainTexture as Texture2D;
					if(!targetTexture)
					{
						Debug.LogError("ColorPickerManager:: No Texture Assigned in ColorSource Renderer '"+hittedObject.name +"'");
						return;
					}
					// Only alpha exactly 1 is accepted, so presses on transparent or partly
					// transparent texels keep the previous colour.
					if(targetTexture.GetPixelBilinear(hitedPosition2d.x,hitedPosition2d.y).a==1)
					{
						_colorOfLastValidHittedObject=targetTexture.GetPixelBilinear(hitedPosition2d.x,hitedPosition2d.y);
					}
				}
			}
		}

	}
}
