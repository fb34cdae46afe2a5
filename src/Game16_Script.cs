/*
 * Runs a timed tap-the-mouse mini game: once the player taps the Ready area, a timer counts up
 * until seven hits land on the mouse, and the time goes to the score script. Three coroutines
 * share the hole's transform. Auto_scale_up grows it every frame, Update stops that at scale 3 and
 * pops the mouse up, and Random_Position_generator moves the hole to a random spot, drops the
 * mouse, shrinks the hole and restarts both. The boardopen flag pauses the timer while the hint
 * board shows, and InputDisable locks the buttons during board animations and after completion.
 * Back_no records the open screen so that Escape picks the matching button action.
 */
using UnityEngine;
using PRIDALIN;
using System.Collections;

public class Game16_Script : MonoBehaviour 
{
	public Camera MainCamera;
	public AllRefrence RefScript;
	public Transform circle_animate;
	public TextMesh _Timer , _Timer_shdw ;
	/// <summary>
	/// Holds the timer text for both labels; "f3" gives three decimals, so 1.5 seconds shows as
	/// 1.500.
	/// </summary>
	public string timer_string= "0.000";
	public TextMesh Ready , Ready_shdw ;
	public bool onceReady;
	public bool started_the_timer;
	public bool hammer_bool;
	public bool stop_scale = true;
	public float Timer_value;
	public float X_range, Y_range;
	public int hit_counter;
	public Transform parent_Mouse_hole;
	public GameObject Mouse_cuttt;
	public PRIDALIN.PRIDALINAnimationCurve mouseUp_curve;
	public GameObject hammer;
	public PRIDALIN.PRIDALINAnimationCurve hammer_curve;
	public GameObject HintBoard;
	public Transform rectOriginal;
	/// <summary>
	/// Screen-space rectangle of the rectOriginal quad, set in OnEnable; only taps inside it start
	/// the round.
	/// </summary>
	Rect R1;
	bool boardopen;
	public PRIDALIN.PRIDALINAnimationCurve bc;
	public AudioClip BtnSound;
	public AudioClip LevelCompletedSound;
	public AudioClip HammerSound;
	public TextMesh totalcointext , totalstartex ;
	/// <summary>
	/// Escape target: 0 goes to the menu, 1 (score screen) uses the main menu button, and 2 (hint
	/// board open) closes the board.
	/// </summary>
	int Back_no ;
	public TextMesh hammer_baam_miss ;
	public bool button_clicked ; 
	/// <summary>
	/// Set while the hint board animates and after the level completes; the replay, menu, help and
	/// close actions do nothing while it is set.
	/// </summary>
	public bool InputDisable ;

