/*
 * Runs a reaction round. A tap inside the start quad starts two repeating draws: one picks the
 * mouse's colour image every 2.5 s and the other picks a colour word every 2 s. When the two
 * indices agree, both draws stop and a one-second clock runs. Tapping the mouse while that clock
 * runs completes the level and sends the elapsed milliseconds to the score script; tapping
 * earlier, or letting the clock reach one second, shows the failed text. OneTimeCalled keeps the
 * first outcome final until ResetRound() clears it, and Escape acts according to Back_no.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;


public class Game12_script : MonoBehaviour
{
	
		
		
		public Camera MainCamera;
	
		//text
		public string timer_string = "0.000";
		/// <summary>
		/// Indexed by name_code from Random.Range(0,6), so it needs at least six entries; a match
		/// compares that index with color_code, which indexes _Color_images.
		/// </summary>
		public string[] Color_names_string = {"Cyan","Olive","Red","Pink","Yellow","Blue"};
		public AllRefrence RefScript;
		public Transform circle_animate;
		public Material Mouse_color_mat;
		public TextMesh _Timer;
		public TextMesh _Timer_Shdw;
		public TextMesh Ready;
		public TextMesh Ready_shdw;
		public TextMesh lvl_failed;
		public TextMesh lvl_failed_shdw;
		public TextMesh _Color_text; 			//text w.r.t. the color name
		public TextMesh _Color_text_shdw;
	
	
		/// <summary>
		/// Indexed by color_code in 0..5, so at least six textures are needed.
		/// </summary>
		public Texture[] _Color_images;
	
		public bool onceReady;
		public bool started_the_timer;
		/// <summary>
		/// Every word draw sets it, and only a match or a tap clears it, so after the first word a
		/// later colour draw alone can also produce the match.
		/// </summary>
		public bool equal_checker;			 //correct choice
		/// <summary>
		/// True only from a match until the tap or timeout; it decides whether a tap completes or
		/// fails the round.
		/// </summary>
		public bool button_pressed_after_time;
		/// <summary>
		/// Seconds since the match; a value of 1 or more fails the round.
		/// </summary>
		public float Timer_value;
		public int color_code;
		public int name_code;
		
		public GameObject HintBoard;
		public Transform rectOriginal;
		/// <summary>
		/// Screen-space rectangle of rectOriginal, recomputed on each enable; only a press inside
		/// it starts the round.
		/// </summary>
		Rect R1;
		bool boardopen=false;
		public PRIDALINAnimationCurve bc;
	
		public AudioClip BtnSound;
		public AudioClip LevelCompletedSound;
		public AudioClip RattyTap;
		public AudioClip LevelFailedSound;
	
		bool OneTimeCalled;
	
		public TextMesh totalcointext;
		public TextMesh totalstartex;
		
		/// <summary>
		/// Escape target: 0 leaves to the menu, 1 leaves the score screen, 2 closes the help board.
		/// </summary>
		int Back_no=0;
		/// <summary>
		/// Blocks replay, menu, help and close while the board animates or after completion;
		/// OnEnable, ResetRound, stopboard, Action_MenuMainBtn and Action_ResetMainBtn clear it.
		/// </summary>
		public bool InputDisable=false;

	// Use this for initialization

	void Start () 
	{
	}
	
	void OnEnable()
	{

		Back_no = 0;
		InputDisable=false;
		TouchDragManager.Instance.SetCamera (MainCamera);
	
			// Shows whatever time is left in Timer_value, which is only zeroed by ResetRound(), so the
			// display is stale until a replay runs.
			timer_string = Timer_value.ToString("f3");
			boardopen=false;
			R1 = ScreenX.FindRectFromQuad(rectOriginal.transform,MainCamera);

			_Timer.text=timer_string;
			_Timer_Shdw.text=timer_string;

	
		OneTimeCalled = false;
			
		// Clears any Blinker still running so a fresh loop is the only one toggling the ready
		// text.
		StopAllCoroutines ();
		StartCoroutine ("Blinker");

		scoreboardcheck();
	}

	private void scoreboardcheck()
	{
		totalcointext.text=ScoreMain.TotalCoin.ToString();
		totalstartex.text=ScoreMain.TotalStar.ToString();
	}
	
	
	//blinking of ready text
	IEnumerator Blinker()
	{
		// The condition is tested only after the 0.2 s off phase, so each cycle lasts 0.3 s and
		// the loop ends with the text hidden.
		while(!onceReady)
		{
			Ready.GetComponent<Renderer>().enabled=true;
			Ready_shdw.GetComponent<Renderer>().enabled=true;
			yield return new WaitForSeconds(0.1f);
			Ready.GetComponent<Renderer>().enabled=false;
			Ready_shdw.GetComponent<Renderer>().enabled=false;
			yield return new WaitForSeconds(0.2f);
		}
	}
	
			
	void Update () 
	{
		this.ProcessInput(MainCamera);
	


		// Turns 0.1 degree per frame, so the spin speed follows the frame rate.
		circle_animate.Rotate (0, 0, 0.1f);
		//checking whether the timer flow is started or not
		if(!onceReady && InputX.GetMouseButtonDown(0) && !boardopen && R1.Contains(InputX.mousePosition))
		{
			// Both draws fire at once and then drift apart: words come at 0, 2, 4 s and colours at
			// 0, 2.5, 5 s.
			onceReady = true;
			InvokeRepeating ("Change_in_color_of_mouse", 0f, 2.5f);
			InvokeRepeating ("Change_in_text_above_the_head_of_mouse", 0f, 2f);
		}
		
		//checking for timer flow
		if (started_the_timer && !boardopen) 
		{
			// The clock pauses while the help board is open.
			Timer_value += Time.deltaTime;
			timer_string = Timer_value.ToString("f3");
			_Timer.text=timer_string;
			_Timer_Shdw.text=timer_string;
		}	
		
		//if timer value exceds 1 sec level unsuccessfull
		if(Timer_value>=1f && !OneTimeCalled) 
		{
			// Runs once per round because OneTimeCalled is set here; the display is pinned to
			// 1.000 because Timer_value can overshoot by a frame, e.g. 0.990 plus 0.017 gives
			// 1.007.
			button_pressed_after_time = false; 
			started_the_timer = false;
			_Timer.text="1.000"; 
			_Timer_Shdw.text="1.000"; 
			_Timer.color=Color.red;
			lvl_failed.GetComponent<Renderer>().enabled=true;
			lvl_failed_shdw.GetComponent<Renderer>().enabled=true;
			OneTimeCalled=true;
			if(Home_script.SoundCount){GetComponent<AudioSource>().PlayOneShot(LevelFailedSound, 1f);}
		}
		
		
		//when the color name matches the mouse color the timer starts
		if (equal_checker && color_code == name_code ) 
		{
			// Stops both colour and word changes so the matching pair stays on screen while the
			// second runs; a pending stopboard still runs.
			CancelInvoke("Change_in_color_of_mouse");
			CancelInvoke("Change_in_text_above_the_head_of_mouse");
			// Clearing the flag makes this block run once per match.
			equal_checker = false;
			started_the_timer = true; 
			button_pressed_after_time=true;
		}

		
		
		if (InputX.GetKeyUp (KeyCode.Escape)) 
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
	
	void Change_in_color_of_mouse()
	{
		// Casting the long tick count to int keeps only its low 32 bits.
		Random.seed = (int) System.DateTime.Now.Ticks;
		color_code=Random.Range(0,6);
		Mouse_color_mat.mainTexture = _Color_images [color_code];
	}
	
	void Change_in_text_above_the_head_of_mouse()
	{
		// Adds the clock to the last seed, so a word drawn in the colour's clock tick still differs.
		Random.seed += (int) System.DateTime.Now.Ticks;
		// The int overload of Range excludes 6, so name_code is 0..5.
		name_code=Random.Range(0,6);

		// Looks up the name in the list and shows its translation when one exists.
		_Color_text.text = PRIDALINLocalizationExtended.TranslateIfAvailable (Color_names_string[name_code]);
		_Color_text_shdw.text = PRIDALINLocalizationExtended.TranslateIfAvailable (Color_names_string[name_code]);
		equal_checker = true;
	}
	
	public void Action_Mouse_color_TouchDown()
	{
		// Only the first tap of a round counts; later taps are ignored until ResetRound() clears the
		// flag.
		if (!OneTimeCalled) 
		{
			OneTimeCalled = true;
			if(Home_script.SoundCount){GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);}
			
			//correct button should be selected 
			if (button_pressed_after_time) 
			{
				started_the_timer=false;
				// Cancels every pending Invoke on this behaviour, not only the two draws.
				CancelInvoke();
				equal_checker = false;
				Level_Completed ();
			} 
			else 
			{
				//wrong button is selected
				lvl_failed.GetComponent<Renderer>().enabled=true;
				lvl_failed_shdw.GetComponent<Renderer>().enabled=true;
				started_the_timer=false;
				CancelInvoke("Change_in_color_of_mouse");
				CancelInvoke("Change_in_text_above_the_head_of_mouse");
				equal_checker = false;
				if(Home_script.SoundCount){GetComponent<AudioSource>().PlayOneShot(LevelFailedSound, 1f);}
			}

		}
	}
	
	public void Action_Replay_TouchDown()
	{
		if(!InputDisable)
		{
			Back_no = 0;
			started_the_timer = false;
			ResetRound();
		}
	}
	
	/// <summary>
	/// Returns all round flags, the display and both codes to their pre-start values and restarts
	/// Blinker, so the next start tap begins a fresh round.
	/// </summary>
	void ResetRound()
	{
		InputDisable=false;
		CancelInvoke();
		scoreboardcheck();
		if(Home_script.SoundCount){GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);}		
		
		Timer_value = 0f;
		timer_string = "0.000";
		_Timer.text=timer_string;
		_Timer_Shdw.text=timer_string;
		_Timer.color=Color.black;
		OneTimeCalled = false;
		onceReady = false;
		button_pressed_after_time = false;
		_Color_text.text = "?";
		_Color_text_shdw.text = "?";
		equal_checker = false;
		lvl_failed.GetComponent<Renderer>().enabled=false;
		lvl_failed_shdw.GetComponent<Renderer>().enabled=false;
		name_code = 0;
		color_code = 0;
		
		StopCoroutine ("Blinker");
		StartCoroutine ("Blinker");
	}



	/// <summary>
	/// Leaving the game resets the round through the replay path, which skips the reset while
	/// InputDisable is true.
	/// </summary>
	void OnDisable()
	{
		Action_Replay_TouchDown ();
	}


	public void Action_Menu_TouchDown()
	{
		if(!InputDisable)
		{
			// Moves the camera to the menu at x = -100; setting enabled to false then runs
			// OnDisable and so the reset.
			MainCamera.transform.localPosition = new Vector3 (-100f, 1f, -10f);
			RefScript.MiniGame_12_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			enabled=false;
			RefScript.ScriptOfMenu.enabled=true;
			MenuScript.levelBoardNum=2;
		}
	}
	
	public void Action_Help_TouchDown()
	{
		
		// Input stays blocked for 0.55 s, just past the 0.5 s slide to z -3.5 and growth to full
		// scale, after which stopboard removes the finished animations.
		if(!boardopen && !InputDisable)
		{
			Back_no = 2;
			InputDisable=true;
			if(Home_script.SoundCount){GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);}
		
			boardopen=true;
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,  -3.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f, new Vector3(1f,1f,1f));
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(1f,1f,1f), Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f, new Vector3(1f,1f,1f));
			Invoke("stopboard",0.55f);
			
		}
	}
	void stopboard()
	{
		Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
		InputDisable=false;
	}
	
	public void Action_Close()
	{
		
		if(boardopen && !InputDisable)
		{
			Back_no = 0;
			InputDisable=true;
			if(Home_script.SoundCount){GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);}
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,  3.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f, new Vector3(1f,1f,1f));
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(0f,0f,0f), Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f, new Vector3(1f,1f,1f));
			Invoke("stopboard",0.55f);
			// Clearing boardopen as the close starts lets the clock and the start tap resume
			// during the 0.5 s shrink to zero scale.
			boardopen=false;
		}
	}
	
	void Level_Completed()
	{

		// Shows the score object at once but scores 0.5 s later; InputDisable keeps the buttons
		// off in between.
		InputDisable=true;
		Invoke("levelcompletesounds",0.5f);
	
		RefScript.ScoreChild.SetActive(true);
	}
	void levelcompletesounds()
	{
		Back_no = 1;
		if(Home_script.SoundCount){GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1f);}
		// The camera moves to the score view at x = -300.
		MainCamera.transform.localPosition = new Vector3 (-300f, 1f, -10f);
		float milliseconds = Timer_value * 1000;
		// Truncates to whole milliseconds: 0.4567 s gives 456.7, then 456; 11 and the two pref
		// keys are passed unchanged.
		milliseconds = (int)milliseconds;
		RefScript.ScriptOfScore.Star(milliseconds, 11, "star_prefs_game12", "score_prefs_game12");	
	}
	
	public void Action_MenuMainBtn()
	{
		// Clears the InputDisable that Level_Completed set, so later replay, menu and help calls
		// are not blocked.
		InputDisable=false;
		MainCamera.transform.localPosition = new Vector3 (-100f, 1f, -10f);
		RefScript.MiniGame_12_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		RefScript.ScriptOfGame12.enabled=false;
		RefScript.ScriptOfMenu.enabled=true;
		MenuScript.levelBoardNum=2;
	}
	
	public void Action_ResetMainBtn()
	{
		InputDisable=false;
		// Returns the camera to this game at x = 330; InputDisable is cleared first because
		// Action_Replay_TouchDown does nothing while it is set.
		MainCamera.transform.localPosition = new Vector3 (330f, 1f, -10f);
		RefScript.ScoreChild.SetActive(false);
		Action_Replay_TouchDown();
	}
}
