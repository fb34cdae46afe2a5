using UnityEngine;
using PRIDALIN;
using System.Collections;

/// <summary>
/// Runs the tap-to-drive level. OnEnable resets the per-activation state, and ResetRound() resets a run
/// for replay.
/// </summary>
public class Game9_script : MonoBehaviour {
	public Camera MainCamera;
	public AllRefrence RefScript;				//reference of all
	public Transform Car;						// reference of Car
	public Transform Replay_buttom;				//reference of replay
	public Transform minigame;					//reference of parent miingame
	public Transform Child_;					//reference of Child In 
	public TextMesh _Timer; 					//reference of timer in front	
	public TextMesh Ready;						//reference of ready
	public TextMesh _Timer_shdw; 				//reference of timer shadow
	public TextMesh Ready_shdw;					//reference of ready shadow
	public bool onceReady;						// to check the game started
	public bool started_the_timer;				//to check that game timer started
	public string timer_string = "0.000";		// stores timer string value
	public Vector3 intial_pos_timer;			//to store timer intial position
	public Vector3 intial_pos_replay_button;	// to store replay button intial position
	public float Timer_value;					//timer float value
	public float CurrentTime;					//to calculate the speed at which we are tapping the button
	public float PreviousTime;					
	public PRIDALIN.PRIDALINAnimationCurve curve; 		//Animation Editor
	public GameObject HintBoard;				//Help Board
	public Transform rectOriginal;				//reference of Rect
	private Rect R1;
	private bool boardopen;						//to check Help board opened or not
	public PRIDALIN.PRIDALINAnimationCurve bc;
	public AudioClip BtnSound;						//reference btn sound
	public AudioClip LevelCompletedSound;			//reference level completed sound
	public AudioClip RattyTap;						// reference ratty tap sound
	private bool OneTimeCalled;						//false for once
	public TextMesh totalcointext;					//reference of total coin
	public TextMesh totalstartex;					//reference of total star
	public bool InputDisable;						//to disable the pause buutton when game over 						
	public Transform back_tyre;						//reference of back tyre
	public Transform front_tyre;					//reference of front tyre
	private bool tyrerotation;						//to check tyre rotation
	private int Back_no;

