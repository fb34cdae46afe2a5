/*
 * Runs a timed cleaning round: after a tap inside the start area the clock runs, and dragging the
 * soap over three dirt patches fades each one until all are clear or 50 seconds pass.
 * Action_Soap_TouchDown begins a drag. While it lasts, each Update tests the pointer against the
 * patches' screen rectangles and lets DirtRemoving lower that patch's alpha, and the deactive
 * flags record cleared patches. Failure and completion share OneTimeCall, so only the first of
 * them runs in a round. OnEnable resets everything and is reused by replay.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class MiniGame24 : MonoBehaviour 
{
	
	public Camera MainCamera;
	public AllRefrence RefScript;
    public Transform circle_animate;

    public TextMesh _Timer;
    public TextMesh _Timer_shdw;
    public TextMesh Ready;
    public TextMesh Ready_shdw;
    public TextMesh Lvl_failed_textmesh;
    public TextMesh Lvl_failed_textmesh_shdw;
	string timer_string;
	float Timer_value;
	bool onceReady;
	bool started_the_timer;
	bool level_failed;
	public Transform Soap;
	/// <summary>
	/// Pointer position at drag start or at the last fade step; a patch fades only after the
	/// pointer has moved from it.
	/// </summary>
	Vector2 mousetemp;
	public GameObject[] dirt;
	/// <summary>
	/// Screen rectangles of the first three dirt objects, filled in OnEnable; r, dirt and deactive
	/// each need at least three elements.
	/// </summary>
	public Rect[] r;
	bool soapdrag;
	/// <summary>
	/// Set once a patch's alpha drops below 0.002; all three set completes the round.
	/// </summary>
	public bool[] deactive;
	bool GameFinish;
	public GameObject HintBoard;
	public Transform rectOriginal;
    Rect R1;
	bool boardopen;
	public PRIDALINAnimationCurve bc;
	public ParticleSystem ps;
	public AudioClip BtnSound;
    public AudioClip LevelCompletedSound;
    public AudioClip LevelFailedSound;
    public AudioClip RattyTap;
    public AudioClip BrushSound;
	bool OneTimeCall;
	public TextMesh totalcointext;
    public TextMesh totalstartex;
    public bool InputDisable;
	int Back_no;
	
	/// <summary>
	/// Start runs after the first OnEnable, so on the first round this SetCamera call replaces the
	/// MainCamera set there; later enables set MainCamera again.
	/// </summary>
	void Start()
	{
		TouchDragManager.Instance.Drag2DRectNormalized = new Rect(0f,0.1f,1f,1f);
		TouchDragManager.Instance.SetCamera(Camera.main);
	}
	void OnEnable()
	{
		InputDisable=false;
		Back_no=0;
		started_the_timer=false;
		onceReady = false;
		level_failed = false;
		Lvl_failed_textmesh.GetComponent<Renderer>().enabled = false;
		Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = false;
		OneTimeCall=false;
		GameFinish=false;
		boardopen=false;
		R1 = PRIDALIN.ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);
		TouchDragManager.Instance.SetCamera(MainCamera);
		// Puts the soap back at its fixed start position and registers it for dragging again,
		// since failure and completion remove the listener.
		Soap.localPosition= new Vector3 (3.547363f,-0.5604086f,2.181973f);
		Soap.AddDragListener();
		// Rectangles come from the current camera, so hit tests use where the patches appear on
		// screen when the round begins.
		for(int i=0; i<3;i++)
		{
			r[i]=PRIDALIN.ScreenX.FindRectFromQuad(dirt[i].transform, MainCamera);
		}
		deactive[0]=false;
		deactive[1]=false;
		deactive[2]=false;
		// Restores full alpha on every patch, undoing the fading from the last round.
		for(int j=0; j<3;j++)
		{
			DirtReset(dirt[j]);
		}
		Timer_value = 0.0f;
		timer_string = "0.000";
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");
		scoreboardcheck();
	}
	void scoreboardcheck()
	{
		totalcointext.text = ScoreMain.TotalCoin.ToString();
		totalstartex.text = ScoreMain.TotalStar.ToString();

	}
	/// <summary>
	/// Blinks the Ready text, 0.1 seconds on and 0.2 seconds off, until onceReady is set; it ends
	/// with the text hidden.
	/// </summary>
	IEnumerator Blinker()
	{
		do 
		{
			Ready.GetComponent<Renderer>().enabled = true;
			Ready_shdw.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.1f);
			Ready.GetComponent<Renderer>().enabled = false;
			Ready_shdw.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.2f);
			
		} while(onceReady==false);
		
	}
	
	void Update()
	{	
		this.ProcessInput(MainCamera);
		circle_animate.Rotate(0, 0, 0.1f);
		// Starts the clock on a tap inside R1 while the help board is closed.
		if(!onceReady && PRIDALIN.InputX.GetMouseButtonDown(0) && boardopen==false  && R1.Contains(InputX.mousePosition))
		{
			onceReady = true;
			level_failed = false;
			started_the_timer = true;
		}
		
		if (started_the_timer == true && !boardopen)
		{
			Timer_value += Time.deltaTime;
			timer_string = Timer_value.ToString ("f3"); 
			_Timer.text = timer_string;
			_Timer_shdw.text = timer_string;
		}
		
		// Failure also removes the soap's drag listener, so no more cleaning can happen after it.
		if (Timer_value >= 50 && OneTimeCall==false)
		{
			started_the_timer = false; 
			_Timer.text = "50.000"; 
			_Timer_shdw.text = "50.000"; 
			Lvl_failed_textmesh.GetComponent<Renderer>().enabled = true;
			Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = true;
			GameFinish = true;
			Soap.RemoveDragListener();
			OneTimeCall=true;
			if (Home_script.SoundCount)
			GetComponent<AudioSource>().PlayOneShot(LevelFailedSound, 1);
		}
		if(Timer_value < 50)
		{	
			_Timer.text = timer_string;
			_Timer_shdw.text = timer_string;
		}
		
		// Each frame of a drag tests the pointer against all three rectangles, and releasing the
		// button ends the drag.
		if(soapdrag)
		{
			for(int j=0;j<3;j++)
			{
				if(r[j].Contains(PRIDALIN.InputX.mousePosition) && soapdrag==true)
				{
					DirtRemoving(dirt[j],j);
				}
			}
			if(PRIDALIN.InputX.GetMouseButtonUp(0))
			{
				soapdrag=false;
			}
		}
		// Checked every frame. OneTimeCall makes completion run once, and because the failure path
		// also sets it, a round that timed out never completes.
		if(deactive[0]==true && deactive[1]==true && deactive[2]==true)
		{
			if(OneTimeCall==false)
			{
				started_the_timer = false; 
				Soap.RemoveDragListener();
				GameFinish = true;
				Level_Completed();
				OneTimeCall=true;
			}
		}
		// Any release stops the looping brush sound started by DirtRemoving.
		if(PRIDALIN.InputX.GetMouseButtonUp(0))
		{
			GetComponent<AudioSource>().clip=BrushSound;
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().Stop();
		}
		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			if(Back_no==0)
			{
				Action_Menu_TouchDown();
			}
			else if(Back_no==1)
			{
				Action_MenuMainBtn();
			}
			else if(Back_no==2)
			{
				Action_Close();
			}
		}
	}
		
	void OnDisable()
	{
	}
	public void Action_Replay_TouchDown()
	{
		if(!InputDisable)
		{
			Back_no=0;
			if (Home_script.SoundCount)
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
			OnEnable();
		}
	}
	
	/// <summary>
	/// Ignored once the round has ended. Recording the pointer means the first fade step waits
	/// until the pointer moves.
	/// </summary>
	public void Action_Soap_TouchDown()
	{
	if(!GameFinish)
	{
		if (Home_script.SoundCount)
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1);
		soapdrag=true;
		mousetemp=PRIDALIN.InputX.mousePosition;
	}
	}
	
	/// <summary>
	/// Lowers a patch's alpha by 0.03 on each call where the pointer has moved since the last step.
	/// From 1.0 it takes 34 steps, because 1 - 0.03 × 34 = -0.02 is the first value below 0.002.
	/// When the pointer rests over a patch, the else branch stops the brush sound and the
	/// particles.
	/// </summary>
	void DirtRemoving(GameObject dirty, int j)
	{
		if(mousetemp!=PRIDALIN.InputX.mousePosition && OneTimeCall==false)
		{
			if (Home_script.SoundCount)
			{
				GetComponent<AudioSource>().clip=BrushSound;
				// The brush sound is started, set to loop, only when sound is on and the source
				// reports it is not playing.
				if(GetComponent<AudioSource>().isPlaying==false)
				{
					GetComponent<AudioSource>().clip=BrushSound;
					GetComponent<AudioSource>().Play();
					GetComponent<AudioSource>().loop=true;
				}
			}
			ps.Play();
			Color dirttemp=dirty.GetComponent<Renderer>().material.color;
			float decrement=0.03f;
			dirttemp.a=dirttemp.a-decrement;
			
			dirty.GetComponent<Renderer>().material.color=dirttemp;
			mousetemp=PRIDALIN.InputX.mousePosition;
			if(dirttemp.a<0.002f)
			{	deactive[j]=true;  }
		}
		else
		{	
			GetComponent<AudioSource>().clip=BrushSound;
			GetComponent<AudioSource>().loop=false;
			GetComponent<AudioSource>().Stop();
			ps.Stop();
		}
	}
	
	void DirtReset(GameObject dir)
	{
		// Only alpha is set back to 1; the material's colour channels are kept.
		Color tempdir=dir.GetComponent<Renderer>().material.color;
		tempdir.a=1.0f;
		dir.GetComponent<Renderer>().material.color=tempdir;
	}
	/// <summary>
	/// Leaves for the menu the same way as the fruit game, using this game's child object.
	/// </summary>
	public void Action_Menu_TouchDown()
	{
		if(!InputDisable)
		{
			if (Home_script.SoundCount)
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
			MainCamera.transform.localPosition=new Vector3(-100.0f, 1.0f, -10.0f);
			RefScript.MiniGame_24_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			enabled=false;
			RefScript.ScriptOfMenu.enabled=true;
			MenuScript.levelBoardNum=3;
		}
	}
	
	/// <summary>
	/// The board opens over 0.5 seconds, and stopboard re-enables input after 0.55 seconds.
	/// </summary>
	public void Action_Help_TouchDown()
	{
		if(boardopen==false && !InputDisable)
		{
			Back_no=2;
			InputDisable = true;
			if (Home_script.SoundCount)
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
			boardopen=true;
			PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,-3.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, bc, 0.5f, new Vector3 (1, 1, 1));
			PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3 (1f, 1f, 1f), PRIDALIN.Animation2D.AnimationMode.LocalScale, false, 0, bc, 0.5f, new Vector3 (1, 1, 1));
			Invoke("stopboard",0.55f);
		}
	}
	
	void stopboard()
	{
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
		InputDisable=false;
	}
	
	/// <summary>
	/// boardopen clears immediately, so the clock resumes while the board is still closing.
	/// </summary>
	public void Action_Close()
	{
		if(boardopen==true && !InputDisable)
		{
			Back_no=0;
			InputDisable = true;
			if (Home_script.SoundCount)
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
			PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,3.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, bc, 0.5f, new Vector3 (1, 1, 1));
			PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3 (0f, 0f, 0f), PRIDALIN.Animation2D.AnimationMode.LocalScale, false, 0, bc, 0.5f, new Vector3 (1, 1, 1));
			Invoke("stopboard",0.55f);
			boardopen=false;
		}
	}
	
	/// <summary>
	/// Blocks input and shows the score child; sound and the score hand-off follow 0.5 seconds
	/// later.
	/// </summary>
	void Level_Completed()
	{
		InputDisable=true;
		Invoke ("levelcompletesounds",0.5f);
		RefScript.ScoreChild.SetActive(true);
	}
	
	void levelcompletesounds()
	{
		Back_no=1;
		if (Home_script.SoundCount)
		GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1);
		MainCamera.transform.localPosition=new Vector3(-300.0f, 1.0f, -10.0f);
		// Level Complete here
		
		float LastScore=(Timer_value*1000);
		LastScore = (int)LastScore;
		
		RefScript.ScriptOfScore.Star(LastScore,23,"star_prefs_game24","score_prefs_game24");//called from game to push score in the recent high
	}
	
	/// <summary>
	/// Has no InputDisable check, since completion leaves it set.
	/// </summary>
	public void Action_MenuMainBtn()
	{
		if (Home_script.SoundCount)
		GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
		InputDisable=false;
		MainCamera.transform.localPosition=new Vector3(-100.0f, 1.0f, -10.0f);
		RefScript.MiniGame_24_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		RefScript.ScriptOfGame24.enabled=false;
		RefScript.ScriptOfMenu.enabled=true;
		MenuScript.levelBoardNum=3;
	}
	/// <summary>
	/// Clears InputDisable first so that Action_Replay_TouchDown does not ignore the restart.
	/// </summary>
	public void Action_ResetMainBtn()
	{
		InputDisable=false;
		MainCamera.transform.localPosition=new Vector3(690.0f, 1.0f, -10.0f);
		RefScript.ScoreChild.SetActive(false);
		Action_Replay_TouchDown();
	}

}
