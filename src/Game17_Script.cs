/*
 * Runs a timed drum mini-game: after a tap inside the Ready rect, the player drags the character
 * between two drums, and each arrival within 2 world units of the drum not struck last adds one to
 * counter. Update works out both distances, counts hits, advances the timer, and at 30 hits
 * freezes the round and calls Level_Completed. Half a second later, Level_Completed's invoke moves
 * the camera and passes the time in milliseconds to the score script. boardopen pauses timing and
 * counting while the help board is up, and InputDisable locks the buttons during board animations
 * and on the score screen. Replay, Reset and OnDisable all reach ResetRound through the
 * InputDisable gate, and Back_no picks what Escape does.
 */
using UnityEngine;
using PRIDALIN;
using System.Collections;

/// <summary>
/// Drum mini-game: the character is dragged back and forth between two drums. Thirty drum hits stop
/// the timer.
/// </summary>
public class Game17_Script : MonoBehaviour 
{
	public Camera MainCamera;
	public AllRefrence RefScript;
	/// <summary>
	/// World position captured in OnEnable and written back by ResetRound.
	/// </summary>
	public Vector3 Intial_mouse_pos ;
	public Transform circle_animate;
	public Transform Mouse;
	public Transform Drum_L;
	public Transform Drum_R;
	public GameObject wave_l,wave_r;
	/// <summary>
	/// Distance_1 is to the right drum and Distance_2 to the left one, both recomputed every frame.
	/// </summary>
	public float Distance_1, Distance_2 ;
	public TextMesh _Timer , _Timer_shdw ;
	public string timer_string= "0.000";
	public TextMesh Ready , Ready_shdw ;
	public bool onceReady;
	public bool started_the_timer;
	public float Timer_value;
	/// <summary>
	/// These record the drum struck last. After completion both are true, so neither branch in
	/// Update can count.
	/// </summary>
	public bool Left_side, right_side;
	public int counter;
	public GameObject HintBoard;
	public Transform rectOriginal;
	Rect R1;
	bool boardopen;
	public PRIDALIN.PRIDALINAnimationCurve bc;
	public AudioClip BtnSound;
	public AudioClip LevelCompletedSound;
	public AudioClip DrumSound;
	public TextMesh totalcointext , totalstartex ;
	public bool InputDisable ;
	/// <summary>
	/// 0 during play, 1 on the score screen, 2 while the help board is open.
	/// </summary>
	int Back_no ;

	public PRIDALIN.FramesAnimation eye ;

