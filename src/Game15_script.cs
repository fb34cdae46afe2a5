/*
 * Runs a timed eating round. A tap inside the Ready area shows Mouse and starts the timer, while
 * Cheese_Parent spins every frame. Each tap on a cheese starts Target_selection, which draws the
 * beam from mouth to that piece, then hides the piece and counts it. The eighth counted piece
 * stops the timer, and Level_Completed passes the time in milliseconds to the score screen. Hint
 * board, menu, replay and Escape handling work through the shared InputDisable, boardopen and
 * Back_no flags.
 */
using UnityEngine;
using PRIDALIN;
using System.Collections;
using System.Collections.Generic;

public class Game15_script : MonoBehaviour
{ 
	public Camera MainCamera;
	public AllRefrence RefScript;
	public Transform Cheese_Parent;
	public Transform circle_animate;
	public Transform mouth;
	/// <summary>
	/// The pieces the handlers use at indices 0 to 7; ResetRound shows every entry again.
	/// </summary>
	public GameObject[] Cheese_Button;
	/// <summary>
	/// Replaced in OnEnable by this object's LineRenderer and set to two points: mouth and target.
	/// </summary>
	public LineRenderer beam;
	public GameObject Mouse;

	public Texture Mouth_open_texture,Mouth_close;
	public TextMesh _Timer;
	public TextMesh _Timer_shdw;
	
	public TextMesh Ready;
	public TextMesh Ready_shdw;
	
	public bool onceReady;
	
	public bool started_the_timer;
	
	public string timer_string="0.000";
	public float Timer_value;
	/// <summary>
	/// Pieces eaten this round; reaching eight ends the round.
	/// </summary>
	public int counter;
	public int[] array_compare;
	public GameObject HintBoard;
	public Transform rectOriginal;
	/// <summary>
	/// Screen rect of the Ready quad, computed in OnEnable; the Ready tap counts only inside it.
	/// </summary>
	private Rect R1;
	private bool boardopen;
	public PRIDALIN.PRIDALINAnimationCurve bc;
	public AudioClip BtnSound;
	public AudioClip LevelCompletedSound;
	public AudioClip RattyEat;
	public AudioClip Burp;
	/// <summary>
	/// Chooses what Escape does: 0 opens the menu, 1 leaves the score screen for the menu, 2 closes
	/// the hint board.
	/// </summary>
	private int Back_no;
	/// <summary>
	/// Set while the hint board animates and after the level ends; it blocks replay, menu, help and
	/// close.
	/// </summary>
	public bool InputDisable;
	public TextMesh totalcointext;
	public TextMesh totalstartex;
	void Start ()
	{
		
	}
	// Use this for initialization
	void OnEnable()
	{
		Back_no=0;
		InputDisable = false;
		PRIDALIN.TouchDragManager.Instance.SetCamera (MainCamera);
		timer_string = Timer_value.ToString ("f3");
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;
		boardopen = false;
		R1 = PRIDALIN.ScreenX.FindRectFromQuad (rectOriginal.transform, MainCamera);
		// Blinker is started by name, so stopping it by name first keeps only one copy running.
		StopCoroutine("Blinker");
		StartCoroutine ("Blinker");
		scoreboardcheck ();
		beam = GetComponent<LineRenderer> ();
		
		beam.SetVertexCount (2);

	}
	
	void scoreboardcheck()
	{
	
		totalcointext.text = ScoreMain.TotalCoin.ToString();
		totalstartex.text = ScoreMain.TotalStar.ToString();
		
	}
	
	/// <summary>
	/// Shows the Ready text for 0.1 s and hides it for 0.2 s; since onceReady is checked after the
	/// hidden phase, the text ends hidden.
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
	
