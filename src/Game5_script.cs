/*
 * A tap-speed mini-game: a blinking prompt waits for a tap inside a screen rectangle, then seven
 * random digits appear and a timer starts, and the player must press the matching dial buttons in
 * order before ten seconds pass. Update handles the start tap, advances the timer, checks both end
 * conditions and maps Escape to the current screen. The digit button handlers feed Global_checker,
 * which advances global_dialpad. OneTimeCalled lets only one round outcome fire. InputDisable
 * blocks buttons while the hint board animates and after a win. ResetRound restores the round
 * through the replay handler, which OnDisable also calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PRIDALIN;

public class Game5_script : MonoBehaviour {

	public Camera MainCamera;
	public AllRefrence RefScript;
	
	public Transform circle_animate;
	
	public TextMesh _Timer;
	public TextMesh Ready;
	public TextMesh Lvl_failed_textmesh;
	
	public TextMesh _Timer_shdw;
	public TextMesh Ready_shdw;
	public TextMesh Lvl_failed_textmesh_shdw;
	
	public bool InputDisable;
	
	public bool onceReady;
	public bool started_the_timer;
	
	public float Timer_value;
	public string timer_string = "0.000";	
	
	public TextMesh[] random_number_textmesh_array;
	public TextMesh[] random_number_textmesh_array_shdw;
	public int[] random_number_int_array;
	public string[] random_number_string_array;
	
	public int global_dialpad;
	
	public GameObject HintBoard;
	
	public Transform rectOriginal ;

	/// <summary>
	/// Screen-space rectangle of the rectOriginal quad, computed in OnEnable and compared against
	/// mouse coordinates for the start tap.
	/// </summary>
	private Rect R1;
	
	private bool boardopen;

	public PRIDALINAnimationCurve bc;
	
	public AudioClip BtnSound;
	public AudioClip RattyTap;
	public AudioClip LevelCompletedSound;
	public AudioClip LevelFailedSound;
	private bool OneTimeCalled;
	
	public TextMesh totalcointext;
	public TextMesh totalstartex;
	
	public FramesAnimation mouse_1_frame;
	
	/// <summary>
	/// Selects what Escape does: 0 leaves to the menu, 1 runs the score screen's main button, 2
	/// closes the hint board.
	/// </summary>
	int Back_no=0;
	
	void Start () {
	}
	
	void OnEnable () {
		Back_no=0;
		InputDisable=false;
		TouchDragManager.Instance.SetCamera(MainCamera);

		// Shows whatever Timer_value currently holds, which is zero only if ResetRound ran when
		// the component was last disabled.
		timer_string=Timer_value.ToString("f3");
		OneTimeCalled = false;

		_Timer.text= timer_string;
		_Timer_shdw.text= timer_string;	
		
		scoreboardcheck();
		
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");
		
		boardopen = false;
		
		// Computed once per enable, so if the camera or quad moves later, start taps are still
		// tested against the old rectangle.
		R1 = ScreenX.FindRectFromQuad (rectOriginal, MainCamera);
		mouse_1_frame.StartAnimation();
	}
	
	void scoreboardcheck(){
			
		totalcointext.text=ScoreMain.TotalCoin.ToString();
		totalstartex.text=ScoreMain.TotalStar.ToString();
	}
	
	/// <summary>
	/// Shows the prompt for 0.1s and hides it for 0.2s. The loop tests onceReady only after the
	/// hidden phase, so the prompt always ends hidden.
	/// </summary>
	IEnumerator Blinker () {
		while(!onceReady){
			Ready.GetComponent<Renderer>().enabled=true;
			Ready_shdw.GetComponent<Renderer>().enabled=true;

			yield return new WaitForSeconds(0.1f);
			Ready.GetComponent<Renderer>().enabled=false;
			Ready_shdw.GetComponent<Renderer>().enabled=false;

			yield return new WaitForSeconds(0.2f);
		}
	}
	
	void Update () {
		this.ProcessInput(MainCamera);
		
		// Turns 0.1 degrees per frame, so the spin speed follows the frame rate.
		circle_animate.Rotate(0,0,0.1f);
		
		if(!onceReady){
			if (InputX.GetMouseButtonDown (0)){
				// A tap on the start area is ignored while the hint board is open.
				if(!boardopen){
					Vector2 point = InputX.mousePosition;
					if( R1.Contains( point ) ){
						onceReady=true;
						started_the_timer=true;
						// Fills exactly seven slots, so all four digit arrays need at least seven
						// elements. The integer Random.Range excludes its upper bound, so each
						// digit is 0 to 9.
						for(int a=0;a<7;a++){
							random_number_int_array[a]=Random.Range(0,10);
							random_number_string_array[a]=random_number_int_array[a].ToString();
							random_number_textmesh_array[a].text=random_number_string_array[a];
							random_number_textmesh_array_shdw[a].text=random_number_string_array[a];
						}
					}
				}
			}
		}
		

		
		if(started_the_timer && !boardopen){
			
			// The timer pauses while the hint board is open and resumes as soon as boardopen is
			// cleared.
			Timer_value+=Time.deltaTime;
	
			timer_string=Timer_value.ToString("f3");
			_Timer.text= timer_string;
			_Timer_shdw.text= timer_string;	
		}

		// Failure and success share OneTimeCalled, so whichever end condition is reached first in
		// a frame wins and the other is ignored until ResetRound() clears the flag.
		if(Timer_value>=10.0f && !OneTimeCalled){
			OneTimeCalled = true;
			started_the_timer = false;
			// Timer_value usually passes 10 by part of a frame, so the display is pinned to the
			// exact limit.
			_Timer.text= "10.000";
			_Timer_shdw.text= "10.000";	
			
			_Timer.color = Color.red;
			
			Lvl_failed_textmesh.GetComponent<Renderer>().enabled = true;		
			Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = true;		

			if(Home_script.SoundCount){
				GetComponent<AudioSource>().PlayOneShot(LevelFailedSound, 1f);	
			}			
		}
		
		// Reaching 7 means every digit was matched in order.
		if(global_dialpad==7 && !OneTimeCalled){
			OneTimeCalled = true;
			started_the_timer = false;
			Level_Completed();
		}
		
		if (InputX.GetKeyUp(KeyCode.Escape))
		{
			if(Back_no==0){
				Action_Menu_TouchDown();
			}else if(Back_no==1){
				Action_MenuMainBtn();
			}else if(Back_no==2){
				Action_Close();
			}
		}
	}
	
	/// <summary>
	/// Each dialpad button is blocked before the start tap sets onceReady and once OneTimeCalled is
	/// set, which also keeps global_dialpad from indexing past the seven-element arrays after a win.
	/// </summary>
	public void Action_Numbr_0_TouchDown () {
		if(onceReady && !OneTimeCalled){
			if(Home_script.SoundCount){
				GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);	
			}
			Global_checker(random_number_int_array[global_dialpad],0);
		}
	}
	
	public void Action_Numbr_1_TouchDown () {
		if(onceReady && !OneTimeCalled){
			if(Home_script.SoundCount){
				GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);	
			}
			Global_checker(random_number_int_array[global_dialpad],1);
		}
	}
	
	public void Action_Numbr_2_TouchDown () {
		if(onceReady && !OneTimeCalled){
			if(Home_script.SoundCount){
				GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);	
			}
			Global_checker(random_number_int_array[global_dialpad],2);
		}
	}
	
	public void Action_Numbr_3_TouchDown () {
		if(onceReady && !OneTimeCalled){
			if(Home_script.SoundCount){
				GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);	
			}
			Global_checker(random_number_int_array[global_dialpad],3);
		}
	}
	public void Action_Numbr_4_TouchDown () {
		if(onceReady && !OneTimeCalled){
			if(Home_script.SoundCount){
				GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);	
			}
			Global_checker(random_number_int_array[global_dialpad],4);
		}
	}
	public void Action_Numbr_5_TouchDown () {
		if(onceReady && !OneTimeCalled){
			if(Home_script.SoundCount){
				GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);	
			}
			Global_checker(random_number_int_array[global_dialpad],5);
		}
	}
	public void Action_Numbr_6_TouchDown () {
		if(onceReady && !OneTimeCalled){
			if(Home_script.SoundCount){
				GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);	
			}
			Global_checker(random_number_int_array[global_dialpad],6);
		}
	}
	public void Action_Numbr_7_TouchDown () {
		if(onceReady && !OneTimeCalled){
			if(Home_script.SoundCount){
				GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);	
			}
			Global_checker(random_number_int_array[global_dialpad],7);
		}
	}
	public void Action_Numbr_8_TouchDown () {
		if(onceReady && !OneTimeCalled){
			if(Home_script.SoundCount){
				GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);	
			}
			Global_checker(random_number_int_array[global_dialpad],8);
		}
	}
	public void Action_Numbr_9_TouchDown () {
		if(onceReady && !OneTimeCalled){
			if(Home_script.SoundCount){
				GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);	
			}
			Global_checker(random_number_int_array[global_dialpad],9);
		}
	}
	
	/// <summary>
	/// A wrong press does nothing and carries no penalty. For example, with digits 3, 8, pressing 8
	/// first leaves the index at 0. Pressing 3 then turns the first digit green and moves the index
	/// to 1.
	/// </summary>
	void Global_checker(int RANDOM_number, int constant_number){
		if(RANDOM_number==constant_number){
			random_number_textmesh_array[global_dialpad].color = new Color(0f,0.6f,0f);
			global_dialpad++;
		}
	}
	
	/// <summary>
	/// Ignored while InputDisable is set, which covers hint board animations and the time after a
	/// win.
	/// </summary>
	public void Action_Replay_TouchDown () {
		if(!InputDisable){
			Back_no=0;
			if(Home_script.SoundCount){
				GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);	
			}
			ResetRound();
		}
	}
	
	/// <summary>
	/// Digits go back to a red "?", but the shadow meshes keep their colour. Blinker is restarted
	/// because it exited when onceReady became true.
	/// </summary>
	void ResetRound(){
		InputDisable=false;
		scoreboardcheck();
		OneTimeCalled = false;
		Timer_value=0f;
		timer_string="0.000";
		_Timer.text= timer_string;
		_Timer_shdw.text= timer_string;
		_Timer.color = Color.black;
		onceReady=false;
		started_the_timer=false;
		Lvl_failed_textmesh.GetComponent<Renderer>().enabled = false;
		Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = false;
		global_dialpad=0;
		for(int a=0;a<7;a++){
			random_number_string_array[a]="?";
			random_number_int_array[a]=0;
			random_number_textmesh_array[a].color = Color.red;
			random_number_textmesh_array[a].text=random_number_string_array[a];
			random_number_textmesh_array_shdw[a].text=random_number_string_array[a];
		}
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");
	}
	
	/// <summary>
	/// Resets the round each time the component is disabled, whether by leaving to the menu or
	/// otherwise, unless InputDisable is still set.
	/// </summary>
	void OnDisable () {
		Action_Replay_TouchDown();
		mouse_1_frame.StopAnimation();
	}
	
	/// <summary>
	/// Setting enabled to false fires OnDisable, which resets the round before the menu takes over.
	/// </summary>
	public void Action_Menu_TouchDown () {
		if(!InputDisable){
			MainCamera.transform.localPosition = new Vector3(-100f,1f,-10f);
			RefScript.MiniGame_5_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			enabled=false;
			RefScript.ScriptOfMenu.enabled=true;
			MenuScript.levelBoardNum=1;
		}
	}
	
	/// <summary>
	/// Inputs stay blocked for 0.55s, slightly longer than the 0.5s animations, before stopboard
	/// clears InputDisable and removes the animations.
	/// </summary>
	public void Action_Help_TouchDown () {
		if(!boardopen && !InputDisable){
			Back_no=2;
			InputDisable=true;
			if(Home_script.SoundCount){
				GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);	
			}
			boardopen=true;
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, -3.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f, new Vector3(1f,1f,1f));
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(1f,1f,1f), Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f, new Vector3(1f,1f,1f));
			Invoke("stopboard",0.55f);
		}
	}
	
	void stopboard(){
		Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
		InputDisable=false;
	}
	
	/// <summary>
	/// boardopen is cleared at once, so the timer resumes and start taps count again while the
	/// board is still animating closed.
	/// </summary>
	public void Action_Close () {
		if(boardopen && !InputDisable){
			Back_no=0;
			InputDisable=true;
			if(Home_script.SoundCount){
				GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);	
			}
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, 3.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f, new Vector3(1f,1f,1f));
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(0f,0f,0f), Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f, new Vector3(1f,1f,1f));
			Invoke("stopboard",0.55f);
			boardopen=false;
		}
	}
	
	/// <summary>
	/// The score object appears at once, while the sound, camera move and scoring follow 0.5s
	/// later.
	/// </summary>
	void Level_Completed(){
		InputDisable=true;
		Invoke("levelcompletesounds",0.5f);
		RefScript.ScoreChild.SetActive(true);
	}


	void	levelcompletesounds(){
		Back_no=1;
		
		if(Home_script.SoundCount){
			 
			GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1f);	
		}
		
		MainCamera.transform.localPosition = new Vector3(-300f,1f,-10f);
		// Truncates to whole milliseconds. For example, 4.2371s becomes 4237.1 and then 4237.
		float milliseconds = Timer_value*1000;
		milliseconds = (int)milliseconds;
		// Passes the time with this game's star and score preference keys, so results are stored
		// apart from the other mini-games.
		RefScript.ScriptOfScore.Star(milliseconds,4,"star_prefs_game5","score_prefs_game5");
		
		
	}

	/// <summary>
	/// Reached from the score screen through its button or through Escape when Back_no is 1.
	/// </summary>
	public void Action_MenuMainBtn()
	{
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3(-100f,1f,-10f);
		RefScript.MiniGame_5_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		RefScript.ScriptOfGame5.enabled=false;
		RefScript.ScriptOfMenu.enabled=true;
		MenuScript.levelBoardNum=1;
	}

	/// <summary>
	/// InputDisable is cleared first because Action_Replay_TouchDown skips the reset while it is
	/// set, and a win leaves it set.
	/// </summary>
	public void Action_ResetMainBtn()
	{
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3(120f,1f,-10f);
		RefScript.ScoreChild.SetActive(false);
		Action_Replay_TouchDown();
	}		
}
