/*
 * Runs the home screen: it starts looping background music, rotates LightParent with curve ac,
 * picks a title texture from the system language, and sends taps and the Escape key to actions. A
 * tap raycasts from the main camera, and the hit collider's name, prefixed with "Plane_", is
 * invoked as a method, so a collider named "Title" calls Plane_Title. Screens change by moving the
 * camera to fixed x positions: -100 menu, -200 home, -400 share, -500 bug report. Share_back
 * records which sub-screen is open so Escape can return from it, and the static SoundCount flag is
 * the sound on/off state read by every action.
 */
using System;
using System.Xml.Serialization;

using PRIDALIN;
using UnityEngine;

public class Home_script : MonoBehaviour
{
	
	public PRIDALINAnimationCurve ac;
	public PRIDALINAnimationCurve exitpop_curve;
	
	public Transform LightParent;
	public Transform Exitpop_screen;
	
	public Camera maincamera;
	public AllRefrence RefScript;
	
	public AudioClip BgSound;
	public AudioClip BtnSound;
	public AudioClip TitleSound;
	
	/// <summary>
	/// Static, so it is shared by every instance; Awake sets it back to true each time.
	/// </summary>
	public static Boolean SoundCount;
	
	public GameObject ps;
	
	public GameObject PlayBtn;
	public GameObject ShareBtn;
	public GameObject SoundBtn;
	public GameObject BugButton;
	
	public GameObject ScoreBoard;
	public GameObject ShareScreenChild;
	public GameObject Logoutbtn;
		
	public Texture[] TitleArray;
	public GameObject TitleGo;
	
	String SysLang;
	
	public Texture2D ScreenShot;
	
	public TextMesh StarDigit;
	public TextMesh CoinDigit;
	
	private string s;
	private string s1;
	private string s2;
	
	private bool waitForTitle = false;
	
	/// <summary>
	/// True while the exit popup is shown; Escape toggles it and Action_NO clears it.
	/// </summary>
	bool Once_Down=false;
	
	public FramesAnimation eye_animation;
	
	public Renderer moreBtnRenderr;
	/// <summary>
	/// 0 on home, 1 on the share screen, 2 on the bug report screen.
	/// </summary>
	public int Share_back;
	#region unity method
	void Awake()
	{
		// Because sound is forced on here, the branch below always runs in Awake.
		SoundCount=true;
		if(SoundCount)
		{
			GetComponent<AudioSource>().clip = BgSound;
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().volume=1f;
			ps.SetActive(true);	
		}
		Animation2D.CacheAnimation2D(1);
		// The curve is corrected before its first use in the DoAnimate call below.
		ac.CorrectThePRIDALINCurve();
		
		Animation2D.DoAnimate(LightParent,new Vector3(0f,0f,5f),Animation2D.AnimationMode.LocalEulerAngles,true,0f,ac,2f,new Vector3(1f,1f,1f));
		
		
	}
	public void CheckSound()
	{
		// When sound is on, music restarts only if it is not already playing, so repeated calls do
		// not restart the track.
		if(!SoundCount)
		{
			GetComponent<AudioSource>().clip = BgSound;
			GetComponent<AudioSource>().Stop ();
		}
		else
		{	
			 GetComponent<AudioSource>().clip = BgSound;
			if(!GetComponent<AudioSource>().isPlaying)
			{
				
		    GetComponent<AudioSource>().clip = BgSound;
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().volume=1f;
			}
		}
	}
	
	void  OnEnable()
	{
		PRIDALINExitPopupInteraction.HomeViewStarted();
		Plane_Title();
		// Both branches call CheckSound; they differ only in whether ps is shown.
		if(SoundCount)
		{
			ps.SetActive(true);
			CheckSound();
		}
		else
		{	
			ps.SetActive(false);
			CheckSound();
		}
		
		
		
		SysLang=Application.systemLanguage.ToString();
	// Each language maps to a TitleArray slot; index 0 is not used here, and any unlisted language
	// falls back to slot 2, the same as English.
	switch (SysLang)
	{
	case "Chinese":
		{
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[1];
			break;
		}
	case "English":
		{
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[2];
			break;
		}
	case "French":
		{
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[3];
			break;
		}
	case "Japanese":
		{
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[4];
			break;
		}	
	case "Russian":
		{
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[5];
			break;
		}
	case "Spanish":
		{
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[6];
			break;
		}
	default:
		{
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[2];
			break;
		}
	}
		// Clears the lock that Plane_Title set above, so a tap on the title right after enabling
		// can play the sound again.
		waitForTitle = false;
		
		eye_animation.StartAnimation();
		Share_back=0;
		MoreButtonManager.instance.SetMoreButton(moreBtnRenderr);
		
		PRIDALIN.Promotion.PRIDALINPromotion.Instance.AtGameStart();
		
		
		
	}
	void Update()
	{
		this.ProcessInput(maincamera);
		if(InputX.GetMouseButtonDown(0))
		{
			RaycastHit hit = new RaycastHit ();
			if (Physics.Raycast (Camera.main.ScreenPointToRay (InputX.mousePosition), out hit)) {
				s1="Plane_";
				s2=hit.collider.gameObject.name;
				// Every clickable collider name must match a Plane_ method on this class.
				s=s1+s2;
				Invoke(s,0);
			}				
		}
		if(InputX.GetKeyUp(KeyCode.Escape))
		{			
			// On the share or bug screen, Escape goes back home instead of toggling the exit
			// popup.
			if(Share_back == 1)
			{
				Action_Home();
			}
			else if(Share_back == 2)
			{
				Action_Back_Bug_Reported();
			}
			else
			{
				if(!Once_Down)
				{
					// Input stays off for 1.1 s, slightly longer than the 1 s slide, and
					// InputEnabledPopUp turns it back on.
					InputX.enabled=false;
					// y 1 puts the popup at the home camera's height, in view; y 26 in the other
					// branch moves it out of view.
					Animation2D.DoAnimate(Exitpop_screen,new Vector3(-200f,1f,-9f),Animation2D.AnimationMode.LocalPosition,false,0f,exitpop_curve,1f, new Vector3(1f,1f,1f));
					Once_Down=true;
					Invoke("InputEnabledPopUp",1.1f);
				}
				else
				{
					InputX.enabled=false;
					Animation2D.DoAnimate(Exitpop_screen,new Vector3(-200f,26f,-9f),Animation2D.AnimationMode.LocalPosition,false,0f,exitpop_curve,1f, new Vector3(1f,1f,1f));
					Once_Down=false;
					Invoke("InputEnabledPopUp",1.1f);
				}
				
				
			}
		}
	}
	void InputEnabledPopUp()
	{
		InputX.enabled=true;
	}
	