	//start
	void Start () {
	}
	//OnEnable
	void OnEnable(){
		Back_no = 0;
		InputDisable = false;
		PRIDALIN.TouchDragManager.Instance.SetCamera (MainCamera);
		timer_string = Timer_value.ToString ("f3");
		OneTimeCalled = false;
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;
		boardopen = false;
		// The start tap must land inside this screen rect. It is computed only when the script is
		// enabled.
		R1 = PRIDALIN.ScreenX.FindRectFromQuad (rectOriginal.transform,MainCamera);
		tyrerotation = false;
		//to store intial position
		intial_pos_replay_button = Replay_buttom.position;
		intial_pos_timer = _Timer.transform.position;
		scoreboardcheck ();
		// Stopping first keeps a re-enable from running two blink loops at once.
		StopCoroutine ("Blinker");
		StartCoroutine ("Blinker");
	}
	//to check the scoreboard 
	private void scoreboardcheck(){
		totalcointext.text = ScoreMain.TotalCoin.ToString ();
		totalstartex.text = ScoreMain.TotalStar.ToString ();
	}
	//coroutine for blinking ready
	IEnumerator Blinker(){
		// The loop checks onceReady only after the hidden phase, so the ready text always ends up
		// hidden.
		while (!onceReady) {
			//to make it enable
			Ready.GetComponent<Renderer> ().enabled = true;			
			Ready_shdw.GetComponent<Renderer> ().enabled = true;
			yield return new WaitForSeconds (0.1f);
			//to make it disable
			Ready.GetComponent<Renderer> ().enabled =false;
			Ready_shdw.GetComponent<Renderer> ().enabled =false;
			yield return new WaitForSeconds (0.2f);
		}
	}
	//Update
	void Update () {
		this.ProcessInput(MainCamera);
		//to start timer
		if (!onceReady && PRIDALIN.InputX.GetMouseButtonDown(0) && !boardopen && R1.Contains (PRIDALIN.InputX.mousePosition)) {
			onceReady = true;
			started_the_timer = true;
			// The timer and replay button ride on the camera so they stay on screen while the
			// camera follows the car.
			_Timer.transform.parent = MainCamera.transform;
			Replay_buttom.parent = MainCamera.transform;
		}	
		//to start timer
		if (started_the_timer && !boardopen) {
			// The timer pauses while the help board is open.
			Timer_value += Time.deltaTime;
			timer_string = Timer_value.ToString ("f3");
			_Timer.text = timer_string;
			_Timer_shdw.text = timer_string;
		}
		//to attach the camera to car
		if (Car.transform.localPosition.x >= -13.5f && !OneTimeCalled) {
			MainCamera.transform.parent = Car.transform;
		}
		//level completed
		if (MainCamera.transform.position.x > 280f && !OneTimeCalled) {
			MainCamera.transform.parent = null;
			// Changing the parent keeps the world position, so the timer and button stay where
			// they were at the finish.
			Replay_buttom.transform.parent = null;
			Replay_buttom.transform.parent = Child_.transform;
			_Timer.transform.parent = null;
			_Timer.transform.parent = Child_.transform;
			OneTimeCalled = true;
			started_the_timer = false;
			_Timer.color = Color.red;
			Level_Completed ();
		}
		//to rotate the tyre
		if(tyrerotation){
			// This spins at 300 degrees per second about -z.
			front_tyre.Rotate (-Vector3.forward * Time.deltaTime * 100f *3f);
			back_tyre.Rotate (-Vector3.forward * Time.deltaTime * 100f *3f);
		}
		//android back button
		if (PRIDALIN.InputX.GetKeyUp (KeyCode.Escape)){
			// Back_no tracks the current screen: 0 is gameplay and goes to the menu, 1 is the
			// score screen and goes to the main menu, 2 is help and closes the board.
			if(Back_no == 0)
				Action_Menu_TouchDown();
			else if(Back_no == 1)
				Action_MenuMainBtn();
			else if(Back_no == 2)
				Action_Close();
		}
	}
	//button
	public void Action_Car(){
		// A tap before the Ready tap does nothing, as the timer is not running yet.
		if(!onceReady) return;
		if(Home_script.SoundCount == true)
			GetComponent<AudioSource>().PlayOneShot(RattyTap,1);
		CurrentTime = Time.time;
		// Speed is taps per second, from the gap between taps. A 0.2 s gap gives 5. The first tap
		// measures from game start, because PreviousTime starts at 0.
		float Speed = 1 / (CurrentTime - PreviousTime);
		PreviousTime = CurrentTime;

		float multiplier = 0.5f;
		// At 5.5 or more taps per second the step grows. A 0.1 s gap moves 1.5*10 = 15 units, and
		// a 0.25 s gap moves 0.7*4 = 2.8 units.
		if(Speed>=5.5){
			multiplier = 1.5f;
		}else{
			multiplier = 0.7f;
		}
		//to move forward
		Vector3 Forward = Car.transform.position + new Vector3(multiplier,0,0) * Speed;
		// A tap during a spin does not extend it.
		if(!tyrerotation){
			StartCoroutine (tyrerotationAnim());
		}
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(Car);
		PRIDALIN.Animation2D.DoAnimate(Car,Forward,PRIDALIN.Animation2D.AnimationMode.Position,false,0,curve,0.5f,new Vector3(1,0,0));
	}
	//Tyre Animation
	IEnumerator tyrerotationAnim(){
		tyrerotation=true;
		yield return new WaitForSeconds (0.75f);
		tyrerotation=false;
	}
	//to replay back
	public void Action_Replay_TouchDown(){
		// This is ignored while input is disabled, that is, while the help board animates or the
		// score screen is up.
		if (!InputDisable) {
			Back_no = 0;
			started_the_timer = false;
			ResetRound();
		}
	}
	//to replay back
	private void ResetRound(){
		InputDisable = false;
		scoreboardcheck ();
		if(Home_script.SoundCount == true)
			GetComponent<AudioSource>().PlayOneShot(BtnSound,1);
		OneTimeCalled = false;
		Timer_value = 0;
		timer_string = "0.000";
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;
		_Timer.color = Color.black;
		started_the_timer = false;

		// The camera is detached first so the world position set below is not relative to the car.
		MainCamera.transform.parent = null;
		_Timer.transform.parent = null;
		_Timer.transform.position = intial_pos_timer;
		_Timer.transform.parent = minigame.transform;
		tyrerotation = false;

		Replay_buttom.transform.parent = null;
		Replay_buttom.transform.position = intial_pos_replay_button;
		Replay_buttom.transform.parent = minigame.transform;
		onceReady = false;

		Car.transform.position = new Vector3(227f,-1,-6);
		MainCamera.transform.position = new Vector3(227f,1,-10);
		StopCoroutine ("Blinker");
		StartCoroutine ("Blinker");
	}
	//button to menu
	public void Action_Menu_TouchDown(){
		if (!InputDisable) {
			// Resetting first means the level starts fresh the next time it is entered.
			Action_Replay_TouchDown();
			//camera position
			MainCamera.transform.localPosition = new Vector3(-100f,1,-10f);
			RefScript.MiniGame_9_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			// Disabling this script stops Update, including the Escape handling.
			enabled = false;
			RefScript.ScriptOfMenu.enabled = true;
			MenuScript.levelBoardNum = 2;
		}
	}
	//Intstruction board Open
	public void Action_Help_TouchDown(){
		if(!boardopen && !InputDisable){
			// From here Escape closes the board, and other buttons stay blocked until stopboard
			// runs.
			Back_no = 2;
			InputDisable = true;
			if(Home_script.SoundCount == true)
				GetComponent<AudioSource>().PlayOneShot(BtnSound,1);
			
			boardopen = true;
			PRIDALIN.Animation2D.DoAnimate(HintBoard.transform,new Vector3(Car.transform.localPosition.x,HintBoard.transform.localPosition.y,-3.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0,bc,0.5f,new Vector3(1,1,1));
			PRIDALIN.Animation2D.DoAnimate(HintBoard.transform,new Vector3(1f,1f,1f),PRIDALIN.Animation2D.AnimationMode.LocalScale,false,0,bc,0.5f,new Vector3(1,1,1));
			// 0.55 s is just past the 0.5 s tweens, so the board has finished moving.
			Invoke("stopboard",0.55f);
		}
	}
	
	private void stopboard(){
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
		InputDisable = false;
	}
	//to close hint board
	public void Action_Close(){
		if (boardopen && !InputDisable) {
			Back_no = 0;
			InputDisable = true;
			if (Home_script.SoundCount == true)
				GetComponent<AudioSource> ().PlayOneShot (BtnSound, 1);
			PRIDALIN.Animation2D.DoAnimate (HintBoard.transform, new Vector3 (Car.transform.localPosition.x, HintBoard.transform.localPosition.y, 3.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, bc, 0.5f, new Vector3 (1, 1, 1));
			PRIDALIN.Animation2D.DoAnimate (HintBoard.transform, new Vector3 (0f, 0f, 0f), PRIDALIN.Animation2D.AnimationMode.LocalScale, false, 0, bc, 0.5f, new Vector3 (1, 1, 1));
			Invoke ("stopboard", 0.55f);
			// This is cleared at once, so the timer resumes while the board is still closing.
			boardopen = false;
		}
	}
	//to level completed
	private void Level_Completed(){
		// The score screen shows now, and the sound and stars follow 0.5 s later.
		Invoke ("levelcompletesounds", 0.5f);
		RefScript.ScoreChild.SetActive (true);
	}
	//levelcompleted sound
	private void levelcompletesounds(){
		Back_no = 1;
		// This blocks gameplay buttons until the score screen's own buttons clear it.
		InputDisable = true;
		if(Home_script.SoundCount == true)
			GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound,1);
		//position
		MainCamera.transform.localPosition = new Vector3(-300f,1,-10f);
		// The star value is the time in whole milliseconds, truncated. For example, 12.3456 s
		// gives 12345.
		float star = Timer_value * 1000; star = (int)star;
		RefScript.ScriptOfScore.Star(star,8,"star_prefs_game9","score_prefs_game9");
	}
	//to menu
	public void Action_MenuMainBtn(){
		// This must be cleared first, or Action_Replay_TouchDown would skip the reset.
		InputDisable = false;
		Action_Replay_TouchDown ();
		//camera position
		MainCamera.transform.localPosition = new Vector3(-100f,1,-10f);
		RefScript.MiniGame_9_Child.SetActive(false);
		RefScript.ScoreChild.SetActive (false);
		RefScript.MenuChild.SetActive (true);
		RefScript.ScriptOfGame9.enabled = false;
		RefScript.ScriptOfMenu.enabled = true;
		MenuScript.levelBoardNum = 2;
	}
	//to reset
	public void Action_ResetMainBtn(){
		// This must be cleared first, or Action_Replay_TouchDown would skip the reset.
		InputDisable = false;
		//camera position
		MainCamera.transform.localPosition = new Vector3(227f,1,-10f);
		RefScript.ScoreChild.SetActive (false);
		Action_Replay_TouchDown ();
	}
}