    void Start() 
	{
	}
	void OnEnable()
	{
		Back_no = 0 ; 
		InputDisable = false ; 

		PRIDALIN.TouchDragManager.Instance.SetCamera (MainCamera);
		timer_string = Timer_value.ToString("f3");
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;	
		// Stopping everything first means a second enable never leaves two Blinker loops running.
		StopAllCoroutines ();
		scoreboardcheck ();
		StartCoroutine("Blinker");
		boardopen = false;
		R1 = PRIDALIN.ScreenX.FindRectFromQuad (rectOriginal.transform, MainCamera );
	
		// The drag start spot is saved on every enable, so Replay returns the character to where
		// it stood when the game opened.
		Intial_mouse_pos = Mouse.position;
		eye.StartAnimation();
	}
	void scoreboardcheck()
	{
		totalcointext.text = ScoreMain.TotalCoin.ToString();	
		totalstartex.text = ScoreMain.TotalStar.ToString();
	}
	IEnumerator Blinker()
	{
		while(!onceReady)
		{
			Ready.GetComponent<Renderer>().enabled =true;
			Ready_shdw.GetComponent<Renderer> ().enabled = true;
			yield return new WaitForSeconds(0.1f);
			Ready.GetComponent<Renderer>().enabled =false;
			Ready_shdw.GetComponent<Renderer> ().enabled = false;
			yield return new WaitForSeconds(0.2f);
		}
	}
    void Update () 
	{
		this.ProcessInput(MainCamera);
		circle_animate.Rotate( 0,0,-0.1f);

		Distance_1 = Vector3.Distance(Mouse.position, Drum_R.position) ;
		Distance_2 = Vector3.Distance(Mouse.position, Drum_L.position) ;

		// Left_side and right_side make the player alternate: resting on one drum counts once, and
		// only reaching the other drum counts again. The 2.0 radius is in world units. Hits count
		// only while the timer runs, not before the Ready tap or while the hint board is open.
		if(started_the_timer && !boardopen && !right_side && Distance_1 < 2.0f)
		{
			counter ++;
			right_side = true;
			Left_side = false;
			if(Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot(DrumSound, 1.0f);
			}
			wave_r.SetActive(true);
			wave_l.SetActive(false);
		}
		else if(started_the_timer && !boardopen && !Left_side && Distance_2 < 2.0f)
		{
			counter ++;
			Left_side = true;
			right_side = false;
			if(Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot(DrumSound, 1.0f);
			}
			wave_r.SetActive(false);
			wave_l.SetActive(true);
		}

		// This check follows the drum checks, so a drum under the character on the start frame is
		// counted from the next frame on. The timer block below already adds this frame's time.
		if(!onceReady && PRIDALIN.InputX.GetMouseButtonDown (0) && !boardopen && R1.Contains(PRIDALIN.InputX.mousePosition))
		{
			onceReady = true;
			started_the_timer = true;
		}

		// Time adds up from frame deltas. At 60 fps each frame adds about 0.0167 s.
		if(started_the_timer && !boardopen)
		{
			Timer_value += Time.deltaTime;
			timer_string = Timer_value.ToString("f3");
			_Timer.text = timer_string;
			_Timer_shdw.text = timer_string;
		}

		// At exactly 30 the count jumps to 32 and both side flags are set, so neither drum can add
		// again and this block runs only once.
		if(counter  == 30 )
		{
			started_the_timer= false;
			counter = 32;
			Left_side = true;
			right_side = true;
			Mouse.GetComponent<Collider>().enabled = false;
			Level_Completed();
		}
		
		// With Back_no 0 on the 0.5 s before the score screen, Action_Menu_TouchDown is blocked
		// because Level_Completed has set InputDisable.
		if(PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
		{
			if(Back_no == 0)
			{
				Action_Menu_TouchDown();
			}
			else if(Back_no == 1)
			{
				Action_MenuMainBtn();
			}
			else if(Back_no == 2)
			{
				Action_Close();
			}
		}
	}
	public void Action_Replay_TouchDown()
	{
		// During a board animation or on the score screen this does nothing, and no state changes.
		if(!InputDisable)
		{
			Back_no = 0;
			started_the_timer= false;
			ResetRound();
		}
	}
	void ResetRound()
	{
		InputDisable = false;
		scoreboardcheck ();
		if(Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
		}		
		Timer_value = 0f;
		timer_string = "0.000";
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;
		counter = 0;
		Mouse.GetComponent<Collider>().enabled = true;
		wave_l.SetActive(false);
		wave_r.SetActive(false);
		Left_side = false;
		right_side = false;
		onceReady = false;
		Mouse.position = Intial_mouse_pos ;
		// Stopping by name before restarting keeps a still-running Blinker from being doubled.
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");
	}
	void OnDisable()
	{
		// Resets on leave. InputDisable skips the reset while the score screen is showing.
		Action_Replay_TouchDown();
		StopAllCoroutines();
		eye.StopAnimation();
	}
	public void Action_Menu_TouchDown()
	{
		if(!InputDisable)
		{
			MainCamera.transform.localPosition = new Vector3(-100f, 1.0f, -10f);
			RefScript.MiniGame_17_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			// Disabling runs OnDisable, which calls Replay. InputDisable is false here, so the
			// round resets before the menu shows.
			this.enabled = false;
			RefScript.ScriptOfMenu.enabled = true;
			MenuScript.levelBoardNum = 3;
		}
	}
	public void Action_Help_TouchDown()
	{
		if(!boardopen && !InputDisable)
		{
			Back_no = 2;
			// Buttons stay locked until stopboard runs 0.55 s later.
			InputDisable = true;
			if(Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
			}
			boardopen = true;
			PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x , HintBoard.transform.localPosition.y ,-3.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition , false,  0f, bc, 0.5f, new Vector3(1, 1,1));
			PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(1f, 1f, 1f), PRIDALIN.Animation2D.AnimationMode.LocalScale , false,  0f, bc, 0.5f, new Vector3(1, 1,1));
			Invoke("stopboard", 0.55f);
		}
	}

	/// <summary>
	/// Shared by opening and closing. It ends both tweens on the board and unlocks input.
	/// </summary>
	void stopboard()
	{
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
		InputDisable = false ; 
	}
	
	public void Action_Close()
	{
		if(boardopen && !InputDisable)
		{
			Back_no = 0;
			InputDisable = true;
			if(Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
			}
			PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x , HintBoard.transform.localPosition.y ,3.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition , false,  0f, bc, 0.5f, new Vector3(1, 1,1));
			PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(0f, 0f, 0f), PRIDALIN.Animation2D.AnimationMode.LocalScale , false,  0f, bc, 0.5f, new Vector3(1, 1,1));
			Invoke("stopboard", 0.55f);
			// The timer restarts as soon as the board begins to close, not when it finishes.
			boardopen = false;
		}
	}
	void Level_Completed()
	{
		// Locks Replay, Menu and Help from the last hit until a score-screen button clears it.
		InputDisable = true;
		Invoke("levelcompletesounds", 0.5f);
		// The score objects appear at once, while the camera only moves to them in
		// levelcompletesounds.
		RefScript.ScoreChild.SetActive(true);
	}
	void levelcompletesounds()
	{
		Back_no = 1;
		if(Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1.0f);
		}	
		MainCamera.transform.localPosition= new Vector3(-300f, 1.0f, -10f);
		// Milliseconds, rounded down. For example, 12.3456 s becomes 12345.
		float milliseconds = Timer_value*1000f;
		milliseconds = (int)milliseconds;	 
	
		RefScript.ScriptOfScore.Star(milliseconds , 16 , "star_prefs_game17"	 ,"score_prefs_game17");
	}
	public void Action_MenuMainBtn()
	{
		// InputDisable is cleared first, so when this component is later disabled, OnDisable's
		// Replay call passes the gate and the round is reset.
		InputDisable = false ; 
		MainCamera.transform.localPosition= new Vector3(-100f, 1.0f, -10f);
		RefScript.MiniGame_17_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		RefScript.ScriptOfGame17.enabled = false;
		RefScript.ScriptOfMenu.enabled = true;
		MenuScript.levelBoardNum = 3;
	}
	public void Action_ResetMainBtn()
	{
		// Clearing InputDisable here lets the Replay call below get past its gate and reset the
		// round.
		InputDisable = false ; 
		MainCamera.transform.localPosition= new Vector3(480f, 1.0f, -10f);
		RefScript.ScoreChild.SetActive(false);
		Action_Replay_TouchDown();
	}
}
