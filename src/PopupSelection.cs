/*
 * Makes a popup button that shrinks and tints while pressed, then on release either only dismisses
 * the popup or opens the market page first, depending on the object's name.
 */
using UnityEngine;
using PRIDALIN;


public class PopupSelection : MonoBehaviour {

  
	public GameObject PopUpPerent;
  public DownloadPopUpAtStart_New PopupObject;
  public Color DefaultColor;
  public Color TouchedColor;
  public Vector3 TouchedScale;
  public Vector3 DefaultScale;
  string ObjectName = string.Empty;
  public float ScaleFactor = 0.5f;
  void Start()
  {
    ObjectName = gameObject.name;
    DefaultScale = gameObject.transform.localScale;
    DefaultColor = transform.renderer.material.color;
    // With the default ScaleFactor of 0.5, the pressed button is half its starting size.
    TouchedScale = DefaultScale * ScaleFactor;


  }
  
  void OnMouseDown()
  {
    transform.localScale = TouchedScale;
    transform.renderer.material.color = TouchedColor;
  }
  void OnMouseUp()
  {
    transform.localScale = DefaultScale;
    transform.renderer.material.color = DefaultColor;
  }
  
	void OnMouseUpAsButton () {
    // Compares the name captured in Start, so later renames are ignored.
    if (ObjectName == "NoToPopUp")
    {
      PopupObject.AnimateUpAndDestroy();
    }
    else
    {
      PopupObject.OpenGameInMarket();
      PopupObject.AnimateUpAndDestroy();    
    }
    transform.localScale = DefaultScale;
    transform.renderer.material.color = DefaultColor;
	}

  
}
