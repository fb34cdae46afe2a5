/*
 * Runs a timed drag round: after the player taps the start area, the timer starts and one of six
 * green rats, picked at random without repeats, slides to its target spot. The player drags the
 * main rat onto it; Update measures the distance every frame, and once it drops below 2 it plays a
 * kiss effect, hides that green rat and picks the next. The round completes when all six have been
 * reached and fails when the timer hits 50 seconds, with OneTimeCall limiting the ending to one
 * run. op, temp, Stak and GameCounter track the current target, the picks so far and the hits, and
 * OnEnable resets them all, including on replay. Escape is routed through Back_no to the menu, the
 * score screen or the help board.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using PRIDALIN;

public class MiniGame32 : MonoBehaviour {
	
	public PRIDALINAnimationCurve ac;
	public AllRefrence RefScript;
	
	public Camera MainCamera;
	
	//circle animation
	public Transform circle_animate;
	
	//game timer 
	public TextMesh _Timer;
	public TextMesh _Timer_shdw, Ready, Ready_shdw, Lvl_failed_textmesh;
	public TextMesh Lvl_failed_textmesh_shdw;
	string timer_string;
	float Timer_value = 0;
	bool onceReady = false;
	bool started_the_timer = false;
	bool level_failed = false;
	[HideInInspector]
	public bool GameFinish = false;
	
	public GameObject Rat;
	/// <summary>
	/// RatGreen and Targets are indexed together: green rat op slides to Targets[op]. OnEnable uses
	/// six of each.
	/// </summary>
	public GameObject[] RatGreen;
	public Transform[] Targets;
	
	/// <summary>
	/// Index of the green rat tested each frame; 10 means no target, and the switch in Update skips
	/// it.
	/// </summary>
	public int op;
	
	/// <summary>
	/// Number of rats picked so far, which is also the next free slot in Stak.
	/// </summary>
	public int temp;
	/// <summary>
	/// Indexes already picked this round; 9 marks an empty slot because Random.Range(0,6) never
	/// returns it.
	/// </summary>
	public int[] Stak;
	
	/// <summary>
	/// Last distance measured for each green rat index.
	/// </summary>
	public float[] dist;
	
	/// <summary>
	/// Green rats reached; the round completes at 6.
	/// </summary>
	public int GameCounter;
	public GameObject lips;
	/// <summary>
	/// Copy of the lips material color whose alpha LipsAlpha lowers and HideLips restores to 1.
	/// </summary>
	Color lipscoloring;
	
	//help_board
	public GameObject HintBoard;
	public Transform rectOriginal;
	Rect R1;
	bool boardopen = false;
	public PRIDALINAnimationCurve bc;
	
	//sound
	public AudioClip BtnSound, LevelCompletedSound, LevelFailedSound, KissSound;
	private bool OneTimeCall = false;
	
	public TextMesh totalcointext, totalstartex;
	
	//InputControl
	public bool InputDisable = false;
	/// <summary>
	/// Selects what Escape does: 0 leaves to the menu, 1 uses the score screen's menu button, 2
	/// closes the help board.
	/// </summary>
	int Back_no = 0;
	void Start () 
	{		
	}
	
	
	void OnEnable()
	{
		Back_no = 0;
		InputDisable = false;

		started_the_timer = false;
		onceReady = false;
		level_failed = false;
		Lvl_failed_textmesh.GetComponent<Renderer>().enabled = false;
		Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = false;
		boardopen = false;
		R1 = ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);
		
		//rats
		GameFinish = false;
		Animation2D.CacheAnimation2D(1);
		
		TouchDragManager.Instance.SetCamera(MainCamera);
		// Makes the main rat draggable through MainCamera; both the failure path and the
		// completion path remove the listener.
		Rat.transform.AddDragListener();
		
		temp = 0;
		op = 10;
		
		GameCounter = 0;
		// Marks every pick slot empty and shows all six green rats again before they go back to
		// their start spots below: indexes 0–2 at negative x, 3–5 at positive x.
		for(int ops = 0; ops < 6; ops++)
		{
			Stak[ops] = 9;
			RatGreen[ops].SetActive(true);
		}
		
		Rat.transform.localPosition = new Vector3(0, -0.4752026f, 2.4975f);
		RatGreen[0].transform.localPosition = new Vector3(-12.4624f, 1.832924f, 2.4975f);
		RatGreen[1].transform.localPosition = new Vector3(-12.71497f, -0.8198013f, 2.4975f);
		RatGreen[2].transform.localPosition = new Vector3(-12.90393f, -3.893373f, 2.4975f);
		RatGreen[3].transform.localPosition = new Vector3(13.16895f, 2.78841f, 2.4975f);
		RatGreen[4].transform.localPosition = new Vector3(13.28619f, -0.1260567f, 2.4975f);
		RatGreen[5].transform.localPosition = new Vector3(13.28619f, -3.076614f, 2.4975f);
		lips.SetActive(false);
		
		OneTimeCall = false;
		
		Timer_value = 0;
		timer_string = "0.000";
	
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");
		
		scoreboardcheck();
	}
	
	void scoreboardcheck ()
	{
		totalcointext.text = ScoreMain.TotalCoin.ToString();
		totalstartex.text = ScoreMain.TotalStar.ToString();
	}
	
	IEnumerator Blinker()
	{
		do
		{
			Ready.GetComponent<Renderer>().enabled = true;
			Ready_shdw.GetComponent<Renderer>().enabled = true;
			
			yield return new WaitForSeconds(.1f);

			Ready.GetComponent<Renderer>().enabled = false;
			Ready_shdw.GetComponent<Renderer>().enabled = false;
			
			yield return new WaitForSeconds(.2f);

		}while(!onceReady);
	}
	
	void Update ()
	{
		this.ProcessInput(MainCamera);
		circle_animate.Rotate(0,0,0.1f);
		
		if(!onceReady)
		if(InputX.GetMouseButtonDown(0) && !boardopen)
		if(R1.Contains(InputX.mousePosition))
		{
			onceReady = true;
			level_failed = false;
			// The timer starts on the tap itself, and the first target is chosen right away.
			started_the_timer = true;
			GetRandomRat();
		}
		
		if(started_the_timer)
		if(!boardopen)
		{
			Timer_value += Time.deltaTime;
			timer_string = Timer_value.ToString("f3");
			_Timer.text = timer_string;
			_Timer_shdw.text = timer_string;
		}
		
		if(Timer_value >= 50)
		if(!OneTimeCall)
		{	
			started_the_timer = false;
			_Timer.text = "50.000";
			_Timer_shdw.text = "50.000";
			Lvl_failed_textmesh.GetComponent<Renderer>().enabled = true;
			Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = true;
			
			GameFinish = true;
			Rat.transform.RemoveDragListener();
			
			OneTimeCall = true;
			
			if(Home_script.SoundCount)
			{	GetComponent<AudioSource>().PlayOneShot(LevelFailedSound,1);	}
		}
		
		
		// Once the timer has stopped at 50 or more, this no longer overwrites the pinned 50.000.
		if(Timer_value < 50)
		{
			_Timer.text = timer_string;
			_Timer_shdw.text = timer_string;
		}
		
		// Only the current target is tested; op 10 means the round has not started or every pick
		// has been made.
		switch(op)
		{
		case 10:
		break;
			
		default:
		FindDistance(op, RatGreen[op]);
		break;
		}
		
		// GameCounter reaches 6 only after FindDistance has registered a hit on each of the six
		// targets.
		if(GameCounter == 6)
		if(!OneTimeCall)
		{	
			GameFinish = true; 
			started_the_timer = false;
			Rat.transform.RemoveDragListener();
			OneTimeCall = true;
			
			Level_Completed();
		}
		
		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			if (Back_no == 0)
			Action_Menu_TouchDown();
			else if (Back_no == 1)
			Action_MenuMainBtn();
			else if (Back_no == 2)
			Action_Close();
		}
		
	}
	
	public void Action_Replay_TouchDown()
	{	
		if(!InputDisable)
		{	Back_no = 0;
			if(Home_script.SoundCount){	GetComponent<AudioSource>().PlayOneShot(BtnSound,1);	}
			// OnEnable is called directly, which resets positions, picks, counters and the timer.
			OnEnable();
		}
	}
	
	/// <summary>
	/// Draws indexes until one is not in Stak, records it at Stak[temp] and slides that green rat
	/// to its target over 0.2 s. With Stak = {3,0,9,9,9,9} and temp 2, a draw of 3 is rejected and
	/// a draw of 5 is stored, leaving temp at 3. Callers only use it while temp is below 6, since
	/// once all six are picked no draw would be accepted.
	/// </summary>
	void GetRandomRat()
	{
		while(true)
		{
			UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
			op = UnityEngine.Random.Range(0,6);
			
			
			if(op != Stak[0] && op != Stak[1] && op != Stak[2] && op != Stak[3] && op != Stak[4] && op != Stak[5] )
			{
				Stak[temp] = op;
				temp += 1;
				
				
				// Indexes 0–2 make the main rat's x scale negative and 3–5 make it positive; the
				// scale is flipped only when its sign differs.
				if(op == 0 || op == 1 || op == 2)
				{
					if(Rat.transform.localScale.x > 0)
					{
						Rat.transform.localScale = new Vector3(-Rat.transform.localScale.x,Rat.transform.localScale.y,Rat.transform.localScale.z);
					}
				}
				else
				{	
					if(Rat.transform.localScale.x < 0)
					{
						Rat.transform.localScale = new Vector3(-Rat.transform.localScale.x,Rat.transform.localScale.y,Rat.transform.localScale.z);
					}
				}
				
				
				Animation2D.DoAnimate(RatGreen[op].transform, Targets[op].localPosition, Animation2D.AnimationMode.LocalPosition, false, 0, ac, 0.2f, Vector3.one);
				break;
			}
		}
	}
	
	/// <summary>
	/// Measures the local-space distance from green rat j to the dragged rat, and anything under 2
	/// units counts as reached. After a hit it picks the next target while picks remain, or sets op
	/// to 10 so Update stops testing.
	/// </summary>
	void FindDistance(int j, GameObject r)
	{
		dist[j] = Vector3.Distance(r.transform.localPosition, Rat.transform.localPosition);
		
		if(dist[j] < 2)
		{	lipsAnim();
			if(Home_script.SoundCount){	GetComponent<AudioSource>().PlayOneShot(KissSound,1);	}
			
			// Hidden and counted once, because op moves to a new index or to 10 in this same call.
			RatGreen[j].SetActive(false);
			GameCounter += 1;
			if(temp < 6)
			{
				GetRandomRat();
			}
			else
			{
				op = 10;
			}
		}
	}
	
	void HideLips()
	{
		lips.SetActive(false);
		Animation2D.StopAndRemoveAllAnimations(lips.transform);
		lips.transform.localScale = new Vector3(0,0,0);
		CancelInvoke("LipsAlpha");
		// Alpha goes back to 1 after the fade is cancelled, so the next kiss starts opaque; the
		// scale is also reset to zero.
		lipscoloring.a = 1;
		lips.GetComponent<Renderer>().material.color = lipscoloring;
	}
	
	void lipsAnim()
	{
		lips.SetActive(true);	
		lipscoloring = lips.GetComponent<Renderer>().material.color;
		
		// Each tick lowers alpha by 0.007 until HideLips stops it 0.4 s later; for example, 40
		// ticks would take alpha from 1 to 0.72.
		InvokeRepeating("LipsAlpha",0,0.01f);		
		Animation2D.DoAnimate(lips.transform,new Vector3(0.9f,0.5f, 0.9f),Animation2D.AnimationMode.LocalScale,true,0,ac,.3f,new Vector3(1, 7.5f, 1));
		Invoke("HideLips",.4f);
	}
	
	void LipsAlpha()
	{
		lipscoloring.a -= 0.007f;
		lips.GetComponent<Renderer>().material.color = lipscoloring;
	}
	
	public void Action_Menu_TouchDown()
	{
		if(!InputDisable)
		{
			if(Home_script.SoundCount)
			{	GetComponent<AudioSource>().PlayOneShot(BtnSound,1);	}
			
			MainCamera.transform.localPosition = new Vector3(-100,1,-10);
			RefScript.MiniGame_32_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			this.enabled = false;
			RefScript.ScriptOfMenu.enabled = true;
			MenuScript.levelBoardNum = 4;
		}
	}
	
	public void Action_Help_TouchDown()
	{
		if(!boardopen && !InputDisable)
		{	Back_no = 2;
			InputDisable = true;
			if(Home_script.SoundCount)
			{	GetComponent<AudioSource>().PlayOneShot(BtnSound,1);	}
			
			boardopen = true;
			
			Animation2D.DoAnimate(HintBoard.transform,new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,-3.5f),Animation2D.AnimationMode.LocalPosition,false,0,bc,.5f,new Vector3(1, 1f, 1));
				
			Animation2D.DoAnimate(HintBoard.transform,new Vector3(1,1,1),Animation2D.AnimationMode.LocalScale,false,0,bc,.5f,new Vector3(1, 1f, 1));
			
			Invoke("stopboard",.55f);
		}
	}
	void stopboard()
	{
		Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
		InputDisable = false;
	}
	
	public void Action_Close()
	{
		if(boardopen && !InputDisable)
		{	
			Back_no = 0;
			InputDisable = true;
			if(Home_script.SoundCount)
			{	GetComponent<AudioSource>().PlayOneShot(BtnSound,1);	}
			
			Animation2D.DoAnimate(HintBoard.transform,new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,3.5f),Animation2D.AnimationMode.LocalPosition,false,0,bc,.5f,new Vector3(1, 1f, 1));
			
			Animation2D.DoAnimate(HintBoard.transform,new Vector3(0,0,0),Animation2D.AnimationMode.LocalScale,false,0,bc,.5f,new Vector3(1, 1f, 1));
			
			Invoke("stopboard",.55f);
			// boardopen is cleared at once, so the timer resumes while the close animation plays;
			// input stays blocked until stopboard runs.
			boardopen = false;
		}
	}
	
	void Level_Completed()
	{
		InputDisable = true;
		// The score screen appears now; the sound, camera move and score submission follow 0.5 s
		// later.
		Invoke("levelcompletesounds",.5f);

		RefScript.ScoreChild.SetActive(true);
	}
	void levelcompletesounds()
	{	
		Back_no = 1;
		if(Home_script.SoundCount)
		{	GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound,1);	}
		
		MainCamera.transform.localPosition = new Vector3(-300,1,-10);
		// Time is sent in whole milliseconds: 12.3456 s becomes 12345.6 and is truncated to 12345.
		float st = Timer_value*1000;
		st = (int)st;
		RefScript.ScriptOfScore.Star(st, 31 , "star_prefs_game32", "score_prefs_game32");
	}
	
	public void Action_MenuMainBtn(){
		
		if(Home_script.SoundCount)
		{	GetComponent<AudioSource>().PlayOneShot(BtnSound,1);	}
		
		// Performs the menu switch itself instead of going through Action_Menu_TouchDown, and also
		// hides the score screen.
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3(-100,1,-10);
		RefScript.MiniGame_32_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		
		RefScript.ScriptOfGame32.enabled = false;
		RefScript.ScriptOfMenu.enabled = true;
		MenuScript.levelBoardNum = 4;
	}
	
	void Action_ResetMainBtn()
	{	InputDisable = false;
		MainCamera.transform.localPosition = new Vector3(960,1,-10);
		RefScript.ScoreChild.SetActive(false);
		Action_Replay_TouchDown();
	}
}
