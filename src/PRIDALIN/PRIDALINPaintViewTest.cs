/*
 * Runs a painting screen that shows a camera screenshot as its backdrop, with a brush layer on top
 * and draggable clip-art quads. The lazily created singleton is shown with ShowPaintView, whose
 * activation runs OnEnable to reset the share menu and the tool scrolls. Button handlers named
 * Action_* switch tool scrolls, brushes, colours and clip art. The share menu is a toggle: opening
 * it captures a screenshot into textureToShare, which the share actions pass through SendMessage.
 * Disabling the object, from the home button or otherwise, destroys all clip art and clears the
 * drag listeners.
 */
using UnityEngine;
using PRIDALIN;

namespace PRIDALIN
{
public class PRIDALINPaintViewTest : MonoBehaviour
{
    /// <summary>
    /// Read by the share toggle and by the polling loop to decide whether the log-out button slides
    /// in; nothing in this class writes it.
    /// </summary>
    public static bool isFBLoggedIn = false;

    private static PRIDALINPaintViewTest instance = null;
    /// <summary>
    /// On first access, instantiates the prefab from Resources, keeps it across scene loads and
    /// moves it to (10000, 10000, 10000). Later calls return the cached component.
    /// </summary>
    public static PRIDALINPaintViewTest Instance
    {
        get
        {
            if(null==instance)
            {
                GameObject go = Instantiate(Resources.Load<GameObject>("PRIDALIN/Paint View/PRIDALINPaintView")) as GameObject;
                DontDestroyOnLoad(go);
                go.transform.position = Vector3.one * 10000;
                instance = go.GetComponent<PRIDALINPaintViewTest>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Puts a screenshot from the given camera on the screen renderer's material, then activates
    /// the object, which triggers OnEnable.
    /// </summary>
    public void ShowPaintView(Camera takeScreenShotFrom)
    {
        Texture2D tex2d = UI.TakeScreenShot(takeScreenShotFrom);
        screen.sharedMaterial.mainTexture  = tex2d;

        gameObject.SetActive(true);
    }

    void OnDisable()
    {
        DestroyAllClipArts();
    }

    /// <summary>
    /// Indexing by a fixed childCount works because Unity's Destroy is deferred until after the
    /// current frame, so GetChild(i) still sees every child during the loop.
    /// </summary>
    void DestroyAllChildrens(Transform parent)
    {
        int childCount = parent.childCount;
        for(int i = 0; i < childCount; ++i)
        {
            GameObject child = parent.GetChild(i).gameObject;
            Destroy(child);
        }
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Also removes every drag listener, since each clip art registered one when it was created.
    /// </summary>
    void DestroyAllClipArts()
    {
        DestroyAllChildrens(clipArtsParent);
        TouchDragManager.Instance.RemoveAllDragListeners();
    }

    public Renderer screen;

    public GameObject[] ToolScrolls = new GameObject[4];
    public PRIDALINScrollView[] ToolScrollViews = new PRIDALINScrollView[4];
    public PRIDALINPaintView pridalinPaintView;
    public Material ApplyHere;
    public Texture2D DefaultTexture;
    public Texture2D DefaultDrawTexture;
    public Camera cam;
    public Texture2D removeBrushTexture;
    public Transform screenParent;
    public PRIDALINScrollView brushShapeScrollView;
    public Transform clipArtsParent;
    public PRIDALINAnimationCurve animationCurve;

    /// <summary>
    /// Palette used by Action_BrushColor: button index 3 maps to entry 0, index 4 to entry 1, and
    /// so on.
    /// </summary>
    Color[] colorCodes = new Color[] {
        new Color(0xFF/255f,0xFF/255f,0xFF/255f,0xFF/255f),new Color(0xF8/255f,0xEC/255f,0xD0/255f,0xFF/255f),new Color(0xF7/255f,0xE5/255f,0xC3/255f,0xFF/255f),new Color(0xFE/255f,0xCA/255f,0xCD/255f,0xFF/255f),
        new Color(0xFF/255f,0xA1/255f,0xB7/255f,0xFF/255f),new Color(0xE2/255f,0x03/255f,0xAB/255f,0xFF/255f),new Color(0xC8/255f,0x34/255f,0xB1/255f,0xFF/255f),new Color(0xE0/255f,0x84/255f,0x88/255f,0xFF/255f),
        new Color(0xFF/255f,0x65/255f,0x6C/255f,0xFF/255f),new Color(0xFA/255f,0x11/255f,0x06/255f,0xFF/255f),new Color(0xC1/255f,0x0B/255f,0x02/255f,0xFF/255f),new Color(0x9F/255f,0x03/255f,0x36/255f,0xFF/255f),
        new Color(0x84/255f,0x04/255f,0x25/255f,0xFF/255f),new Color(0xF4/255f,0x55/255f,0x0F/255f,0xFF/255f),new Color(0xC0/255f,0x44/255f,0x00/255f,0xFF/255f),new Color(0xFF/255f,0xF5/255f,0xB0/255f,0xFF/255f),
        new Color(0xFE/255f,0xF8/255f,0x97/255f,0xFF/255f),new Color(0xFF/255f,0xF5/255f,0x53/255f,0xFF/255f),new Color(0xF5/255f,0xDB/255f,0x00/255f,0xFF/255f),new Color(0xE7/255f,0x9E/255f,0x03/255f,0xFF/255f),
        new Color(0xFD/255f,0xC0/255f,0x2E/255f,0xFF/255f),new Color(0xFC/255f,0x9B/255f,0x11/255f,0xFF/255f),new Color(0xFE/255f,0xC3/255f,0x92/255f,0xFF/255f),new Color(0xFF/255f,0x97/255f,0x69/255f,0xFF/255f),
        new Color(0xFF/255f,0x77/255f,0x09/255f,0xFF/255f),new Color(0xD3/255f,0xFD/255f,0xB4/255f,0xFF/255f),new Color(0xCF/255f,0xEE/255f,0x85/255f,0xFF/255f),new Color(0x5F/255f,0xF5/255f,0x9F/255f,0xFF/255f),
        new Color(0xAB/255f,0xBC/255f,0x82/255f,0xFF/255f),new Color(0x31/255f,0xB2/255f,0x04/255f,0xFF/255f),new Color(0x13/255f,0x40/255f,0x03/255f,0xFF/255f),new Color(0x3E/255f,0x44/255f,0x40/255f,0xFF/255f),
        new Color(0x60/255f,0x80/255f,0x55/255f,0xFF/255f),new Color(0x4C/255f,0xD2/255f,0x92/255f,0xFF/255f),new Color(0x4B/255f,0xED/255f,0xCD/255f,0xFF/255f),new Color(0xB0/255f,0xD8/255f,0xF7/255f,0xFF/255f),
        new Color(0x9F/255f,0xF5/255f,0xF5/255f,0xFF/255f),new Color(0x26/255f,0xA4/255f,0xEC/255f,0xFF/255f),new Color(0x00/255f,0x59/255f,0xC7/255f,0xFF/255f),new Color(0x10/255f,0x0A/255f,0x91/255f,0xFF/255f),
        new Color(0x01/255f,0x29/255f,0x5A/255f,0xFF/255f),new Color(0x60/255f,0x65/255f,0x96/255f,0xFF/255f),new Color(0x87/255f,0x8D/255f,0xCA/255f,0xFF/255f),new Color(0xB0/255f,0xB4/255f,0xD9/255f,0xFF/255f),
        new Color(0xD9/255f,0xCA/255f,0xF5/255f,0xFF/255f),new Color(0xC0/255f,0xA2/255f,0xF5/255f,0xFF/255f),new Color(0x7E/255f,0x38/255f,0xCC/255f,0xFF/255f),new Color(0x53/255f,0x01/255f,0x7D/255f,0xFF/255f),
        new Color(0xEA/255f,0xED/255f,0xEF/255f,0xFF/255f),new Color(0xD9/255f,0xD7/255f,0xDA/255f,0xFF/255f),new Color(0x98/255f,0x98/255f,0x98/255f,0xFF/255f),new Color(0x4E/255f,0x4E/255f,0x4E/255f,0xFF/255f),
        new Color(0xE0/255f,0xCA/255f,0x94/255f,0xFF/255f),new Color(0xCC/255f,0x93/255f,0x0B/255f,0xFF/255f),new Color(0xAA/255f,0x69/255f,0x39/255f,0xFF/255f),new Color(0x9D/255f,0x7D/255f,0x75/255f,0xFF/255f),
        new Color(0xAC/255f,0x3F/255f,0x03/255f,0xFF/255f),new Color(0x79/255f,0x2A/255f,0x0E/255f,0xFF/255f),new Color(0x59/255f,0x39/255f,0x2D/255f,0xFF/255f),
            new Color(0x00/255f,0x00/255f,0x00/255f,0xFF/255f),
        };

    bool isShowing = false;
    bool isLogOutBtnVisible = false;
    public Transform[] ShareBtns = new Transform[4];
    /// <summary>
    /// Target local positions for the four share buttons, matched to ShareBtns by index.
    /// </summary>
    Vector3[] ShareBtnsLocalPosition = new Vector3[]
    {
        new Vector3(0f,1.427482f,-0.3073969f),
        new Vector3(0f,0.4854087f,0f),
        new Vector3(0f,-0.4780766f,0f),
        new Vector3(0f,-1.434814f,0f),
    };

    public PRIDALINAnimationCurve shareBtnsAnimationCurves;
    public Transform shareBtn;
    public Transform FBLogOutBtn;
    Texture2D textureToShare;

    /// <summary>
    /// Runs on every activation: closes the share menu, stretches the screen by the aspect ratio
    /// and selects the colour scroll. It also limits dragging to the full width and the normalized
    /// height from 0.27 to 1.
    /// </summary>
    void OnEnable()
    {        
        isShowing = false;
        SetToShareBtn();

        screenParent.localScale = new Vector3(UI.aspectRatio, 1f, 1f);

        ShowToolScroll(0);
        TouchDragManager.Instance.SetCamera(cam);
        TouchDragManager.Instance.Drag2DRectNormalized = new Rect(0f, 0.27f, 1f, 0.73f);
    }

    void Start()
    {
        // Assign runs 0.1 seconds later rather than directly here.
        Invoke("Assign", 0.1f);
    }

    /// <summary>
    /// Binds the paint view's render texture to the shared material and starts in red-to-blue mode
    /// with the default brush.
    /// </summary>
    void Assign()
    {
        ApplyHere.SetTexture("_MainTex", pridalinPaintView.PaintViewRenderTex);
        pridalinPaintView.enabled = true;
        pridalinPaintView.SpeedOfRedToBlue = 10;
        pridalinPaintView.colorMode = PRIDALINPaintView.ColorMode.REDTOBLUE;
        pridalinPaintView.DrawBrush = DefaultDrawTexture;
    }

    void Update()
    {
        this.ProcessInput(cam);
    }

    void Action_BrushColor_Btn()
    {
        pridalinPaintView.enabled = true;
        ShowToolScroll(0);
    }

    void Action_BrushShape_Btn()
    {
        pridalinPaintView.enabled = true;
        ShowToolScroll(1);
    }

    /// <summary>
    /// Clip-art scrolls turn painting off, so touches on the canvas no longer paint; the brush
    /// buttons turn it back on.
    /// </summary>
    void Action_ClipArt1_Btn()
    {
        pridalinPaintView.enabled = false;
        ShowToolScroll(2);
    }

    void Action_ClipArt2_Btn()
    {
        pridalinPaintView.enabled = false;
        ShowToolScroll(3);
    }

    /// <summary>
    /// Shows only the scroll at index and skips unassigned slots; an index outside 0 to 3 hides all
    /// of them.
    /// </summary>
    void ShowToolScroll(int index)
    {
        for(int i = 0; i < 4; i++)
        {
            if(ToolScrolls[i])
            {
                ToolScrolls[i].SetActive(i == index);
            }
        }
    }

    void Action_Delete_Btn()
    {
        pridalinPaintView.Clear();
        DestroyAllClipArts();
    }

    /// <summary>
    /// The incoming index is shifted down by one: 1 selects the eraser texture and 2 selects
    /// red-to-blue. Index 3 and above choose colorCodes[index - 3], so 5 becomes 4 and picks
    /// colorCodes[2]. An index of 0 or below matches no branch and changes nothing. Leaving the
    /// eraser restores the default brush; brush size is set to twice the texture width.
    /// </summary>
    void Action_BrushColor(int index)
    {
        index--;
        if (index == 0)
        {
            pridalinPaintView.DrawBrush = removeBrushTexture;
            pridalinPaintView.BrushSizeNormalizedToScreenHeight = pridalinPaintView.DrawBrush.width*2;
        }
        else if (index == 1)
        {
            pridalinPaintView.colorMode = PRIDALINPaintView.ColorMode.REDTOBLUE;
            if (pridalinPaintView.DrawBrush == removeBrushTexture)
            {
                pridalinPaintView.DrawBrush = DefaultDrawTexture;
                pridalinPaintView.BrushSizeNormalizedToScreenHeight = pridalinPaintView.DrawBrush.width*2;
            }
        }
        else if(index >=2)
        {
            pridalinPaintView.colorMode = PRIDALINPaintView.ColorMode.COLORGIVEN;
            pridalinPaintView.PaintViewColor.color = colorCodes[index - 2];
            if (pridalinPaintView.DrawBrush == removeBrushTexture)
            {
                pridalinPaintView.DrawBrush = DefaultDrawTexture;
                pridalinPaintView.BrushSizeNormalizedToScreenHeight = pridalinPaintView.DrawBrush.width*2;
            }
        }
    }

    /// <summary>
    /// Ignores index and takes the texture of the last renderer hit in the brush-shape scroll.
    /// Unlike the colour path, size is the plain texture width.
    /// </summary>
    void Action_BrushShape(int index)
    {
        pridalinPaintView.DrawBrush = brushShapeScrollView.LastHittedRenderer.sharedMaterial.mainTexture as Texture2D;
        pridalinPaintView.BrushSizeNormalizedToScreenHeight = pridalinPaintView.DrawBrush.width;
    }

    void Action_ClipArt_1(int index)
    {
        ClipArtGeneric(ToolScrollViews[2]);
    }

    void Action_ClipArt_2(int index)
    {
        ClipArtGeneric(ToolScrollViews[3]);
    }

    /// <summary>
    /// Creates a quad under clipArtsParent with a random target local position, x offset in [-1, 1]
    /// and y offset in [0, 4]. It then moves the quad to the mouse in world space at its own depth.
    /// Over 0.5 seconds it animates back to that target while its rotation animates from 120
    /// degrees to 0. Each clip art gets its own new material holding the texture of the last item
    /// hit in the given scroll.
    /// </summary>
    void ClipArtGeneric(PRIDALINScrollView pridalinScrollView)
    {
        GameObject go = GameObject.CreatePrimitive(PrimitiveType.Quad);
        go.transform.parent = clipArtsParent;
        go.transform.localPosition = new Vector3(0.4436823f + Random.Range(-1, 1f), 4.448884f + Random.Range(0, 4f), 1.647009f);
        go.transform.localEulerAngles = new Vector3(0, 0, 120f);

        // Captured before the move to the mouse, because it is the point the animation returns to.
        Vector3 targetLocalPosition = go.transform.localPosition;
        Vector3 mousePosInWorld = cam.ScreenToWorldPoint(InputX.mousePosition);
        mousePosInWorld.z = go.transform.position.z;
        go.transform.position = mousePosInWorld;

        Animation2D.DoAnimate(go.transform, targetLocalPosition, Animation2D.AnimationMode.LocalPosition, false, 0f, animationCurve, 0.5f, Vector3.one);
        Animation2D.DoAnimate(go.transform, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animationCurve, 0.5f, Vector3.one);

        Material mat = new Material(Shader.Find("Unlit/Transparent"));
        mat.mainTexture = pridalinScrollView.LastHittedRenderer.sharedMaterial.mainTexture;

        go.renderer.sharedMaterial = mat;

        go.transform.AddDragListener();
    }

    #region Home_Click
    /// <summary>
    /// Notifies other components on this object through SendMessage before deactivating;
    /// deactivation then runs OnDisable, which destroys the clip art.
    /// </summary>
    void Action_Home_Btn()
    {
        gameObject.SendMessage("HomeCallBack");
        gameObject.SetActive(false);
    }
    #endregion

    #region FaceBook
    /// <summary>
    /// Collapses all four share buttons onto the share button, 0.5 units further along z, and parks
    /// the log-out button at local (0, 0, 1). Running animations are stopped first so they do not
    /// move the buttons back.
    /// </summary>
    void SetToShareBtn()
    {
        Vector3 start = this.shareBtn.position + Vector3.forward * 0.5f;

        Animation2D.StopAndRemoveAllAnimations(FBLogOutBtn);
        FBLogOutBtn.localPosition = Vector3.forward;

        for (int i = 0; i < 4; i++)
        {
            Transform shareBtn = ShareBtns[i];
            Animation2D.StopAndRemoveAllAnimations(shareBtn);
            shareBtn.transform.position = start;
        }
    }

    /// <summary>
    /// Polls every 3 seconds while the menu is open, sliding the log-out button in or out as the
    /// login state changes. It reschedules itself even when closed; only the close branch of
    /// Action_Share_Btn cancels it.
    /// </summary>
    void FBIsLoggedInLoop()
    {
        if(isShowing)
        {
            if (isFBLoggedIn)
            {
                isLogOutBtnVisible = true;
                Animation2D.DoAnimate(FBLogOutBtn, new Vector3(-1.19103f, 0, 1), Animation2D.AnimationMode.LocalPosition, false, 0.5f, shareBtnsAnimationCurves, 0.5f, Vector3.one);
            }
            else
            {
                isLogOutBtnVisible = false;
                Animation2D.DoAnimate(FBLogOutBtn, new Vector3(0, 0, 1), Animation2D.AnimationMode.LocalPosition, false, 0f, shareBtnsAnimationCurves, 0.5f, Vector3.one);
            }
        }
        Invoke("FBIsLoggedInLoop", 3f);
    }

    void Action_Btn1_Facebook_LogOut()
    {
        gameObject.SendMessage("LogOutFB");
    }

    void Action_Btn1_Facebook()
    {
        gameObject.SendMessage("Share_FB", textureToShare);
    }

    void Action_Btn2_Twitter()
    {
        gameObject.SendMessage("Share_Twitter", textureToShare);
    }

    void Action_Btn3_Email()
    {
        gameObject.SendMessage("Share_Mail", textureToShare);
    }

    void Action_Btn4_Save()
    {
        gameObject.SendMessage("Share_Save", textureToShare);
    }

    /// <summary>
    /// Toggles the share menu. On opening, it captures the screenshot before any button moves. It
    /// then restarts each button from the share button with delays of 0.2, 0.4, 0.6 and 0.8 seconds
    /// and starts the login poll. On closing, it cancels the poll and hides the log-out button. It
    /// then sends the buttons back in world space with delays of 0.3, 0.5, 0.7 and 0.9 seconds.
    /// </summary>
    void Action_Share_Btn()
    {
        if(!isShowing)
        {
            textureToShare = UI.TakeScreenShot(cam);
            isShowing = true;
            Animation2D.StopAndRemoveAllAnimations(FBLogOutBtn);
            if(isFBLoggedIn)
            {
                isLogOutBtnVisible = true;
                Animation2D.DoAnimate(FBLogOutBtn, new Vector3(-1.19103f, 0, 1), Animation2D.AnimationMode.LocalPosition, false, 0.7f, shareBtnsAnimationCurves, 0.5f, Vector3.one);
            }

            for (int i = 0; i < 4; i++)
            {
                Transform shareBtn = ShareBtns[i];
                Animation2D.StopAndRemoveAllAnimations(shareBtn);
                shareBtn.position = this.shareBtn.position + Vector3.forward * 0.5f;
                Animation2D.DoAnimate(shareBtn, ShareBtnsLocalPosition[i], Animation2D.AnimationMode.LocalPosition, false, 0.2f*i+0.2f, shareBtnsAnimationCurves, 0.5f, Vector3.one);
            }
            Invoke("FBIsLoggedInLoop", 3f);
        }
        else
        {
            isShowing = false;
            CancelInvoke("FBIsLoggedInLoop");
            Animation2D.StopAndRemoveAllAnimations(FBLogOutBtn);
            Animation2D.DoAnimate(FBLogOutBtn, new Vector3(0, 0, 1), Animation2D.AnimationMode.LocalPosition, false, 0f, shareBtnsAnimationCurves, 0.5f, Vector3.one);

            Vector3 end = this.shareBtn.position + Vector3.forward*0.5f;

            for (int i = 0; i < 4; i++)
            {
                Transform shareBtn = ShareBtns[i];
                Animation2D.StopAndRemoveAllAnimations(shareBtn);
                Animation2D.DoAnimate(shareBtn, end, Animation2D.AnimationMode.Position, false, 0.2f * i + 0.3f, shareBtnsAnimationCurves, 0.5f, Vector3.one);
            }
        }
    }
    #endregion

    /// <summary>
    /// Runs in the editor whenever gizmos are drawn, so the child objects stay hidden there.
    /// </summary>
    void OnDrawGizmos()
    {
        HideAllChildrens(transform);
    }

    /// <summary>
    /// The local flag chooses between hiding and restoring. When hiding, this component is hidden
    /// from the inspector and every descendant, at any depth, is hidden from the hierarchy and
    /// inspector and made non-editable.
    /// </summary>
    void HideAllChildrens(Transform obj)
    {
        bool exposeToInspector = false;

        if(!exposeToInspector)
        {
            hideFlags = HideFlags.HideInInspector;
        }
        else
        {
            hideFlags = HideFlags.None;
        }

        int childCount = obj.childCount;
        for(int i = 0; i < childCount; ++i)
        {
            Transform child = obj.GetChild(i);
            if(!exposeToInspector)
            {
                child.hideFlags = HideFlags.HideInHierarchy | HideFlags.HideInInspector | HideFlags.NotEditable;
            }
            else
            {
                child.hideFlags = HideFlags.None;
            }
            HideAllChildrens(child);
        }
    }

}
}