	void OnDisable()
	{
		eye_animation.StopAnimation();
	}
		
	#endregion
	
	#region Plane click
	void Plane_Title()
	{
		// waitForTitle blocks a replay until TitleCompleted runs 1.5 s later.
		if(SoundCount && !waitForTitle)
		{
			GetComponent<AudioSource>().PlayOneShot(TitleSound,1);
			waitForTitle = true; 
			Invoke("TitleCompleted", 1.5F);
		}
	}
	
	void TitleCompleted()
	{
		waitForTitle = false;
	}
	public void Action_Play()
	{
		if(SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(BtnSound,1);
		}
		
		maincamera.transform.localPosition=new Vector3(-100f,1f,-10f);
		RefScript.HomeChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		// Disabling this script stops its Update, so the menu script alone handles input from
		// here.
		enabled =false;		
		RefScript.ScriptOfMenu.enabled=true;
		PRIDALINExitPopupInteraction.HomeViewEnded();
	}
		
	public void Action_SoundButton()
	{
		if(SoundCount){
			ps.SetActive(false);
		      SoundCount=false;
		CheckSound();}
		else{
			ps.SetActive(true);
		     SoundCount=true;
		    
		CheckSound();
			// The click plays only when sound is being turned on; turning it off is silent.
			GetComponent<AudioSource>().PlayOneShot(BtnSound,1);}
	}
	public void Action_Share()
	{
		if(SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(BtnSound,1);
		}
		PlayBtn.SetActive(false);
		ShareBtn.SetActive(false);
		SoundBtn.SetActive(false);
		BugButton.SetActive(false);
		ps.SetActive(false);
		ScoreBoard.SetActive(true);
		CoinDigit.text=ScoreMain.TotalCoin.ToString();
		StarDigit.text=ScoreMain.TotalStar.ToString();
		// Frees the previous screenshot texture before the share screen is shown again.
		if(ScreenShot)
			Destroy(ScreenShot);
		ShareScreenChild.SetActive(true);
		// The camera moves after 0.2 s, once the score board and digits are set.
		Invoke("GoToShareView",0.2f);
		Share_back=1;
	}
	void GoToShareView()
	{
	    maincamera.transform.localPosition = new Vector3(-400f,1f,-10f);
	}
	
	public void Action_Home()
	{
		if(SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(BtnSound,1);
			// The particle object returns only when sound is on, matching OnEnable.
			ps.SetActive(true);
		}
		PlayBtn.SetActive(true);
		BugButton.SetActive(true);
		ShareBtn.SetActive(true);
		SoundBtn.SetActive(true);
		Share_back=0;
		ScoreBoard.SetActive(false);
		maincamera.transform.localPosition=new Vector3(-200f,1f,-10f);
		ShareScreenChild.SetActive(false);
	}
	
	public void Action_Bug_Reporter_button()
	{
		if(SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(BtnSound,1);
		}
		maincamera.transform.localPosition=new Vector3(-500f,1f,-10f);
		Share_back=2;
	}
	public void Action_Back_Bug_Reported()
	{
		if(SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(BtnSound,1);
		}
		maincamera.transform.localPosition=new Vector3(-200f,1f,-10f);
		Share_back=0;
	}
			
	public void Action_YES()
	{
		Application.Quit();
	}
	
	public void Action_NO()
	{
		// Hides the popup like a second Escape press, but leaves input enabled.
		Animation2D.DoAnimate(Exitpop_screen,new Vector3(-200f,26f,-9f),Animation2D.AnimationMode.LocalPosition,false,0f,exitpop_curve,1f, new Vector3(1f,1f,1f));
		Once_Down=false;
	}
	#endregion
}
