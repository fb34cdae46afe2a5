/*
 * Runs a timed pump round. A tap inside the start quad starts the clock. Once Counter_pump reaches
 * 15, the clock stops, the mouse flies to a target over 3 s and the pump handle's collider is
 * turned off. Completion shows the score object, and 1.5 s later the elapsed milliseconds go to
 * the score script; this round has no fail state. ResetRound() zeroes the count and clock and
 * restores the mouse to the pose captured in Start, while the help board, Escape through Back_no
 * and the menu buttons gate input through InputDisable.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Game13_script : MonoBehaviour
{
	
	
	public Camera MainCamera;
	//text
	public string timer_string = "0.000";
	
	public AllRefrence RefScript;
	public Transform circle_animate;
	public Transform target_Mouse_anime;
	public Transform Pump_handle;
	public Transform Mouse;
	public PRIDALINAnimationCurve Flying;
	public TextMesh _Timer;
	public TextMesh _Timer_shdw;
	public TextMesh Ready;
	public TextMesh Ready_shdw;
	
	public bool onceReady;
	public bool started_the_timer;
	
	public Vector3 Intial_mouse_scale;
	public Vector3 Intial_pos_mouse;
	public float Timer_value;
	/// <summary>
	/// Update compares it with exactly 15 and raises it to 16 there, so completion runs once;
	/// ResetRound sets it back to 0.
	/// </summary>
	public int Counter_pump;
		
	public GameObject HintBoard;
	public Transform rectOriginal;
	/// <summary>
	/// Screen-space rectangle of rectOriginal, recomputed on each enable; only a press inside it
	/// starts the clock.
	/// </summary>
	Rect R1;
	bool boardopen;
	public PRIDALINAnimationCurve bc;
	
	public AudioClip BtnSound;
	public AudioClip LevelCompletedSound;
	public AudioClip AirFill;
	public AudioClip Ratty;
	
	public TextMesh totalcointext;
	public TextMesh totalstartex;
	
	/// <summary>
	/// Escape target: 0 leaves to the menu, 1 leaves the score screen, 2 closes the help board.
	/// </summary>
	int Back_no = 0;
	public bool InputDisable=false;
	// Use this for initialization
	void Start () 
	{
	
		// Captures the rest pose once so ResetRound() can restore it after a flight.
		Intial_pos_mouse = Mouse.position;
		Intial_mouse_scale = Mouse.localScale;
		// Zero rotation is the rest pose that ResetRound restores after the completion tilt.
		Mouse.localEulerAngles = Vector3.zero;
	}
	
	void OnEnable()
	{
		Back_no = 0;
		InputDisable = false;
		TouchDragManager.Instance.SetCamera (MainCamera);
	
		boardopen=false;
		R1 = ScreenX.FindRectFromQuad(rectOriginal.transform,MainCamera);
		
		timer_string = Timer_value.ToString("f3");
		_Timer.text=timer_string;
		_Timer_shdw.text=timer_string;
		
		scoreboardcheck();
		
		// Stops an earlier Blinker before starting a new one, so two loops are not left toggling
		// the ready text.
		StopCoroutine ("Blinker");
		StartCoroutine ("Blinker");
	}
	
	private void scoreboardcheck()
	{
		totalcointext.text=ScoreMain.TotalCoin.ToString();
		totalstartex.text=ScoreMain.TotalStar.ToString();
	}
	
	
	//blinking of ready text
	IEnumerator Blinker()
	{
		// Blinks 0.1 s on and 0.2 s off, checking the condition after each off phase, so it stops
		// with the text hidden.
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
	
		
		circle_animate.Rotate (0, 0, 0.1f);
		// checking whether the timer flow is started or not
		if(!onceReady && InputX.GetMouseButtonDown(0) && R1.Contains(InputX.mousePosition) && !boardopen)
		{
			onceReady = true;
			// The start tap itself starts the clock; nothing else has to happen first.
			started_the_timer=true;	
		}
		
		//checking for timer flow
		if (started_the_timer && !boardopen) 
		{
			
			// The clock pauses while the help board is open.
			Timer_value += Time.deltaTime;
			timer_string = Timer_value.ToString("f3");
			_Timer.text=timer_string;
			_Timer_shdw.text=timer_string;
		}		
		
		// This check follows the clock step, so the frame that finds 15 has already added its
		// deltaTime to the recorded time.
		if (Counter_pump == 15) 
		{
			if(Home_script.SoundCount){GetComponent<AudioSource>().PlayOneShot(Ratty, 1f);}
			started_the_timer=false;
			
			Counter_pump++;
			// The flight uses world position along the Flying curve for 3 s, and the z tilt of
			// 11.21 degrees is set in the same frame.
			Animation2D.DoAnimate(Mouse, target_Mouse_anime.position, Animation2D.AnimationMode.Position, false, 0f, Flying, 3f, new Vector3(0f,1f,0f));
			Mouse.localEulerAngles = new Vector3(Mouse.localEulerAngles.x, Mouse.localEulerAngles.y, 11.21f);
			// Turning the collider off stops the handle from being hit while the mouse flies.
			Pump_handle.GetComponent<Collider>().enabled=false;
			Level_Completed ();
		}
	//Back button
		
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
	
	
	
	//action on pressing replay button
	public void Action_Replay_TouchDown()
	{
		if(!InputDisable)
		{
			Back_no = 0;
			started_the_timer=false;
			ResetRound();
		}
	}
	
	void ResetRound()
	{
		InputDisable=false;
		scoreboardcheck();
		if(Home_script.SoundCount){GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);}
		// Stopping the flight first keeps a running animation from moving the mouse away from the
		// restored position.
		Animation2D.StopAndRemoveAllAnimations(Mouse.transform);
		Timer_value = 0f;
		timer_string = "0.000";
		_Timer.text=timer_string;
		_Timer_shdw.text=timer_string;
		_Timer.color=Color.black;
		Counter_pump = 0;
		onceReady = false;
		
		Mouse.localScale = Intial_mouse_scale;
		Mouse.position = Intial_pos_mouse;
		Mouse.localEulerAngles = Vector3.zero;
		// Re-enables the handle collider turned off at completion.
		Pump_handle.GetComponent<Collider>().enabled=true;
		
		StopCoroutine ("Blinker");
		StartCoroutine ("Blinker");
	}
	
	void OnDisable()
	{
		// Leaving the game resets the round through the replay path, which skips the reset while
		// InputDisable is true.
		Action_Replay_TouchDown ();
	}
	
	
	//action on pressing menu button
	public void Action_Menu_TouchDown()
	{
		if(!InputDisable)
		{
			MainCamera.transform.localPosition = new Vector3 (-100f, 1f, -10f);
			RefScript.MiniGame_13_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			// Setting enabled to false runs OnDisable and so the reset.
			enabled=false;
			RefScript.ScriptOfMenu.enabled=true;
			MenuScript.levelBoardNum=2;
		}
	}
	
	public void Action_Help_TouchDown()
	{
		
		if(!boardopen && !InputDisable)
		{
			// Input stays blocked for 0.55 s while the board slides to z -3.5 and grows to full
			// scale over 0.5 s.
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
			// The clock and the start tap resume as soon as the close begins, before the 0.5 s
			// shrink ends.
			boardopen=false;
		}
	}
	
	void Level_Completed()
	{
		InputDisable=true;
		// Waits 1.5 s, half of the 3 s flight, before the sound, the camera move to x = -300 and
		// the scoring.
		Invoke("levelcompletesounds",1.5f);
	
		RefScript.ScoreChild.SetActive(true);
	
	}
	void levelcompletesounds()
	{
		
		Back_no = 1;
		if(Home_script.SoundCount){GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1f);}
		MainCamera.transform.localPosition = new Vector3 (-300f, 1f, -10f);
		float milliseconds=Timer_value*1000;
		// Truncates to whole milliseconds: 2.3456 s gives 2345; 12 and the game13 pref keys are
		// passed unchanged.
		milliseconds=(int)milliseconds;
		RefScript.ScriptOfScore.Star(milliseconds,12,"star_prefs_game13","score_prefs_game13");	
	}
	
	public void Action_MenuMainBtn()
	{
		InputDisable=false;
		MainCamera.transform.localPosition = new Vector3 (-100f, 1f, -10f);
		RefScript.MiniGame_13_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		RefScript.ScriptOfGame13.enabled=false;
		RefScript.ScriptOfMenu.enabled=true;
		MenuScript.levelBoardNum=2;
	}
	
	public void Action_ResetMainBtn()
	{
		InputDisable=false;
		// x = 360 is this game's camera position; InputDisable is cleared first so the replay
		// guard passes.
		MainCamera.transform.localPosition = new Vector3 (360f, 1f, -10f);
		RefScript.ScoreChild.SetActive(false);
		Action_Replay_TouchDown();
	}
	
}
