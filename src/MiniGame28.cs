/*
 * Runs one timed round. A press inside the ready quad starts a count-up timer, which pauses while
 * the hint board is open. The round is won when HeartCounter equals 30 and lost at 60 seconds.
 * Whichever comes first sets the OneTimeCall latch, so the other outcome is ignored. A win
 * animates the heart to its target, shows the score child, and 0.5 s later reports the time in
 * milliseconds to the score script. Escape is routed through Back_no, and the menu and replay
 * handlers move the camera and swap the active children.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;
public class MiniGame28 : MonoBehaviour {
	public PRIDALINAnimationCurve ac;		
	public AllRefrence RefScript;
	public Camera MainCamera;
	public Transform circle_animate ;
	public TextMesh _Timer , Ready, Lvl_failed_textmesh;
	public TextMesh _Timer_shdw , Ready_shdw, Lvl_failed_textmesh_shdw;
	string timer_string;
	float Timer_value;
	bool onceReady,started_the_timer;
	bool level_failed;

	/// <summary>
	/// Set on timeout or on a win, and cleared again at each OnEnable.
	/// </summary>
	public bool GameFinish;
	
	public Transform Handle1,Handle2,Heart,TargetHeart;
	public GameObject HeartShadow;
	
	/// <summary>
	/// The win check needs exactly 30, and OnEnable resets the counter to 0.
	/// </summary>
	public int HeartCounter;
	
	public GameObject HintBoard;
	public Transform rectOriginal;
	Rect R1;
	bool boardopen;
	public PRIDALINAnimationCurve bc;
	public AudioClip BtnSound,LevelCompletedSound,LevelFailedSound,AirFill;		
	/// <summary>
	/// Latched by the first of timeout or win, and cleared only in OnEnable.
	/// </summary>
	bool OneTimeCall;	
	public TextMesh totalcointext,totalstartex;
	
	
	public bool InputDisable;
	/// <summary>
	/// Escape action: 0 opens the menu, 1 leaves from the score screen, 2 closes the hint board.
	/// </summary>
	int Back_no;
	//-------------------------End----------------------------	
	void Start () 
	{
		
	}
	
	void OnEnable ()
	{
		Back_no = 0;
		InputDisable = false;
		started_the_timer = false;
		onceReady=false;
		level_failed = false;
		// The start-tap rect is recomputed on each enable or replay, from the quad's projection
		// through MainCamera.
		R1= ScreenX.FindRectFromQuad(rectOriginal.transform,MainCamera);
		Lvl_failed_textmesh.GetComponent<Renderer>().enabled = false;
		Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = false;
		OneTimeCall =false;
		boardopen=false;
		
		// Heart, shadow and handle poses are hard-coded here because this class captures no start
		// positions.
		Animation2D.StopAndRemoveAllAnimations(Heart);
		Heart.localPosition=new Vector3(0,-1.097024f,0);
		Heart.localScale=new Vector3(2,2,4);
		HeartShadow.SetActive(true);
		HeartShadow.transform.localScale=new Vector3(1,0.5f,0.4253116f);
		Handle1.localPosition=new Vector3(-2.560486f,1.123477f,0.7428188f);
		Handle2.localPosition=new Vector3(2.338623f,1.123477f,0.7428188f);
		GameFinish=false;
		
		HeartCounter = 0;
		Timer_value = 0f;
		timer_string = "0.000";
		// Stopping first keeps a replay from running two blinkers at once.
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
	/// Shows the Ready label for 0.1 s and hides it for 0.2 s. Once onceReady is set, the loop
	/// exits at the end of the current cycle, so the label is left hidden.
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
	void OnDisable () {
		
	}

	void Update () 
	{
		this.ProcessInput(MainCamera);
		circle_animate.Rotate(0f, 0f, 0.1f);
		
		if (!onceReady)
		{
			// Only a press inside R1 with the hint board closed starts the round, and only once
			// per enable.
			if(InputX.GetMouseButtonDown(0) && !boardopen && R1.Contains(InputX.mousePosition) )
			{
				onceReady = true;
				level_failed=false;
				started_the_timer = true;
			}
		}

		// Time spent with the board open is not counted. The "f3" format rounds to three decimals,
		// so 12.3456 shows as "12.346".
		if(started_the_timer && !boardopen)
		{
			Timer_value+=Time.deltaTime;
			timer_string=Timer_value.ToString("f3");
			_Timer.text=timer_string;
			_Timer_shdw.text=timer_string;
		}
		// Past 60 seconds this fires once. No input is detached here, so only the OneTimeCall
		// guard keeps a later fill from counting as a win.
		if(Timer_value >= 60f && OneTimeCall ==false)
		{
			started_the_timer = false;
			_Timer.text="60.000";
			_Timer_shdw.text="60.000";
			Lvl_failed_textmesh.GetComponent<Renderer>().enabled = true;
			Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = true;
			
			GameFinish=true;
			OneTimeCall = true;
			if(Home_script.SoundCount)
		 		GetComponent<AudioSource>().PlayOneShot(LevelFailedSound);
		}
		// After the timeout the fixed "60.000" label stays instead of the running value.
		if (Timer_value < 60)
		{
			_Timer.text=timer_string;
			_Timer_shdw.text=timer_string;
		}
		
		
		//--------------
		if(HeartCounter == 30 && OneTimeCall ==false)
		{
			// Raising the counter to 31 makes the equality false, so this block can't match again
			// in later frames.
			HeartCounter++;
			started_the_timer = false;
			GameFinish=true;
			HeartShadow.SetActive(false);
			// The shadow is hidden first, then the heart moves to TargetHeart's local position
			// over 2.5 s.
			Animation2D.DoAnimate(Heart, TargetHeart.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0f,ac, 2.5F,new Vector3(1,1,1));
			OneTimeCall=true;
			Level_Completed();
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
	
	public void Action_Replay_TouchDown()
	{
		if(!InputDisable)
		{
		Back_no = 0;
		if(Home_script.SoundCount)		
		GetComponent<AudioSource>().PlayOneShot(BtnSound);
		// OnEnable is called directly to restart the round, because the component stays enabled.
		OnEnable();
		}
	}
	
	public void Action_Menu_TouchDown()
	{
		if(!InputDisable)
		{
			if(Home_script.SoundCount)
			GetComponent<AudioSource>().PlayOneShot(BtnSound);
			// The camera moves to the menu's fixed position before this game child is hidden and
			// the menu script is enabled.
			MainCamera.transform.localPosition = new Vector3(-100f, 1, -10);
			RefScript.MiniGame_28_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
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
				// Blocks further help, close and replay calls until stopboard runs.
				InputDisable = true;
				if(Home_script.SoundCount)
				GetComponent<AudioSource>().PlayOneShot(BtnSound);
				boardopen=true;
				Animation2D.DoAnimate(HintBoard.transform, new Vector3 (HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y, -3.5f), Animation2D.AnimationMode.LocalPosition, false, 0f,bc, 0.5F,new Vector3(1,1,1));
				Animation2D.DoAnimate(HintBoard.transform, new Vector3 (1,1,1), Animation2D.AnimationMode.LocalScale, false, 0f,bc, 0.5F,new Vector3(1,1,1));
				
				// Input stays disabled until the 0.5 s board animation has finished.
				Invoke ("stopboard",0.55f);
			}
		}
	}
	
	void stopboard()
	{
		// Runs 0.55 s after open or close and clears any board animation still in progress.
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
				Animation2D.DoAnimate(HintBoard.transform, new Vector3 (HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y, 3.5f), Animation2D.AnimationMode.LocalPosition, false, 0f,bc, 0.5F,new Vector3(1,1,1));
				Animation2D.DoAnimate(HintBoard.transform, new Vector3 (0,0,0), Animation2D.AnimationMode.LocalScale, false, 0f,bc, 0.5F,new Vector3(1,1,1));
				Invoke ("stopboard",0.55f);
				// Cleared at once, so the timer resumes while the board is still closing.
				boardopen=false;
			}
		}
	}
	//--
	void Level_Completed()
	{
		// The score child appears now. The sound, camera move and score report follow 0.5 s later
		// through Invoke, and input stays disabled in between.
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
		// The score is the elapsed time in whole milliseconds, so 20.5 s becomes 20500.
		float Star=Timer_value*1000;
		// The cast truncates rather than rounds, so 20.5009 s gives 20500.
		Star=(int)(Star);
		RefScript.ScriptOfScore.Star (Star,27,"star_prefs_game28","score_prefs_game28");
	}
	
	public void Action_MenuMainBtn () {
		if(Home_script.SoundCount)		
		GetComponent<AudioSource>().PlayOneShot(BtnSound);
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3(-100f, 1, -10);		
		RefScript.MiniGame_28_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		// Disabled through the RefScript reference rather than through this component's own
		// enabled flag.
		RefScript.ScriptOfGame28.enabled=false;
		RefScript.ScriptOfMenu.enabled=true;
		MenuScript.levelBoardNum=4;
		
	}
	public void Action_ResetMainBtn () {
		
		InputDisable = false;
		// Re-enables input before calling the replay handler, because that handler ignores the
		// call while InputDisable is true.
		MainCamera.transform.localPosition = new Vector3(810f, 1, -10);		
		RefScript.ScoreChild.SetActive(false);
		// Input is re-enabled first, because the replay handler is ignored while InputDisable is
		// true.
		Action_Replay_TouchDown();
	}
	
	
	
	//----------
}
