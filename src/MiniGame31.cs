/*
 * Runs a timed tapping round: the player taps a start area, and two seconds later a timer starts
 * while an ObjectPool2 component sends hearts upward for the player to tap. The round is completed
 * once the pool's counter passes 19 taps, or failed when the timer reaches 50 seconds, and the
 * OneTimeCall latch lets only the first of these run. OnEnable resets every round flag and is
 * reused by replay after OnDisable. While the help board is shown, the timer is paused and the
 * rats are hidden, as are the hearts once the round has started. Escape is routed through Back_no
 * to whichever screen is current.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using PRIDALIN;

public class MiniGame31 : MonoBehaviour
{
	public Camera MainCamera;
	public AllRefrence RefScript;
	
	//circle animation
	public Transform circle_animate;
	
	//game timer 
	public TextMesh _Timer, Ready, Lvl_failed_textmesh;
	public TextMesh _Timer_shdw, Ready_shdw, Lvl_failed_textmesh_shdw;
	string timer_string;
	float Timer_value = 0;
	bool onceReady = false;
	bool started_the_timer = false;
	bool level_failed = false;
	bool GameFinish = false;
	
	//objects
	public ObjectPool2 poolingScript;
	public GameObject parentpool;
	
	//help_board
	public GameObject HintBoard;
	public Transform rectOriginal;
	/// <summary>
	/// Screen rectangle of the rectOriginal quad, recomputed in OnEnable through MainCamera; a
	/// mouse press inside it starts the round.
	/// </summary>
	Rect R1;
	bool boardopen = false;
	public PRIDALINAnimationCurve bc;
	
	//sound
	public AudioClip BtnSound, LevelCompletedSound, LevelFailedSound, RattyTap;
	/// <summary>
	/// Latch set when the round ends by failure or completion, so each end-of-round block in Update
	/// runs once; cleared in OnEnable.
	/// </summary>
	private bool OneTimeCall = false;
	
	//rats
	public GameObject Rat1, Rat2;
	/// <summary>
	/// Keeps the pool container found when the help board opens, because GameObject.Find only
	/// returns active objects and could not find it again after it is deactivated.
	/// </summary>
	GameObject hands, hands2;
	public GameObject ps;
	
	public TextMesh totalcointext, totalstartex;
	
	//InputControl
	public bool InputDisable = false;
	
	public FramesAnimation frame1, frame2;
	
	/// <summary>
	/// Selects what Escape does in Update: 0 leaves to the menu, 1 uses the score screen's menu
	/// button, 2 closes the help board.
	/// </summary>
	int Back_no = 0;
	
	void Start ()
	{
	}
	
	void OnEnable ()
	{		
		Back_no = 0;
		InputDisable = false;
		parentpool.SetActive(true);
		started_the_timer = false;
		boardopen = false;
		R1 = ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);
		
		onceReady = false;
		level_failed = false;
		Lvl_failed_textmesh.GetComponent<Renderer>().enabled = false;
		Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = false;
		OneTimeCall = false;
		
		
		Rat1.SetActive(true);
		Rat2.SetActive(true);
		
		
		GameFinish = false;
		
		Timer_value = 0;
		timer_string = "0.000";
		CancelInvoke("countdown");
		
		// Zeroed so the completion check counter > 19 counts tapped hearts from a fresh start.
		poolingScript.counter = 0;
		
		StopCoroutine("Blinker");
		
		// Stopped first so that replay, which calls OnEnable again, does not leave two blinkers
		// running.
		StartCoroutine("Blinker");
		
		frame1.StartAnimation();
		frame2.StartAnimation();
		
		scoreboardcheck();
	}
	
	void scoreboardcheck ()
	{
		totalcointext.text = ScoreMain.TotalCoin.ToString();
		totalstartex.text = ScoreMain.TotalStar.ToString();
	}
	
	/// <summary>
	/// Flashes the Ready text 0.1 s on and 0.2 s off; onceReady is only checked after a full cycle,
	/// so it stops within 0.3 s of the start tap and leaves the text hidden.
	/// </summary>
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
		// Turns 0.1 degrees per frame; the step is not scaled by Time.deltaTime, so the speed
		// follows the frame rate.
		circle_animate.Rotate(0,0,0.1f);
		
		if(!onceReady)
		if(InputX.GetMouseButtonDown(0) && !boardopen)
		if(R1.Contains(InputX.mousePosition))
		{
			onceReady = true;
			level_failed = false;
			// The timer starts two seconds after the tap through countdown, while the pool is
			// enabled at once so its OnEnable can begin spawning hearts.
			Invoke("countdown",2);
			poolingScript.enabled = true;
		}
		
		if(started_the_timer)
		if(!boardopen)
		{
			Timer_value += Time.deltaTime;
			timer_string = Timer_value.ToString("f3");
			_Timer.text = timer_string;
			_Timer_shdw.text = timer_string;
		}
		
		// The text is pinned to 50.000 because the last increment can overshoot, and the pool's
		// OnDisable is called directly to hide every heart and stop spawning.
		if(Timer_value >= 50)
		if(!OneTimeCall)
		{	
			started_the_timer = false;
			_Timer.text = "50.000";
			_Timer_shdw.text = "50.000";
			Lvl_failed_textmesh.GetComponent<Renderer>().enabled = true;
			Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = true;
			
			GameFinish = true;
			
			poolingScript.OnDisable();
			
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
		
		// Completion comes on the 20th tapped heart (counter 20 > 19); the pool is cleared and
		// disabled so further taps are not counted.
		if((poolingScript.counter) > 19)
		if(!OneTimeCall)
		{
			started_the_timer = false;
			GameFinish = true;
			poolingScript.OnDisable();
			poolingScript.enabled = false;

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
	
	void countdown()
	{
		started_the_timer = true;
	}
	
	void OnDisable() 
	{
		poolingScript.enabled = false;
		parentpool.SetActive(false);
		frame1.StopAnimation();
		frame2.StopAnimation();
	}
	
	public void Action_Replay_TouchDown()
	{
		if(!InputDisable)
		if(!boardopen)
		{	
			Back_no = 0;
			if(Home_script.SoundCount)
			{	GetComponent<AudioSource>().PlayOneShot(BtnSound,1);	}
			
			poolingScript.counter = 0;
			
			// Disable then enable, in this order, hides the pool container and then rebuilds all
			// round state.
			OnDisable();
			OnEnable();
		}
	}
	
	public void Action_Menu_TouchDown()
	{
		if(!InputDisable)
		if(!boardopen)
		{	
			poolingScript.enabled = false;
			parentpool.SetActive(false);
			if(Home_script.SoundCount)
			{	GetComponent<AudioSource>().PlayOneShot(BtnSound,1);	}
			
			
			MainCamera.transform.localPosition = new Vector3(-100,1,-10);
			RefScript.MiniGame_31_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			this.enabled = false;
			RefScript.ScriptOfMenu.enabled = true;
			MenuScript.levelBoardNum = 4;
		}
	}
	
	public void Action_Help_TouchDown()
	{
		if(!boardopen && !InputDisable)
		{	
			Back_no = 2;
			InputDisable = true;
			if(Home_script.SoundCount)
			{	GetComponent<AudioSource>().PlayOneShot(BtnSound,1);	}
			
			boardopen = true;
			
			Rat1.SetActive(false);
			Rat2.SetActive(false);
			
			// Hearts are only hidden after the round has started; ObjectPool is the name of the
			// container GameObject that ObjectPool2 creates in its Start.
			if(onceReady)
			if(GameObject.Find("ObjectPool"))
			{
				hands = GameObject.Find("ObjectPool");
				hands.SetActive(false);
			}
			
			Animation2D.DoAnimate(HintBoard.transform,new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,-3.5f),Animation2D.AnimationMode.LocalPosition,false,0,bc,.5f,new Vector3(1, 1f, 1));
			
			Animation2D.DoAnimate(HintBoard.transform,new Vector3(1,1,1),Animation2D.AnimationMode.LocalScale,false,0,bc,.5f,new Vector3(1, 1f, 1));
			
			// Input stays blocked through the 0.5 s open animation; stopboard clears it 0.05 s
			// later and removes the finished animations.
			Invoke("stopboard",.55f);
		}
	}
	void stopboard()
	{
		Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
		InputDisable = false;
	}
	
	void stopboard2()
	{
		Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
		InputDisable = false;
		
		Rat1.SetActive(true);
		Rat2.SetActive(true);
		
		// hands is only set while onceReady is true on opening, so this reactivation uses the same
		// condition.
		if(onceReady)
		{	hands.SetActive(true);		}
		
		// Cleared last, so the timer stays paused for the whole close animation.
		boardopen = false;
	}
	
	public void Action_Close()
	{
		if(boardopen && !InputDisable)
		{	Back_no = 0;
			InputDisable = true;
			if(Home_script.SoundCount)
			{	GetComponent<AudioSource>().PlayOneShot(BtnSound,1);	}
			
			Animation2D.DoAnimate(HintBoard.transform,new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,3.5f),Animation2D.AnimationMode.LocalPosition,false,0,bc,.5f,new Vector3(1, 1f, 1));
			
			Animation2D.DoAnimate(HintBoard.transform,new Vector3(0,0,0),Animation2D.AnimationMode.LocalScale,false,0,bc,.5f,new Vector3(1, 1f, 1));
			
			Invoke("stopboard2",.55f);
		}
	}
	
	void Level_Completed()
	{
		InputDisable = true;
		// The score screen appears now; the sound, camera move and score submission follow 0.5 s
		// later.
		Invoke("levelcompletesounds",.5f);
		boardopen = false;
		
		RefScript.ScoreChild.SetActive(true);
		
		Rat1.SetActive(false);
		Rat2.SetActive(false);
	}
	void levelcompletesounds()
	{	Back_no = 1;
		if(Home_script.SoundCount)
		{	GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound,1);	}

		MainCamera.transform.localPosition = new Vector3(-300,1,-10);
		// Time is sent in whole milliseconds: 23.4567 s becomes 23456.7 and is truncated to 23456.
		float st = Timer_value*1000;
		st = (int)st;
		RefScript.ScriptOfScore.Star(st, 30 , "star_prefs_game31", "score_prefs_game31");
	}
	
	public void Action_MenuMainBtn(){
		
		// Level_Completed left input disabled, and Action_Menu_TouchDown ignores calls while it is
		// set, so it is cleared first.
		InputDisable = false;
		Action_Menu_TouchDown();
		RefScript.ScoreChild.SetActive(false);
	}
	
	void Action_ResetMainBtn()
	{	InputDisable = false;
		MainCamera.transform.localPosition = new Vector3(930,1,-10);
		RefScript.ScoreChild.SetActive(false);
		Action_Replay_TouchDown();
	}
}
