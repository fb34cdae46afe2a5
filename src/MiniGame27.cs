/*
 * Runs a timed drag puzzle in which, after a tap inside a start area, the player must drag five
 * rats onto a floor target within 50 seconds. OnEnable resets the state, gives each rat a random
 * texture, slides the rat group in and starts a blinking prompt. Update then advances the timer
 * and measures each rat's distance to the floor every frame. It also returns released rats toward
 * their start spots and routes the Escape key by Back_no. Timeout and win share the OneTimeCall
 * latch, so only the first of them fires, and a win sends the elapsed time to the score screen
 * after half a second.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;
public class MiniGame27 : MonoBehaviour {
	public   PRIDALINAnimationCurve ac;		
	public AllRefrence RefScript;
	public Camera MainCamera;
	public Transform circle_animate ;
	public TextMesh _Timer , Ready, Lvl_failed_textmesh;
	public TextMesh _Timer_shdw , Ready_shdw, Lvl_failed_textmesh_shdw;
	string timer_string;
	float Timer_value;
	/// <summary>
	/// onceReady ends both the Blinker loop and the start-tap check; started_the_timer gates the
	/// timer's advance.
	/// </summary>
	bool onceReady,started_the_timer;
	bool level_failed;
	
	public GameObject[] Rat;
	public Vector3[] InitialPos;
	public Transform Floor;
	/// <summary>
	/// One flag per rat, recomputed every frame: true while that rat is within 2.5 units of Floor.
	/// </summary>
	public bool[] RatGetpos; 
	
	/// <summary>
	/// 0 means no rat is held; 1 to 5 map to Rat[0] to Rat[4] and are set by the
	/// Action_RatN_TouchDown handlers.
	/// </summary>
	int DragNo=0;
	float dist1,dist2,dist3,dist4,dist5;
	bool Gamefinish;
	public Transform AllRatTarget,AllRat;
	public Texture[] ratcolor;
	public Material[] RatMat;
	public GameObject HintBoard;
	public Transform rectOriginal;
	Rect R1;
	bool boardopen;
	public   PRIDALINAnimationCurve bc;
	public AudioClip BtnSound,LevelCompletedSound,LevelFailedSound,RattyTap;
	/// <summary>
	/// Latch shared by the timeout and win branches of Update; only OnEnable clears it.
	/// </summary>
	bool		OneTimeCall;	
	public TextMesh totalcointext,totalstartex;
	
	
	public bool InputDisable;
	/// <summary>
	/// Selects the Escape action: 0 opens the menu, 1 presses the score screen's main button, 2
	/// closes the hint board.
	/// </summary>
	int Back_no;
	//-------------------------End----------------------------	
	void Start () 
	{
		
		// Unity runs Start after the first OnEnable and only once, so the home positions are
		// wherever the rats sit at first activation.
		initial_mousepos();
	}
	
	void OnEnable ()
	{
		InputDisable = false;
		Back_no = 0;
		started_the_timer = false;
		onceReady=false;
		// The start-tap rectangle is recomputed on each enable from the quad's on-screen bounds.
		R1= ScreenX.FindRectFromQuad(rectOriginal.transform,MainCamera);
		level_failed = false;
		Lvl_failed_textmesh.GetComponent<Renderer>().enabled = false;
		Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = false;
		TouchDragManager.Instance.SetCamera(MainCamera);
		boardopen=false;
		OneTimeCall =false;
		Gamefinish=false;
		RatGetpos[0]=false;
		RatGetpos[1]=false;
		RatGetpos[2]=false;
		RatGetpos[3]=false;
		RatGetpos[4]=false;
		
		// Stopping the group's tweens first keeps a leftover animation from overriding the reset
		// to the origin.
		Animation2D.StopAndRemoveAllAnimations(AllRat);
		AllRat.transform.localPosition=new Vector3(0,0,0);
		
		Animation2D.DoAnimate(AllRat, AllRatTarget.localPosition, Animation2D.AnimationMode.LocalPosition, true, 0F,ac, 0.3F,new Vector3(1,1,1));
		
		


		for(int i=0;i<5;i++)
		   {
			// The integer Random.Range excludes its maximum, so myrat is 0 or 1 and only the first
			// two textures are used.
			int myrat=Random.Range(0,2);
		    RatMat[i].mainTexture=ratcolor[myrat];
			}


		

		DragNo = 0;
		Timer_value = 0f;
		timer_string = "0.000";
		// Stopping by name first keeps a replay, which calls OnEnable again, from running two
		// Blinker loops at once.
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");
		scoreboardcheck();
	}
	void scoreboardcheck()
	{
		totalcointext.text=ScoreMain.TotalCoin.ToString();
		totalstartex.text=ScoreMain.TotalStar.ToString();
	}
	/// <summary>
	/// Shows the prompt for 0.1 s and hides it for 0.2 s; the condition is tested after each cycle,
	/// so it runs at least once and ends hidden.
	/// </summary>
	IEnumerator Blinker () {
		do
		{
			Ready.GetComponent<Renderer>().enabled = true;
			Ready_shdw.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(.1f);
			Ready.GetComponent<Renderer>().enabled = false;
			Ready_shdw.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(.2F);
		} while (!onceReady);
	}

	void Update () 
	{
		this.ProcessInput(MainCamera);
		circle_animate.Rotate(0f, 0f, 0.1f);
		
		if (!onceReady)
		{
			// Play starts only on a press inside R1 while the hint board is closed; drag listeners
			// are attached here, so rats can't be dragged before that.
			if(InputX.GetMouseButtonDown(0) && !boardopen && R1.Contains(InputX.mousePosition) )
			{
				onceReady = true;
				level_failed=false;
				started_the_timer = true;
				for(int i=0;i<5;i++)
				{
				Rat[i].transform.AddDragListener();
				}
			}
		}

		// The timer pauses while the hint board is open.
		if(started_the_timer && !boardopen)
		{
			Timer_value+=Time.deltaTime;
			timer_string=Timer_value.ToString("f3");
			_Timer.text=timer_string;
			_Timer_shdw.text=timer_string;
		}
		
		// This runs before the win check, so if both conditions hold in one frame the loss takes
		// the latch. For example, Timer_value 50.01 is shown as "50.000".
		if(Timer_value >= 50f && OneTimeCall ==false)
		{
			started_the_timer = false;
			_Timer.text="50.000";
			_Timer_shdw.text="50.000";
			Lvl_failed_textmesh.GetComponent<Renderer>().enabled = true;
			Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = true;
			
			for(int i=0;i<5;i++)
				{
				Rat[i].transform.RemoveDragListener();
				Animation2D.StopAndRemoveAllAnimations(Rat[i].transform);
				}
			Animation2D.StopAndRemoveAllAnimations(AllRat);
			Gamefinish=true;
			OneTimeCall = true;
			if(Home_script.SoundCount)
		 	GetComponent<AudioSource>().PlayOneShot(LevelFailedSound);
		}
		// Once the limit is reached this no longer runs, so the forced "50.000" isn't overwritten
		// by the stale timer_string.
		if (Timer_value < 50)
		{
			_Timer.text=timer_string;
			_Timer_shdw.text=timer_string;
		}
		
		
		//--------------
		
		dist1=Vector3.Distance (Rat[0].transform.localPosition,Floor.localPosition);
		dist2=Vector3.Distance (Rat[1].transform.localPosition,Floor.localPosition);
		dist3=Vector3.Distance (Rat[2].transform.localPosition,Floor.localPosition);
		dist4=Vector3.Distance (Rat[3].transform.localPosition,Floor.localPosition);
		dist5=Vector3.Distance (Rat[4].transform.localPosition,Floor.localPosition);
		
		// Strict comparison: a distance of 2.4 counts as placed, while 2.5 does not.
		if(dist1 < 2.5f)
		{
			RatGetpos[0]=true;
		}
		else
		{
			RatGetpos[0]=false;
		}
		if(dist2 < 2.5f)
		{
			RatGetpos[1]=true;
		}
		else
		{
			RatGetpos[1]=false;
		}
		if(dist3 < 2.5f)
		{
			RatGetpos[2]=true;
		}
		else
		{
			RatGetpos[2]=false;
		}
		
		if(dist4 < 2.5f)
		{
			RatGetpos[3]=true;
		}
		else
		{
			RatGetpos[3]=false;
		}
		
		if(dist5 < 2.5f)
		{
			RatGetpos[4]=true;
		}
		else
		{
			RatGetpos[4]=false;
		}
		
		
		// All five rats must be in range in the same frame; one rat drifting out clears its flag
		// on the next frame.
		if(RatGetpos[0]== true && RatGetpos[1]== true && RatGetpos[2]== true && RatGetpos[3]== true && RatGetpos[4]== true && OneTimeCall ==false)
		{
			Gamefinish=true;
			started_the_timer=false;
			
			for(int i=0;i<5;i++)
				{
				Rat[i].transform.RemoveDragListener();
				Animation2D.StopAndRemoveAllAnimations(Rat[i].transform);
				}
			
			Animation2D.StopAndRemoveAllAnimations(AllRat);
			
			OneTimeCall=true;
			Level_Completed();
		}
		
		//-----------------
		
		//touch handle
		
		switch(DragNo)
		{
			case 0:
			break;
			
			case 1:
			
			// Any press release returns the held rat toward InitialPos. DragNo is cleared so the
			// return is issued once per drag.
			if(InputX.GetMouseButtonUp(0))
				{
				DragNo=0;
				Animation2D.DoAnimate(Rat[0].transform, InitialPos[0], Animation2D.AnimationMode.LocalPosition, false, 3f,ac, 1F,new Vector3(1,1,1));
				}
			
				
			break;
			
			
			case 2:
			
			if(InputX.GetMouseButtonUp(0))
				{
				DragNo=0;
				Animation2D.DoAnimate(Rat[1].transform, InitialPos[1], Animation2D.AnimationMode.LocalPosition, false, 3f,ac, 1F,new Vector3(1,1,1));
				}
			
				
			break;		
			
			case 3:
			
			if(InputX.GetMouseButtonUp(0))
				{
				DragNo=0;
				Animation2D.DoAnimate(Rat[2].transform, InitialPos[2], Animation2D.AnimationMode.LocalPosition, false, 3f,ac, 1F,new Vector3(1,1,1));
				}
			
				
			break;	
			
			
			case 4:
			
			if(InputX.GetMouseButtonUp(0))
				{
				DragNo=0;
				Animation2D.DoAnimate(Rat[3].transform, InitialPos[3], Animation2D.AnimationMode.LocalPosition, false, 3f,ac, 1F,new Vector3(1,1,1));
				}
			
				
			break;	
			
			
			case 5:
			
			if(InputX.GetMouseButtonUp(0))
				{
				DragNo=0;
				Animation2D.DoAnimate(Rat[4].transform, InitialPos[4], Animation2D.AnimationMode.LocalPosition, false, 3f,ac, 1F,new Vector3(1,1,1));
				}
			
				
			break;	
		}
		
		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			if(Back_no == 0)
			{
				Action_Menu_TouchDown();
			}
			else if (Back_no == 1)
			{
				Action_MenuMainBtn();
			}
			else if (Back_no == 2)
			{
				Action_Close();
			}
		}
	}//Update end
	
	//---------------------------------------------------------------------------------------
	void initial_mousepos()
	{
		for(int i=0;i<5;i++)
		{
			InitialPos[i]=Rat[i].transform.localPosition;
		}
	}
	void OnDisable () 
	{
		ResetMouse();
	}
	/// <summary>
	/// Stops each rat's tweens, puts it back at its home spot and detaches dragging; it runs on
	/// disable and before a replay.
	/// </summary>
	void ResetMouse()
	{
		for(int i=0;i<5;i++)
		{
				Animation2D.StopAndRemoveAllAnimations(Rat[i].transform);
				Rat[i].transform.localPosition = InitialPos[i];
				Rat[i].transform.RemoveDragListener();
		}
	}
	public void Action_Replay_TouchDown()
	{
		if(!InputDisable)
		{
		Back_no = 0;
		if(Home_script.SoundCount)		
		GetComponent<AudioSource>().PlayOneShot(BtnSound);
		ResetMouse();
		// Calling OnEnable directly repeats the full reset, including new textures and a restarted
		// prompt.
		OnEnable();
		}
	}
	public void Action_Rat1_TouchDown()
	{
		if(!Gamefinish)
		{
		if(Home_script.SoundCount)
		GetComponent<AudioSource>().PlayOneShot(RattyTap);
		
		DragNo=1;
		}
	}
	public void Action_Rat2_TouchDown()
	{
		if(!Gamefinish)
		{
		if(Home_script.SoundCount)		
		GetComponent<AudioSource>().PlayOneShot(RattyTap);
		
		DragNo=2;
		}
	}
	public void Action_Rat3_TouchDown()
	{
		if(!Gamefinish)
		{
		if(Home_script.SoundCount)		
		GetComponent<AudioSource>().PlayOneShot(RattyTap);
		
		DragNo=3;
		}
	}
	public void Action_Rat4_TouchDown()
	{
		if(!Gamefinish)
		{
		if(Home_script.SoundCount)		
		GetComponent<AudioSource>().PlayOneShot(RattyTap);
		
		DragNo=4;
		}
	}
	public void Action_Rat5_TouchDown()
	{
		if(!Gamefinish)
		{
		if(Home_script.SoundCount)		
		GetComponent<AudioSource>().PlayOneShot(RattyTap);
		
		DragNo=5;
		}
	}
	
	public void Action_Menu_TouchDown()
	{
		if(!InputDisable)
		{
			if(Home_script.SoundCount)
			GetComponent<AudioSource>().PlayOneShot(BtnSound);
			// The camera is moved before the game and menu children are swapped.
			MainCamera.transform.localPosition = new Vector3(-100f, 1, -10);
			RefScript.MiniGame_27_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			// Disabling this component triggers OnDisable, which resets the rats.
			enabled = false;
			RefScript.ScriptOfMenu.enabled=true;
			MenuScript.levelBoardNum=4;
		}
	}
	public void Action_Help_TouchDown()
	{
		if(!boardopen)
		{
			if(!InputDisable)
			{
				Back_no = 2;
				InputDisable = true;
				if(Home_script.SoundCount)
				GetComponent<AudioSource>().PlayOneShot(BtnSound);
				boardopen=true;
				// Opens the board by moving it to z -3.5 and scaling it to 1 over 0.5 s. Input
				// stays blocked until stopboard runs at 0.55 s, just after both tweens finish, and
				// clears them.
				Animation2D.DoAnimate(HintBoard.transform, new Vector3 (HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y, -3.5f), Animation2D.AnimationMode.LocalPosition, false, 0f,bc, 0.5F,new Vector3(1,1,1));
				Animation2D.DoAnimate(HintBoard.transform, new Vector3 (1,1,1), Animation2D.AnimationMode.LocalScale, false, 0f,bc, 0.5F,new Vector3(1,1,1));
				
				Invoke ("stopboard",0.55f);
			}
		}
	}
	
	void stopboard()
	{
		Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
		InputDisable = false;
	}
	
	public void Action_Close()
	{
		if(boardopen)
		{
			if(!InputDisable)
			{
				Back_no = 0;
				InputDisable = true;
				if(Home_script.SoundCount)		
				GetComponent<AudioSource>().PlayOneShot(BtnSound);
				// Mirrors the opening with z 3.5 and scale 0. boardopen is cleared at once, so the
				// timer resumes before the board has finished closing.
				Animation2D.DoAnimate(HintBoard.transform, new Vector3 (HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y, 3.5f), Animation2D.AnimationMode.LocalPosition, false, 0f,bc, 0.5F,new Vector3(1,1,1));
				Animation2D.DoAnimate(HintBoard.transform, new Vector3 (0,0,0), Animation2D.AnimationMode.LocalScale, false, 0f,bc, 0.5F,new Vector3(1,1,1));
				Invoke ("stopboard",0.55f);
				boardopen=false;
			}
		}
	}
	//--
	void Level_Completed()
	{
		// Blocks the replay, menu and help handlers until Action_MenuMainBtn or
		// Action_ResetMainBtn clears the flag.
		InputDisable = true;
		Invoke ("levelcompletesounds",0.5f);
		RefScript.ScoreChild.SetActive(true);
	}	
	void levelcompletesounds()
	{
		Back_no = 1;
		if(Home_script.SoundCount)
		GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound);
		MainCamera.transform.localPosition = new Vector3(-300f, 1, -10);
		// The score is in whole milliseconds, truncated: 12.3456 s becomes 12345.6, then 12345.
		float Star=Timer_value*1000;
		Star=(int)(Star);
		RefScript.ScriptOfScore.Star (Star,26,"star_prefs_game27","score_prefs_game27");
	}
	
	public void Action_MenuMainBtn () {
		if(Home_script.SoundCount)		
		GetComponent<AudioSource>().PlayOneShot(BtnSound);
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3(-100f, 1, -10);		
		RefScript.MiniGame_27_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		// This disables the instance held by RefScript rather than setting this component's own
		// flag.
		RefScript.ScriptOfGame27.enabled=false;
		RefScript.ScriptOfMenu.enabled=true;
		MenuScript.levelBoardNum=4;
		
	}
	public void Action_ResetMainBtn () {
		// The flag is cleared first because Action_Replay_TouchDown ignores calls while
		// InputDisable is set.
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3(780f, 1, -10);		
		RefScript.ScoreChild.SetActive(false);
		Action_Replay_TouchDown();
	}
	
	
	
	//----------
}
