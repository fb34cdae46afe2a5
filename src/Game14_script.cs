/*
 * Runs a timed tapping round. A tap inside the Ready area starts the timer and a tilt animation on
 * Mouse, and each tap on the mouse button pushes shader_speed further below zero, which Update
 * feeds into the scrolling _Offset of speed_mat. DecreasingSpeed pulls shader_speed back toward
 * zero every half second, so taps must outpace it. Once shader_speed reaches -1, or the timer
 * reaches 18 seconds, Landing_Mouse moves Mouse onto Landing_Target and Level_Completed hands the
 * time in milliseconds to the score screen. InputDisable, boardopen and Back_no are shared by the
 * hint board, the menu buttons and the Escape key to decide which action is allowed.
 */
using UnityEngine;
using PRIDALIN;
using System.Collections;
using System.Collections.Generic;

public class Game14_script : MonoBehaviour
{ 

	
	public Camera MainCamera;
	public AllRefrence RefScript;
	public TextMesh _Timer;
	public TextMesh _Timer_shdw;
	public TextMesh Ready;
	public TextMesh Ready_shdw;
	public bool onceReady;
	public bool started_the_timer;
	public string timer_string="0.000";
	/// <summary>
	/// Seconds elapsed in the round; it grows only while started_the_timer is set and the hint
	/// board is closed, and ResetRound sets it back to zero.
	/// </summary>
	public float Timer_value;
	/// <summary>
	/// Start pose of Mouse, recorded in OnEnable and restored by ResetRound.
	/// </summary>
	public Vector3 Intial_mouse_pos;	
	public Vector3 intial_angle;
	public Transform Mouse;
	public Transform Mouse_button_;
	public Transform Landing_Target;
	public PRIDALIN.PRIDALINAnimationCurve floating;
	public PRIDALIN.PRIDALINAnimationCurve Landing_curve;
	public Material speed_mat;
	public Renderer Parachute;
	public GameObject Landing_Pad;
	public bool dragg;
	/// <summary>
	/// Scroll rate for speed_mat: 0 before the Ready tap, -0.1 right after it, lowered by each tap
	/// and raised by DecreasingSpeed; reaching -1 ends the flight.
	/// </summary>
	public float shader_speed;
	public int count;
	public GameObject HintBoard;
	public Transform rectOriginal;
	/// <summary>
	/// Screen rect of the Ready quad, found from rectOriginal through MainCamera; the Ready tap
	/// counts only inside it.
	/// </summary>
	private Rect R1;
	private bool boardopen;
	public PRIDALIN.PRIDALINAnimationCurve bc;
	public AudioClip BtnSound;
	public AudioClip LevelCompletedSound;
	public AudioClip RattyTap;
	/// <summary>
	/// Chooses what Escape does: 0 opens the menu, 1 leaves the score screen for the menu, 2 closes
	/// the hint board.
	/// </summary>
	private int Back_no;
	/// <summary>
	/// Set while the hint board animates and after the level ends; it blocks replay, menu, help and
	/// close until cleared.
	/// </summary>
	public bool InputDisable;
	public TextMesh totalcointext;
	public TextMesh totalstartex;
	/// <summary>
	/// Running texture offset; it gains deltaTime times shader_speed each frame and returns to 1 on
	/// reset.
	/// </summary>
	public float previousSpeed = 1.0f;
	void Start ()
	{
		
	}
	// Use this for initialization
	void OnEnable()
	{
		Back_no=0;
		PRIDALIN.Animation2D.CacheAnimation2D(1000);
		InputDisable=false;
		PRIDALIN.TouchDragManager.Instance.SetCamera (MainCamera);
		boardopen = false;
		// Recomputed on each enable, so the hit rect matches the current camera.
		R1 = PRIDALIN.ScreenX.FindRectFromQuad (rectOriginal.transform, MainCamera);
		intial_angle = Mouse.eulerAngles;
		Intial_mouse_pos = Mouse.position;
		timer_string = Timer_value.ToString ("f3");
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;
		shader_speed = 0f;
		// All coroutines are stopped before the two loops start, so re-enabling never leaves two
		// copies of DecreasingSpeed or Blinker running.
		StopAllCoroutines ();
		StartCoroutine ("DecreasingSpeed");
		StartCoroutine ("Blinker");
		scoreboardcheck ();
	}