	// Update is called once per frame
	void Update ()
	{
		this.ProcessInput(MainCamera);
		// Rotation is a fixed step per frame, so spin speed follows the frame rate.
		Cheese_Parent.Rotate (0f, 0f, -0.8f);
		circle_animate.Rotate (0f, 0f, 0.1f);
		// Only the first press inside R1 with the board closed starts the round and shows Mouse.
		if (!onceReady && PRIDALIN.InputX.GetMouseButtonDown(0)  && !boardopen && R1.Contains (PRIDALIN.InputX.mousePosition)) 
		{

			onceReady = true;
			started_the_timer =true;
			Mouse.SetActive(true);
			
		}
		
		// The timer pauses while the hint board is open.
		if (started_the_timer  && !boardopen)
		{
			Timer_value += Time.deltaTime;
			timer_string = Timer_value.ToString ("f3");
			_Timer.text = timer_string;
			_Timer_shdw.text = timer_string;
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
	/// Shows the bite for 0.1 s and then hides the piece. counter goes up once per piece: a second
	/// fast tap on the same piece ends here once the first bite has hidden it.
	/// </summary>
	IEnumerator Target_selection(GameObject Target)
	{
		if (Home_script.SoundCount) {
			GetComponent<AudioSource> ().PlayOneShot (RattyEat, 1f);
		}
		Mouse.GetComponent<Renderer>().material.mainTexture = Mouth_open_texture;
		beam.enabled = true;
		beam.SetPosition(0,mouth.position);
		beam.SetPosition(1,Target.transform.position);
		yield return new WaitForSeconds (0.1f);
		if (!Target.activeSelf) yield break;
		counter++;
		Mouse.GetComponent<Renderer>().material.mainTexture =  Mouth_close;
		beam.enabled = false;
		Target.SetActive(false);
		if (Home_script.SoundCount) {
			GetComponent<AudioSource> ().PlayOneShot (Burp, .5f);
		}
		// Eight pieces exist, so the eighth counted bite stops the timer and shows the score
		// screen.
		if(counter >=8)
		{
			
			started_the_timer=false;
			Level_Completed ();
		}

	}

	/// <summary>
	/// Each handler starts its own Target_selection, so several bites can run at once.
	/// </summary>
	public void Action_Cheese1_TouchDown()
	{
		StartCoroutine(Target_selection(Cheese_Button[0]));
		
	}

	public void Action_Cheese2_TouchDown()
	{
		StartCoroutine(Target_selection(Cheese_Button[1]));
		
	}

	public void Action_Cheese3_TouchDown()
	{
		StartCoroutine(Target_selection(Cheese_Button[2]));
		
	}
	public void Action_Cheese4_TouchDown()
	{
		StartCoroutine(Target_selection(Cheese_Button[3]));
		
	}
	public void Action_Cheese5_TouchDown()
	{
		StartCoroutine(Target_selection(Cheese_Button[4]));
		
	}
	public void Action_Cheese6_TouchDown()
	{
		StartCoroutine(Target_selection(Cheese_Button[5]));
		
	}
	public void Action_Cheese7_TouchDown()
	{
		StartCoroutine(Target_selection(Cheese_Button[6]));
		
	}

	public void Action_Cheese8_TouchDown()
	{
		StartCoroutine(Target_selection(Cheese_Button[7]));
		
	}

	
	public void Action_Replay_TouchDown()
	{
		if (!InputDisable) {
			Back_no=0;
			started_the_timer =false;
			ResetRound ();
		}
	}
	
	/// <summary>
	/// Shows all pieces, hides Mouse and zeroes counter and the timer; only Blinker needs
	/// restarting, since the spinning runs in Update.
	/// </summary>
	void ResetRound()
	{
		InputDisable = false;
		if (Home_script.SoundCount) {
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
		}
		scoreboardcheck ();
		Timer_value = 0f;
		timer_string = "0.000";
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;		
		Mouse.SetActive(false);
		onceReady = false;
		for(int e=0;e<Cheese_Button.Length;e++)
		{
			Cheese_Button[e].SetActive(true);
		}
		counter = 0;
		StopCoroutine ("Blinker");
		StartCoroutine ("Blinker");
	}
	/// <summary>
	/// Leaving the game resets the round when InputDisable is clear.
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
			RefScript.MiniGame_15_Child.SetActive (false);
			RefScript.MenuChild.SetActive (true);
			enabled = false;
			RefScript.ScriptOfMenu.enabled = true;
			MenuScript.levelBoardNum=2;
		}
	}
	/// <summary>
	/// The timer pauses while boardopen is set; InputDisable holds for 0.55 s, just past the 0.5 s
	/// animation, until stopboard clears it.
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
	/// boardopen is cleared at once, so the timer resumes while the board is still sliding away.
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
	/// InputDisable stays set until a score-screen button clears it, so replay, menu and help taps
	/// are ignored.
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
		// Time is cut to whole milliseconds: 9.8765 s gives 9876.
		float milliseconds = (int)(Timer_value * 1000);
		RefScript.ScriptOfScore.Star (milliseconds, 14, "star_prefs_game15", "score_prefs_game15");
		
		
	}
	/// <summary>
	/// InputDisable is cleared first so a reset started by OnDisable passes
	/// Action_Replay_TouchDown's guard.
	/// </summary>
	public void Action_MenuMainBtn()
	{
		InputDisable =false;
		MainCamera.transform.localPosition = new Vector3 (-100, 1, -10);
		RefScript.MiniGame_15_Child.SetActive (false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive (true);
		RefScript.ScriptOfGame15.enabled = false;
		RefScript.ScriptOfMenu.enabled = true;
		MenuScript.levelBoardNum=2;
	}
	
	/// <summary>
	/// Moves the camera to x 420 and hides the score; InputDisable is cleared so the replay call is
	/// not ignored.
	/// </summary>
	public void Action_ResetMainBtn()
	{
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3 (420, 1, -10);
		RefScript.ScoreChild.SetActive(false);

		
		Action_Replay_TouchDown ();
	}
}