    void Start () 
	{
	}
	void OnEnable()
	{
		Back_no = 0;
		InputDisable = false ; 
		
		PRIDALIN.TouchDragManager.Instance.SetCamera (MainCamera);
		timer_string = Timer_value.ToString("f3");
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;	
		// Stopping first and then restarting by name means a repeated OnEnable does not leave
		// duplicate loops.
		StopAllCoroutines ();
		scoreboardcheck ();
		StartCoroutine("Blinker");
		StartCoroutine("Random_Position_generator");
		StartCoroutine("Auto_scale_up");
		boardopen = false;
		R1 = PRIDALIN.ScreenX.FindRectFromQuad (rectOriginal.transform, MainCamera );
	}
	void scoreboardcheck()
	{
		totalcointext.text = ScoreMain.TotalCoin.ToString();	
		totalstartex.text = ScoreMain.TotalStar.ToString();
	}
	IEnumerator Blinker()
	{
		// The flag is checked only after the off phase, so the Ready text always ends hidden once
		// the round starts.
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
		// Turns 0.1 degree per frame, so the speed follows the frame rate.
		circle_animate.Rotate( 0,0,-0.1f);

		// Because hammer_bool is set here first, the same click also passes the hammer check
		// below, so the Ready tap swings the hammer too.
		if(!onceReady && PRIDALIN.InputX.GetMouseButtonDown (0) && !boardopen && R1.Contains(PRIDALIN.InputX.mousePosition))
		{
			onceReady = true;
			started_the_timer = true;
			hammer_bool = true;
		}
		if(started_the_timer && !boardopen)
		{
			Timer_value += Time.deltaTime;
			timer_string = Timer_value.ToString("f3");
			_Timer.text = timer_string;
			_Timer_shdw.text = timer_string;
		}

		// At 10 units per second the hole reaches 3 in about 0.3 s; stop_scale makes this fire
		// once per appearance, until Random_Position_generator sets it again.
		if(parent_Mouse_hole.localScale.x >=3f && stop_scale)
		{
			StopCoroutine("Auto_scale_up");
			stop_scale = false;
			Mouse_cuttt.SetActive(true);
			// Slides the mouse up to y 0.2779 in 0.1 s; Random_Position_generator later drops it
			// back to y 0.1507.
			PRIDALIN.Animation2D.DoAnimate(Mouse_cuttt.transform, new Vector3(0.01341926f, 0.2778867f,0.0420451f), PRIDALIN.Animation2D.AnimationMode.LocalPosition , false,  0f, mouseUp_curve, 0.1f, new Vector3(0, 0,0));
		}	

		if(hammer_bool && PRIDALIN.InputX.GetMouseButtonDown (0))
		{
			hammer.transform.position= MainCamera.ScreenToWorldPoint(PRIDALIN.InputX.mousePosition) + new Vector3(0.9f, 1f, 3f);
			StartCoroutine("Incoming_Hammer");

		}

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
	
	/// <summary>
	/// Swings the hammer to 30 degrees over 0.1 s, then hides it after 0.11 s and resets its
	/// rotation so the next swing starts level.
	/// </summary>
	public IEnumerator Incoming_Hammer()
	{

		hammer.SetActive(true);

		PRIDALIN.Animation2D.DoAnimate(hammer.transform, new Vector3(0f, 0f, 30f), PRIDALIN.Animation2D.AnimationMode.EulerAngles , false,  0f, hammer_curve, 0.1f, new Vector3(0f, 0, 1f));

		yield return new WaitForSeconds(0.11f);


		hammer.SetActive(false);
		hammer.transform.eulerAngles = Vector3.zero;

	}

	public IEnumerator Waiter_1()
	{
		
		yield return new WaitForSeconds(0.5f);

		StartCoroutine("Auto_scale_down");
	}
	/// <summary>
	/// Adds 0.2 × 50 × deltaTime to each axis, about 0.167 per frame at 60 fps, then waits a frame
	/// and starts a fresh copy of itself; StopCoroutine by name in Update ends the chain.
	/// </summary>
	public IEnumerator Auto_scale_up()
	{
		parent_Mouse_hole.localScale += new Vector3(0.2f, 0.2f, 0.2f)  * Time.deltaTime * 50;
		
		yield return new WaitForSeconds(0f);
		StartCoroutine("Auto_scale_up");
	}
	/// <summary>
	/// Each cycle picks a spot and waits 0.45 s, then drops the mouse. After 0.11 s it hides the
	/// mouse and shrinks the hole to zero, after another 0.11 s it moves the hole from z -1 to z 0,
	/// and after 0.3 s it restarts itself and the growth with the collider enabled again.
	/// </summary>
	public IEnumerator Random_Position_generator()
	{
		// The seed is reset before each Range call; the second adds the clock to the last seed, so
		// the X and Y picks come from different seeds even within one clock tick.
		Random.seed = (int) System.DateTime.Now.Ticks;
		X_range = Random.Range(-5.5f, 5.5f);
		Random.seed += (int) System.DateTime.Now.Ticks;
		// Y falls between -3 and 1.4, and X between -5.5 and 5.5.
		Y_range = Random.Range(1.4f, -3f);
		parent_Mouse_hole.localPosition = new Vector3(X_range, Y_range, -1f);


		yield return new WaitForSeconds(0.45f);
		PRIDALIN.Animation2D.DoAnimate(Mouse_cuttt.transform, new Vector3(0.01341926f, 0.1506968f,0.0420451f), PRIDALIN.Animation2D.AnimationMode.LocalPosition , false,  0f, mouseUp_curve, 0.1f, new Vector3(0, 0,0));
		
		yield return new WaitForSeconds(0.11f);
		Mouse_cuttt.SetActive(false);
		PRIDALIN.Animation2D.DoAnimate(parent_Mouse_hole, new Vector3(0f, 0f, 0f), PRIDALIN.Animation2D.AnimationMode.LocalScale , false,  0f, mouseUp_curve, 0.1f, new Vector3(0, 0,0));

		yield return new WaitForSeconds(0.11f);
		
		parent_Mouse_hole.localPosition = new Vector3(X_range, Y_range, 0f);
		
		yield return new WaitForSeconds(0.3f);
		stop_scale = true;
		StartCoroutine("Random_Position_generator");
		StartCoroutine("Auto_scale_up");
		Mouse_cuttt.GetComponent<Collider>().enabled = true;
	}
	public void Action_Mouse_cutt_TouchDown()
	{
		// A hit before the Ready tap does nothing, as the timer is not running yet.
		if(!onceReady) return;
		hit_counter ++;
		button_clicked = true ;
		// Stays off until Random_Position_generator finishes its cycle, so one appearance counts
		// as one hit.
		Mouse_cuttt.GetComponent<Collider>().enabled = false;
		
		if(Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(HammerSound, 1.0f);
		}

		// StopAllCoroutines halts the mouse cycle and the growth, so the hole stays where it was.
		if(hit_counter >= 7)
		{
			started_the_timer = false;
			StopAllCoroutines();
			hammer_bool = false;
			stop_scale = true;
             Level_Completed();
		}
	}
	public void Action_Replay_TouchDown()
	{
		if(!InputDisable)
		{
			// Back_no returns to 0 so that Escape again leads to the menu.
			Back_no = 0;
			started_the_timer = false;
			ResetRound();
		}
	}
	/// <summary>
	/// Restores the state before the Ready tap: the timer is at zero, the hole is hidden at scale
	/// zero and the flags are cleared. It then restarts the same three coroutines as OnEnable.
	/// </summary>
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
		hit_counter = 0;
		StopAllCoroutines();
		onceReady = false;
		hammer_bool = false;
		stop_scale = true;
		parent_Mouse_hole.localPosition = new Vector3 (0f, 0f, -2f);
		parent_Mouse_hole.localScale = Vector3.zero;
		hammer.SetActive(false);
		Mouse_cuttt.GetComponent<Collider>().enabled = true;
		StartCoroutine("Random_Position_generator");
		StartCoroutine("Auto_scale_up");
		StartCoroutine("Blinker");
	}
	void OnDisable()
	{
		// Resets the round only when InputDisable is clear; the StopAllCoroutines after it ends
		// the loops that the reset just started, and OnEnable starts them again.
		Action_Replay_TouchDown ();
		StopAllCoroutines();
	}
	public void Action_Menu_TouchDown()
	{
		if(!InputDisable)
		{
			MainCamera.transform.localPosition = new Vector3(-100f, 1.0f, -10f);
			
			
			
			RefScript.MiniGame_16_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			// Disabling this component runs OnDisable, which resets the round.
			this.enabled = false;
			RefScript.ScriptOfMenu.enabled = true;
			MenuScript.levelBoardNum = 2;
		}
	}
	public void Action_Help_TouchDown()
	{
		if(!boardopen && !InputDisable)
		{
			Back_no = 2;
			InputDisable = true;
			if(Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
			}
			boardopen = true;
			// Moves the board to z -3.5 and scales it to 1 over 0.5 s; stopboard runs at 0.55 s to
			// clear leftover animations and unlock input.
			PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x , HintBoard.transform.localPosition.y ,-3.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition , false,  0f, bc, 0.5f, new Vector3(1, 1,1));
			PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(1f, 1f, 1f), PRIDALIN.Animation2D.AnimationMode.LocalScale , false,  0f, bc, 0.5f, new Vector3(1, 1,1));
			Invoke("stopboard", 0.55f);
		}
	}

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
			
			// Mirrors the help animation, sending the board to z 3.5 and scale zero; boardopen
			// clears at once, so the timer resumes straight away.
			PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x , HintBoard.transform.localPosition.y ,3.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition , false,  0f, bc, 0.5f, new Vector3(1, 1,1));
			PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(0f, 0f, 0f), PRIDALIN.Animation2D.AnimationMode.LocalScale , false,  0f, bc, 0.5f, new Vector3(1, 1,1));
			Invoke("stopboard", 0.55f);
			boardopen = false;
		}
		
	}
	void Level_Completed()
	{
		InputDisable = true;
		// The score panel shows now, while the sound, the camera move and the scoring follow 0.5 s
		// later.
		Invoke("levelcompletesounds", 0.5f);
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
		// Truncated to whole milliseconds: 4.5678 s becomes 4567.8, then 4567.
		float milliseconds = Timer_value*1000f;
		milliseconds = (int)milliseconds;	 
	
		RefScript.ScriptOfScore.Star(milliseconds , 15 , "star_prefs_game16"	 ,"score_prefs_game16");
	}
	public void Action_MenuMainBtn()
	{
		// Cleared first because Level_Completed left it set, and Action_Replay_TouchDown, which
		// OnDisable calls, does nothing while it is set.
		InputDisable = false ; 
		MainCamera.transform.localPosition= new Vector3(-100f, 1.0f, -10f);
		
		RefScript.MiniGame_16_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		RefScript.ScriptOfGame16.enabled = false;
		RefScript.ScriptOfMenu.enabled = true;
		MenuScript.levelBoardNum = 2;
		
	}
	public void Action_ResetMainBtn()
	{
		InputDisable = false ; 
		// Cleared before the call to Action_Replay_TouchDown, which would otherwise be ignored
		// after Level_Completed.
		MainCamera.transform.localPosition= new Vector3(450f, 1.0f, -10f);
		RefScript.ScoreChild.SetActive(false);
		Action_Replay_TouchDown();
	}
}
