/*
 * Runs a reaction-time minigame. A tap inside the start rectangle stops the blinking prompt and
 * starts a hidden delay of 3 to 7 seconds, after which the mouse texture changes and a timer
 * starts. Action_Mice_Game1 fails the round if the mouse is hit before the change and completes it
 * with the elapsed time if it comes after. Reaching one second without a hit also fails.
 * OneTimeCalled, DontTouchMyButton, level_failed and the mouse collider keep each round to a
 * single outcome, and ResetRound restores them. Hint board, menu and score buttons share
 * InputDisable and Back_no with the Escape handling in Update.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Game1_Script : MonoBehaviour 
{
	//**********************************************************OBJECT***********************************************
	public Camera MainCamera;
	public AllRefrence RefScript;

	public Transform circle_animate;
	public GameObject Mice_game1;
	/// <summary>
	/// Disabled on every outcome and re-enabled by OnEnable and ResetRound.
	/// </summary>
	public Collider mousecollider;
	public Texture mice_color_change_game1;
	public Texture mice_default_color;
	//****************************************************TEXT AND OTHER STUFF FIELDS*********************************
	public TextMesh _Timer, _TimerShadow, Ready, ReadyShadow, Lvl_failed_textmesh, Lvl_failed_textmesh_Shdw;

	public string timer_string;
	/// <summary>
	/// random_color_changer holds the hidden delay in seconds, picked at each start.
	/// </summary>
	public float Timer_value, random_color_changer;
	/// <summary>
	/// level_failed is true during the hidden delay, so a hit then fails the round.
	/// </summary>
	public bool onceReady, started_the_timer, level_failed;
	//*********************************************************BOARD SCRIPT****************************************
	public GameObject HintBoard;
	public Transform rectOriginal;
	Rect R1;
	bool boardopen;
	public PRIDALINAnimationCurve bc;
	//*********************************************************SOUND CODE******************************************
	public AudioClip BtnSound,LevelFailedSound,LevelCompletedSound,RattyTap;
	//***************************************************MOUSE COLLIDER CONTROL LIKE LEAD-SNAKE*********************************************
	bool OneTimeCalled,DontTouchMyButton;
	//*************************************SCORE BOARD CODE**************************************************
	public TextMesh totalcointext,totalstartex;
	//*******************************************************


	public bool InputDisable=false;
//For Mouth Animation
	public PRIDALIN.FramesAnimation eye_animation;
	public Material Lips_mat;
	/// <summary>
	/// Index 1 is used on enable and reset, 3 after the start tap, 0 on failure and 2 on
	/// completion, so at least four textures are needed.
	/// </summary>
	public Texture2D[] Lips_Text; 
	//For Mouth Animation-End

//back button handling
	int Back_no=0;
//back button handling


	void Start ()
	{

	}

	void OnEnable()
	{
		Back_no = 0;
		TouchDragManager.Instance.SetCamera(MainCamera);
		OneTimeCalled = false;
		DontTouchMyButton = false;
		timer_string = "0.000";
//*****************************************************************************************
		scoreboardcheck();

		// Screen rectangle of the start quad, recomputed from the camera on each enable.
		R1 = ScreenX.FindRectFromQuad (rectOriginal.transform, MainCamera);
		boardopen = false;//to check when to close hint board
//*****************************************************************************************
		mousecollider.enabled = true;
		StopCoroutine ("Blinker");
		StartCoroutine ("Blinker");
		InputDisable = false;
		//For Mouth Animation
		eye_animation.StartAnimation ();
		Lips_mat.mainTexture = this.Lips_Text [1];
		//For Mouth Animation-End
	}
//*******************************************************************************************
	void scoreboardcheck()
	{

		//******************************************SCORE BOARD SCRIPT BEGINS***********************************************************
		//******************************************TOTAL SCORE COIN STAR***********************************************************

		totalcointext.text = ScoreMain.TotalCoin.ToString();
		totalstartex.text = ScoreMain.TotalStar.ToString();

		//*****************************************SCORE BOARD SCRIPT ENDS************************************************************


	}
//*******************************************************************************************
	IEnumerator Blinker()
	{
		// Shows 0.1 s, hides 0.2 s and checks onceReady only after the hidden phase, so the prompt
		// always ends hidden.
		while (!onceReady) 
		{
			Ready.GetComponent<Renderer> ().enabled = true;
			ReadyShadow.GetComponent<Renderer> ().enabled = true;
			yield return new WaitForSeconds (0.1f);
			Ready.GetComponent<Renderer> ().enabled = false;
			ReadyShadow.GetComponent<Renderer> ().enabled = false;
			yield return new WaitForSeconds (0.2f);
		}
	}
//*******************************************************************************************
	void OnButton()
	{
		DontTouchMyButton = true;
	}
	void Update ()
	{
		this.ProcessInput(MainCamera);
		circle_animate.Rotate (0, 0, 0.1f);
		// The round starts only on a fresh press inside R1, while not ready and with the board
		// closed.
		if (!onceReady && InputX.GetMouseButtonDown(0) && !boardopen && R1.Contains(InputX.mousePosition))
		{
			// The float overload can return any value from 3 to 7 seconds.
			random_color_changer = Random.Range (3.0f, 7.0f);
			onceReady = true;
			// Started by name so StopCoroutine("countdown") on an early hit or a replay can cancel
			// it.
			StartCoroutine ("countdown");
			level_failed = true;
			Invoke("OnButton",0.2f);

			//For Mouth Animation
			Lips_mat.mainTexture = this.Lips_Text [3];
			//For Mouth Animation-End
		}
		// Runs only after countdown sets started_the_timer, and pauses while the hint board is
		// open.
		if (started_the_timer && !boardopen) 
		{
			Timer_value = Timer_value + Time.deltaTime;
			timer_string = Timer_value.ToString ("f3");
			_Timer.text = timer_string;
			_TimerShadow.text = timer_string;

		}

		//***************************Game Play Login after 1 second gap starts***************************
		if (Timer_value >= 1f && !OneTimeCalled) 
		{
			OneTimeCalled = true;
			started_the_timer = false;
			// The timer can overshoot, for example to 1.016, so the display is forced to the
			// limit.
			_Timer.text = "1.000";
			_TimerShadow.text = "1.000";
			Lvl_failed_textmesh.GetComponent<Renderer> ().enabled = true;
			Lvl_failed_textmesh_Shdw.GetComponent<Renderer> ().enabled = true;
			mousecollider.enabled = false;
			if(Home_script.SoundCount)
			{
				GetComponent<AudioSource> ().PlayOneShot (LevelFailedSound, 1f);
			}

			//For Mouth Animation
			Lips_mat.mainTexture = this.Lips_Text [0];
			//For Mouth Animation-End
		}
		// After a failure or a completion this stops refreshing, leaving the fixed text in place.
		if (Timer_value < 1f) 
		{
			_Timer.text = timer_string;
			_TimerShadow.text = timer_string;
		} 
		//***************************Game Play Login after 1 second gap ends***************************
		if (InputX.GetKeyUp (KeyCode.Escape)) 
		{
			if (Back_no == 0) 
			{
				Action_Menu_TouchDown ();
			} else if (Back_no == 1) 
			{
				Action_MenuMainBtn ();
			} else if (Back_no == 2) 
			{
				Action_Close ();
			}
		}
	}
//*****************************************************************************************
	IEnumerator countdown()
	{
		yield return new WaitForSeconds (random_color_changer);
		// From here on a hit completes the round instead of failing it.
		level_failed = false;
		Mice_game1.GetComponent<Renderer> ().material.mainTexture = mice_color_change_game1;
		started_the_timer = true;
	}
//*****************************************************************************************
	public void Action_Mice_Game1()
	{
		// Ignores hits during the first 0.2 s after the start tap.
		if (DontTouchMyButton)
		{
			if (level_failed) 
			{
				// Cancels the pending change, so the texture never switches and the timer stays 0;
				// OneTimeCalled is set anyway.
				StopCoroutine ("countdown");
				level_failed = false;
				Lvl_failed_textmesh.GetComponent<Renderer> ().enabled = true;
				Lvl_failed_textmesh_Shdw.GetComponent<Renderer> ().enabled = true;
				mousecollider.enabled = false;
				OneTimeCalled = true;
				if(Home_script.SoundCount)
				{
					GetComponent<AudioSource> ().PlayOneShot (LevelFailedSound, 1f);
				}

				//For Mouth Animation
				Lips_mat.mainTexture = this.Lips_Text [0];
				//For Mouth Animation-End

			} 
			else 
			{
				// Freezing the timer keeps the measured reaction time for scoring.
				started_the_timer = false;
				// As on a failure, the collider goes off so a second tap cannot complete the level again.
				mousecollider.enabled = false;
				timer_string = Timer_value.ToString ("f3");
				Level_Completed ();
				if(Home_script.SoundCount)
				{
					GetComponent<AudioSource> ().PlayOneShot (RattyTap, 1f);
				}
			}
		}
	}

	public void Action_Replay_TouchDown()
	{
		if (!InputDisable) 
		{
			Back_no = 0;
			// Cancels a pending countdown so it cannot change the texture or start the timer after
			// the reset.
			StopCoroutine ("countdown");
			if(Home_script.SoundCount)
			{
				GetComponent<AudioSource> ().PlayOneShot (BtnSound, 1f);
			}
			ResetRound ();
		}

	}
	/// <summary>
	/// Puts back the idle lips, the flags, the failure text, the default texture, the collider, the
	/// timer and the prompt blink.
	/// </summary>
	void ResetRound()
	{
		//For Mouth Animation
		Lips_mat.mainTexture = this.Lips_Text [1];
		//For Mouth Animation-End

		InputDisable = false;
		OneTimeCalled = false;
		DontTouchMyButton = false;
		scoreboardcheck ();
		onceReady = false;
		level_failed = false;
		started_the_timer = false;
		Lvl_failed_textmesh.GetComponent<Renderer> ().enabled = false;
		Lvl_failed_textmesh_Shdw.GetComponent<Renderer> ().enabled = false;
		Mice_game1.GetComponent<Renderer> ().material.mainTexture = mice_default_color;
		mousecollider.enabled = true;
		Timer_value = 0;
		timer_string = "0.000";
		StopCoroutine ("Blinker");
		StartCoroutine ("Blinker");
	}
	void OnDisable()
	{
		// Resetting on disable makes the next enable start clean; this plays BtnSound when sound
		// is on and is skipped while InputDisable is true.
		Action_Replay_TouchDown ();
		eye_animation.StopAnimation ();
	}
//****************************************************************************************


	public void Action_Menu_TouchDown()
	{
		if (!InputDisable) 
		{
			MainCamera.transform.localPosition = new Vector3 (-100f, 1f, -10f);
			RefScript.MiniGame_1_Child.SetActive (false);
			RefScript.MenuChild.SetActive (true);
			this.enabled = false;
			RefScript.ScriptOfMenu.enabled = true;
			// Tells the menu which level board to show when it returns.
			MenuScript.levelBoardNum = 1;
		}
	}






	public void Action_Help_TouchDown()
	{
		if (!boardopen && !InputDisable) 
		{
			Back_no = 2;
			InputDisable = true;
			if(Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot (BtnSound, 1f);
			}
			boardopen = true;
			PRIDALIN.Animation2D.DoAnimate (HintBoard.transform, new Vector3 (HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, -3.5f), 
				Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f, new Vector3 (1f, 1f, 1f));
			PRIDALIN.Animation2D.DoAnimate (HintBoard.transform, new Vector3 (1f, 1f, 1f), Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f, new Vector3 (1f, 1f, 1f));
			// stopboard runs 0.6 s later, after the 0.5 s animation, to clear it and unlock input.
			Invoke ("stopboard", 0.6f);
		}
	}

	void stopboard()
	{
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations (HintBoard.transform);
		InputDisable=false;
	}
	public void Action_Close()
	{
		if (boardopen && !InputDisable) 
		{
			Back_no = 0;
			InputDisable = true;
			if(Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot (BtnSound, 1f);
			}
			PRIDALIN.Animation2D.DoAnimate (HintBoard.transform, new Vector3 (HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, 3.5f), 
				Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f, new Vector3 (1f, 1f, 1f));
			PRIDALIN.Animation2D.DoAnimate (HintBoard.transform, new Vector3 (0f, 0f, 0f), Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f, new Vector3 (1f, 1f, 1f));
			Invoke ("stopboard", 0.6f);
			// boardopen clears at once, so a start tap is accepted while the board is still
			// closing.
			boardopen = false;
		}
	}


//***********************************************************************************************
	void Level_Completed()
	{
		//For Mouth Animation
		Lips_mat.mainTexture = this.Lips_Text [2];
		//For Mouth Animation-End

		InputDisable = true;
		// The sound, the camera move and the score hand-off wait half a second, but the score
		// board child shows at once.
		Invoke ("levelcompletesounds",0.5f);
		RefScript.ScoreChild.SetActive (true);
	}

	void levelcompletesounds()
	{
		Back_no = 1;
		if(Home_script.SoundCount)
		{
			GetComponent<AudioSource> ().PlayOneShot (LevelCompletedSound, 1f);
		}
		MainCamera.transform.localPosition = new Vector3(-300f,1f,-10f);
		// Whole milliseconds: 0.3456 s gives 345.6, then 345.
		float the_time = Timer_value*1000;
		the_time = (int)the_time;
		// Passes 0 and this game's preference keys along with the time.
		RefScript.ScriptOfScore.Star(the_time,0,"star_prefs_game1","score_prefs_game1");
	}
	public void Action_MenuMainBtn()
	{
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3(-100f,1f,-10f);
		RefScript.MiniGame_1_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);

		RefScript.MenuChild.SetActive(true);
		RefScript.ScriptOfGame1.enabled = false;
		RefScript.ScriptOfMenu.enabled = true;
		MenuScript.levelBoardNum = 1;


	}

	public void Action_ResetMainBtn()
	{
		// InputDisable is cleared first so the replay guard lets the reset run.
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3(0f,1f,-10f);
		RefScript.ScoreChild.SetActive(false);
		Action_Replay_TouchDown();
	}
}