	void scoreboardcheck()
	{
		totalcointext.text = ScoreMain.TotalCoin.ToString();
		totalstartex.text = ScoreMain.TotalStar.ToString();

	}
	/// <summary>
	/// Shows the Ready text for 0.1 s and hides it for 0.2 s. onceReady is checked only after the
	/// hidden phase, so the text ends hidden once the round starts.
	/// </summary>
	IEnumerator Blinker()
	{
		while (!onceReady)
		{
			Ready.GetComponent<Renderer>().enabled = true;
			Ready_shdw.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.1f);
			
			Ready.GetComponent<Renderer>().enabled = false;
			Ready_shdw.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.2f);
		}
	}

	/// <summary>
	/// Every 0.5 s, nudges a shader_speed below -0.1 up by 0.05, then starts a fresh copy of itself
	/// by name, so StopCoroutine("DecreasingSpeed") halts the chain.
	/// </summary>
	IEnumerator DecreasingSpeed()
	{
		// i starts at -0.1 and drops by 1 per pass, so the loop usually adds 0.05 once. From -0.5:
		// -0.1 > -0.5, so speed becomes -0.45 and i becomes -1.1, which ends the loop. Values of
		// -0.1 or above are left alone.
		float i = -0.1f;
		while (i > shader_speed)
		{
	   shader_speed += 0.05f;
			i--;
		}
		
		yield return new WaitForSeconds(0.5f);
		StartCoroutine ("DecreasingSpeed");
	}
	
	// Update is called once per frame

	void Update ()
	{
		this.ProcessInput(MainCamera);
		
		
		// The offset integrates speed over time, so it holds still while shader_speed is 0 and
		// drifts down while it is negative.
		previousSpeed = previousSpeed + Time.deltaTime * shader_speed;
		speed_mat.SetFloat ("_Offset", previousSpeed);
		
		
		// Only the first press inside R1 with the board closed counts. It starts the timer at
		// speed -0.1 and a rotation animation on Mouse toward 40 degrees on z using floating.
		if (!onceReady && PRIDALIN.InputX.GetMouseButtonDown(0) && !boardopen && R1.Contains (PRIDALIN.InputX.mousePosition)) 
		{
		
			onceReady = true;
			started_the_timer =true;
			shader_speed = -0.1f;
			PRIDALIN.Animation2D.DoAnimate (Mouse,new Vector3(0f,0f,40f),PRIDALIN.Animation2D.AnimationMode.EulerAngles,true,0f,floating,1f,new Vector3(1f,1f,1f));
		}
		if (started_the_timer  && !boardopen)
		{
			Timer_value += Time.deltaTime;
			timer_string = Timer_value.ToString ("f3");
			_Timer.text = timer_string;
			_Timer_shdw.text = timer_string;
		}

		// Landing by taps: speed is zeroed so scrolling stops, the mouse button collider is turned
		// off, and the pad is shown before Landing_Mouse starts.
		if (shader_speed <= -1){
			shader_speed = 0f;
			Mouse_button_.GetComponent<Collider>().enabled = false;

			Landing_Pad.SetActive(true);

			StopCoroutine ("DecreasingSpeed");
			StartCoroutine ("Landing_Mouse");
		}
		// At 18 seconds the landing is forced; dragg makes it fire once and is cleared only in
		// ResetRound().
		if (!dragg && Timer_value >= 18) 
		{
			dragg = true; 
			shader_speed = 0f;
			Mouse_button_.GetComponent<Collider>().enabled = false;
			Landing_Pad.SetActive(true);
			StopCoroutine ("DecreasingSpeed");
			StartCoroutine ("Landing_Mouse");
		}
		if(PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
		{
			if(Back_no==0)
			{
				Action_Menu_TouchDown ();
			}
			else if(Back_no==1)
			{
				Action_MenuMainBtn ();
			}
			else if(Back_no==2)
			{
				Action_Close();
			}

		}

	}

	/// <summary>
	/// Input is off for the whole landing. The 0.76 s wait outlasts the 0.7 s move, so the move
	/// finishes before its animations are removed and the rotation is zeroed.
	/// </summary>
	IEnumerator Landing_Mouse()
	{
		PRIDALIN.InputX.enabled = false;
		shader_speed = 0f;
		PRIDALIN.Animation2D.DoAnimate (Mouse,Landing_Target.position,PRIDALIN.Animation2D.AnimationMode.Position,false,0f,Landing_curve,0.7f,new Vector3(0f,1f,0f));
		yield return new WaitForSeconds (0.76f);
		// Stopping the timer here fixes the final time that levelcompletesounds scores.
		started_the_timer =false;
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations (Mouse);
		Mouse.eulerAngles=Vector3.zero;
		Parachute.enabled = false;
		PRIDALIN.InputX.enabled = true;
		Level_Completed ();
	}

	public void Action_Mouse_TouchDown ()
	{
		// A tap before the Ready tap does nothing, as the timer is not running yet.
		if (!onceReady) return;
		if (Home_script.SoundCount) {
			GetComponent<AudioSource>().PlayOneShot (RattyTap, 1);
		}
		count++;
		// Each tap lowers speed by 2 × deltaTime, so the step depends on frame time. At 60 fps it
		// is about 0.033, so going from -0.1 to -1 takes roughly 27 taps, plus more to cover
		// DecreasingSpeed's 0.05 per half second.
		shader_speed -= 0.2f * Time.deltaTime  * 10;
	}

	/// <summary>
	/// Ignored while InputDisable is set; otherwise it stops the timer and resets the round.
	/// </summary>
	public void Action_Replay_TouchDown()
	{
		if (!InputDisable) {
			Back_no=0;
			started_the_timer =false;
			ResetRound ();
		}
	}

	/// <summary>
	/// Returns the timer, Mouse pose and animations, pad, parachute, dragg and texture offset to
	/// their pre-Ready state. It then restarts the blink and speed loops after StopAllCoroutines,
	/// so neither is doubled.
	/// </summary>
	void ResetRound()
	{
		InputDisable = false;
		scoreboardcheck ();
		if (Home_script.SoundCount) {
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
		}
		Timer_value = 0f;
		timer_string = "0.000";
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;

		Mouse_button_.GetComponent<Collider>().enabled = true;
		StopAllCoroutines ();
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations (Mouse);
		Mouse.position = Intial_mouse_pos;
		Mouse.eulerAngles = intial_angle;
		shader_speed = 0f;
		onceReady = false;
		Landing_Pad.SetActive (false);
		Parachute.enabled =true;
		dragg = false;
		previousSpeed = 1.0f;
		StartCoroutine ("DecreasingSpeed");
		StartCoroutine ("Blinker");
	}
	/// <summary>
	/// Leaving the game resets the round, but only when InputDisable is clear, since
	/// Action_Replay_TouchDown checks it.
	/// </summary>
	void OnDisable()
	{
		Action_Replay_TouchDown ();
	}

	/// <summary>
	/// Setting enabled to false runs OnDisable, which resets the round while InputDisable is still
	/// false.
	/// </summary>
	public void Action_Menu_TouchDown()
	{
		if (!InputDisable) {
			MainCamera.transform.localPosition = new Vector3 (-100, 1, -10);
			RefScript.MiniGame_14_Child.SetActive (false);
			RefScript.MenuChild.SetActive (true);
			enabled = false;
			RefScript.ScriptOfMenu.enabled = true;
			MenuScript.levelBoardNum=2;
		}
	}

	/// <summary>
	/// The timer pauses while boardopen is set. InputDisable holds for 0.55 s, just past the 0.5 s
	/// slide and scale, until stopboard clears it.
	/// </summary>
	public void Action_Help_TouchDown()
	{
		if(!boardopen && !InputDisable)
		{
			Back_no=2;
			InputDisable = true;
			if(Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot(BtnSound,1f);
			}
			boardopen = true;
			PRIDALIN.Animation2D.DoAnimate (HintBoard.transform,new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,-3.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,bc,0.5f,new Vector3(1f,1f,1f));
			PRIDALIN.Animation2D.DoAnimate (HintBoard.transform,new Vector3(1f,1f,1f),PRIDALIN.Animation2D.AnimationMode.LocalScale,false,0f,bc,0.5f,new Vector3(1f,1f,1f));
		
			Invoke("stopboard",.55f);
		}
	}
	void stopboard()
	{
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations (HintBoard.transform);
		InputDisable=false;
	}
	/// <summary>
	/// boardopen is cleared at once, so the timer resumes while the board is still sliding away;
	/// InputDisable is held until stopboard.
	/// </summary>
	public void Action_Close()
	{
		if(boardopen && !InputDisable)
		{
			Back_no=0;
			InputDisable = true;
			if(Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot(BtnSound,1f);
			}
			PRIDALIN.Animation2D.DoAnimate (HintBoard.transform,new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,3.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,bc,0.5f,new Vector3(1f,1f,1f));
			PRIDALIN.Animation2D.DoAnimate (HintBoard.transform,new Vector3(0f,0f,0f),PRIDALIN.Animation2D.AnimationMode.LocalScale,false,0f,bc,0.5f,new Vector3(1f,1f,1f));
			
			Invoke("stopboard",.55f);
			boardopen =false;
		}
	}
	/// <summary>
	/// InputDisable stays set from here until Action_MenuMainBtn or Action_ResetMainBtn clears it,
	/// so replay, menu and help taps are ignored on the score screen.
	/// </summary>
	void Level_Completed ()
	{
		InputDisable =true;
		Invoke ("levelcompletesounds", 0.5f);
		RefScript.ScoreChild.SetActive (true);
	}
	void levelcompletesounds()
	{
		Back_no=1;
		if (Home_script.SoundCount) {
			GetComponent<AudioSource>().PlayOneShot (LevelCompletedSound, 1);
		}
		MainCamera.transform.localPosition = new Vector3 (-300, 1, -10);
		// Time is cut to whole milliseconds: 12.3456 s gives 12345.
		float milliseconds = (int)(Timer_value * 1000);
		RefScript.ScriptOfScore.Star (milliseconds, 13, "star_prefs_game14", "score_prefs_game14");


	}
	/// <summary>
	/// InputDisable is cleared first so that, if disabling ScriptOfGame14 runs this script's
	/// OnDisable, Action_Replay_TouchDown's guard lets the reset through.
	/// </summary>
	public void Action_MenuMainBtn()
	{
		InputDisable =false;
		MainCamera.transform.localPosition = new Vector3 (-100, 1, -10);
		RefScript.MiniGame_14_Child.SetActive (false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive (true);
		RefScript.ScriptOfGame14.enabled = false;
		RefScript.ScriptOfMenu.enabled = true;
		MenuScript.levelBoardNum=2;
	}

	/// <summary>
	/// Moves the camera to x 390 and hides the score. InputDisable must be cleared before the
	/// replay call, or Action_Replay_TouchDown would ignore it.
	/// </summary>
	public void Action_ResetMainBtn()
	{
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3 (390, 1, -10);
		RefScript.ScoreChild.SetActive(false);
	
		
		Action_Replay_TouchDown ();
	}
}
