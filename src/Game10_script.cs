/*
 * Runs a three-jump distance minigame in which each call to Action_Mouse turns the cheese marker's
 * current height into a jump length and adds it to display_distance. OnEnable records the resting
 * layout, starts the marker moving toward Target_cheese_power and starts the blinking ready
 * prompt. Update starts the round on the first tap inside R1, makes the score pieces follow the
 * camera once the distance reaches 5.1, and routes Escape by Back_no. wait_while_jumping rearms
 * the marker after each jump, shifts the camera once, and after the third jump calls
 * Level_Completed, whose delayed levelcompletesounds restores the layout and reports the rounded
 * distance. ResetRound and OnDisable both put the moved objects back to the positions recorded in
 * OnEnable.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Game10_script : MonoBehaviour {
	public Camera MainCamera;
	public AllRefrence RefScript;
	
	public Transform minigame;
	public Transform Cheese_power;
	public Transform Target_cheese_power;
	public GameObject complete_power_panel;
	public Transform  written_distance;
	public Transform  replay_Button;
	public Transform Jumper_Mouse;
	
	/// <summary>
	/// Resting local position of Cheese_power, recorded in each OnEnable; the resets and
	/// wait_while_jumping snap the marker back here before restarting it.
	/// </summary>
	public Vector3 intial_pos_cheese_power;

	/// <summary>
	/// World position of the mouse recorded in OnEnable; putting the mouse back here undoes the
	/// offsets of all jumps at once.
	/// </summary>
	public Vector3 intial_pos_mouse;
	
	/// <summary>
	/// World positions of the UI pieces recorded in OnEnable; they are reassigned after the pieces
	/// return under minigame, which undoes the camera shift they followed.
	/// </summary>
	public Vector3 intial_pos_power_panel;
	public Vector3 intial_pos_Distance;
	public Vector3 intial_pos_Written_dis;
	public Vector3 intial_pos_replay;
	
	public TextMesh Distance;
	public TextMesh Distance_shdw;
	public string Jump_distance_string = "0.0";
	
	public TextMesh Ready;
	public TextMesh Ready_shdw;
	/// <summary>
	/// Counts calls to Action_Mouse since the last reset; the third jump ends the round in
	/// wait_while_jumping.
	/// </summary>
	public int No_of_jumps = 0;
	
	public bool onceReady = false;
	
	/// <summary>
	/// Length of the latest jump, taken from the marker's height and cleared once the jump has been
	/// shown.
	/// </summary>
	public float jump_power = 0;
	/// <summary>
	/// Running sum of the round's jumps, e.g. jumps of 2.3, 3.0 and 4.1 give 9.4.
	/// </summary>
	public float display_distance = 0;

	public PRIDALINAnimationCurve curve;
	public PRIDALINAnimationCurve Jumping_curve;
	
	public GameObject HintBoard;
	public Transform rectOriginal;
	private Rect R1;

	private bool boardopen = false;
	public bool InputDisable = false;

	public PRIDALINAnimationCurve bc;
	
	public AudioClip BtnSound;
	public AudioClip LevelCompletedSound;
	public AudioClip RattyJump;
	
	public TextMesh totalcointext;
	public TextMesh totalstartex;
	
	public Material mat;
	
	public PRIDALINAnimationCurve camera_move_curve;
	/// <summary>
	/// Set when the camera has made its single 5-unit shift, so later jumps past 7.5 don't move it
	/// again.
	/// </summary>
	public bool Once_move_camera = false;
	/// <summary>
	/// Selects what Escape does in Update: 0 leaves to the menu, 1 leaves the score screen, 2
	/// closes the hint board.
	/// </summary>
	private int Back_no = 0;
	void Start () {
	}
	void OnEnable () {
		Back_no = 0;
		Animation2D.CacheAnimation2D(100000);
		InputDisable = false;
		TouchDragManager.Instance.SetCamera(MainCamera);
		scoreboardcheck();
		// OnDisable has put each object back to the values recorded here, so repeated enables
		// record the same resting layout.
		intial_pos_cheese_power = Cheese_power.localPosition;
		intial_pos_mouse = Jumper_Mouse.position;
		intial_pos_power_panel = complete_power_panel.transform.position;
		intial_pos_Distance = Distance.transform.position;
		intial_pos_Written_dis = written_distance.position;
		intial_pos_replay = replay_Button.position;
		Animation2D.StopAndRemoveAllAnimations(Cheese_power);
		Cheese_power.localPosition = intial_pos_cheese_power;
		// Moves the marker from rest toward Target_cheese_power over 0.35 with curve; the height
		// it has reached when Action_Mouse runs becomes the jump length.
		Animation2D.DoAnimate(Cheese_power,Target_cheese_power.localPosition,Animation2D.AnimationMode.LocalPosition,true,0,curve,0.35f,new Vector3(1,1,1));
		boardopen = false;
		R1 = ScreenX.FindRectFromQuad( rectOriginal.transform , MainCamera);
		mat.SetFloat("_initialX",264.367f);
		// Stopping before starting keeps a single Blinker running when the script is enabled
		// again.
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");
	}

	void scoreboardcheck() {
		totalcointext.text = ScoreMain.TotalCoin.ToString();
		totalstartex.text = ScoreMain.TotalStar.ToString();
	}

	/// <summary>
	/// Flashes both ready texts, 0.1 s shown then 0.2 s hidden, until onceReady is set; the loop
	/// test follows the hidden step, so the texts end hidden.
	/// </summary>
	IEnumerator Blinker () {
		while (!onceReady) {
			
			Ready.GetComponent<Renderer>().enabled = true;
			Ready_shdw.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.1f);
			Ready.GetComponent<Renderer>().enabled = false;
			Ready_shdw.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	void Update () {
		this.ProcessInput(MainCamera);
		if (!onceReady) {
			// Only a click inside R1 while the hint board is closed starts the round; once
			// onceReady is set this test is skipped.
			if(InputX.GetMouseButtonDown(0) && !boardopen && R1.Contains(InputX.mousePosition) ) {
				onceReady = true;
			}
		}
		

		// Checked every frame: from 5.1 on, these pieces are children of the camera, so they
		// already ride along when wait_while_jumping shifts the camera at 7.5 or more.
		if (display_distance >= 5.1f) {
			
			complete_power_panel.transform.parent = MainCamera.transform;
			Distance.transform.parent = MainCamera.transform;
			written_distance.parent = MainCamera.transform;
			replay_Button.parent = MainCamera.transform;
			
		}
		// Escape reuses the button handlers, so each keeps its own InputDisable and boardopen
		// guards.
		if(InputX.GetKeyUp(KeyCode.Escape)) {
			if(Back_no == 0) {
				Action_Menu_TouchDown();
			}
			else if (Back_no == 1) {
				Action_MenuMainBtn();
			}
			else if (Back_no == 2) {
				Action_Close();
			}
		}
		
	}
	
	/// <summary>
	/// The marker's absolute world y at this moment is the jump length, e.g. a marker at y = -2.35
	/// adds 2.35 to display_distance.
	/// </summary>
	public void Action_Mouse() {
		if(Home_script.SoundCount) GetComponent<AudioSource>().PlayOneShot(RattyJump,1.0f);
			// Stopping the marker first freezes the height that is read next.
			Animation2D.StopAndRemoveAllAnimations(Cheese_power);
			jump_power = Mathf.Abs(Cheese_power.transform.position.y);
			display_distance = display_distance +  jump_power;
			complete_power_panel.SetActive(false);
			mat.SetFloat("_Distance",jump_power);
			// Moves the mouse right by jump_power over 1 second; input stays off until
			// wait_while_jumping turns it on again 1.1 seconds later.
			Animation2D.DoAnimate(Jumper_Mouse,new Vector3(Jumper_Mouse.position.x + jump_power,Jumper_Mouse.position.y,Jumper_Mouse.position.z),Animation2D.AnimationMode.Position,false,0,Jumping_curve,1,Vector3.one);
			mat.SetFloat("_initialX",Jumper_Mouse.position.x);
			No_of_jumps++;
			InputX.enabled = false;
			StartCoroutine("wait_while_jumping");
		
	}
	
	
	/// <summary>
	/// The 1.1 s wait outlasts the 1 s jump, then the panel returns and the marker snaps to rest.
	/// </summary>
	IEnumerator wait_while_jumping() {
		yield return new WaitForSeconds(1.1f);
		InputX.enabled = true;
		complete_power_panel.SetActive(true);
		Animation2D.StopAndRemoveAllAnimations(Cheese_power);
		Cheese_power.localPosition = intial_pos_cheese_power;
		// Jumps one and two restart the marker; the third takes the else branch and ends the
		// round.
		if (No_of_jumps < 3) {
			Animation2D.DoAnimate(Cheese_power,Target_cheese_power.localPosition,Animation2D.AnimationMode.LocalPosition,true,0,curve,0.35f,new Vector3(1,1,1));
			
			// At most once per round, reaching 7.5 moves the camera 5 units right over 2 s and
			// holds input off for 2.1 s, overriding the re-enable at the top.
			if (!Once_move_camera && display_distance >= 7.5f) {
				Once_move_camera = true;
				Animation2D.DoAnimate(MainCamera.transform ,new Vector3(MainCamera.transform.position.x + 5 , MainCamera.transform.position.y, MainCamera.transform.position.z),Animation2D.AnimationMode.Position,false,0,camera_move_curve,2,Vector3.zero);
				InputX.enabled = false;
				StartCoroutine(waiting_camera_movement());
				
			}
			
		}
		else {
			Jumper_Mouse.GetComponent<Collider>().enabled = false;
			Animation2D.StopAndRemoveAllAnimations(Cheese_power);
			Cheese_power.localPosition = intial_pos_cheese_power;
			Level_Completed();
		}
		
		// Shown with one decimal, e.g. 5.44 appears as 5.4; this runs after every jump, the last
		// included.
		Jump_distance_string = display_distance.ToString("f1");
		Distance.text = Jump_distance_string;
		Distance_shdw.text = Jump_distance_string;
		
		jump_power = 0;
	}
	
	IEnumerator waiting_camera_movement(){
		yield return new WaitForSeconds(2.1f);
		InputX.enabled = true;
	}
	
	public void Action_Replay_TouchDown() {
		if (!InputDisable) {
			Back_no = 0;
			ResetRound();

		}
	}
	/// <summary>
	/// Returns to the start of a round without leaving the minigame: counters and texts clear, UI
	/// pieces leave the camera for minigame at their recorded positions, the camera returns to
	/// (270, 1, -10) and the marker and prompt restart.
	/// </summary>
	void ResetRound(){
		InputDisable = false;
		if(Home_script.SoundCount) GetComponent<AudioSource>().PlayOneShot(BtnSound,1.0f);
		scoreboardcheck();
		jump_power = 0;
		display_distance = 0;
		// Must be false before Blinker restarts below, or its loop would end at once.
		onceReady = false;
		Distance.text = "0.0";
		Distance_shdw.text = "0.0";
		No_of_jumps = 0;
		Once_move_camera = false;
		
		// Each piece is detached, parented to minigame, then given its recorded world position,
		// discarding the offset picked up while following the camera.
		MainCamera.transform.parent = null;
		complete_power_panel.transform.parent = null;
		Distance.transform.parent = null;
		written_distance.parent = null;
		replay_Button.parent = null;
		
		complete_power_panel.transform.parent = minigame.transform;
		complete_power_panel.transform.position = intial_pos_power_panel;
		
		Distance.transform.parent = minigame.transform;
		Distance.transform.position = intial_pos_Distance;
		
		written_distance.parent = minigame.transform;
		written_distance.position = intial_pos_Written_dis;
		
		replay_Button.parent = minigame.transform;
		replay_Button.position = intial_pos_replay;
		
		Jumper_Mouse.position = intial_pos_mouse;
		mat.SetFloat("_initialX",Jumper_Mouse.position.x);
		
		MainCamera.transform.position = new Vector3(270,1,-10);
		
		Jumper_Mouse.GetComponent<Collider>().enabled = true;
		
		Animation2D.StopAndRemoveAllAnimations(Cheese_power);
		Cheese_power.localPosition = intial_pos_cheese_power;
		Animation2D.DoAnimate(Cheese_power,Target_cheese_power.localPosition,Animation2D.AnimationMode.LocalPosition,true,0,curve,0.35f,new Vector3(1,1,1));
		
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");

	}

	/// <summary>
	/// Runs as the Unity callback and is also called by Action_Menu_TouchDown; it restores the
	/// layout like ResetRound but leaves the marker at rest, places the camera for the menu and
	/// hands control to the menu script.
	/// </summary>
	void OnDisable () {
		InputDisable = false;
		Once_move_camera = false;
		onceReady = false;
		jump_power = 0;
		display_distance = 0;
		Distance.text = "0.0";
		Distance_shdw.text = "0.0";
		No_of_jumps = 0;
		
		MainCamera.transform.parent = null;
		complete_power_panel.transform.parent = null;
		Distance.transform.parent = null;
		written_distance.parent = null;
		replay_Button.parent = null;
		
		complete_power_panel.transform.parent = minigame.transform;
		complete_power_panel.transform.position = intial_pos_power_panel;
		
		Distance.transform.parent = minigame.transform;
		Distance.transform.position = intial_pos_Distance;
		
		written_distance.parent = minigame.transform;
		written_distance.position = intial_pos_Written_dis;
		
		replay_Button.parent = minigame.transform;
		replay_Button.position = intial_pos_replay;
		
		Jumper_Mouse.position = intial_pos_mouse;
		mat.SetFloat("_initialX",Jumper_Mouse.position.x);
		
		Jumper_Mouse.GetComponent<Collider>().enabled = true;
		
		Animation2D.StopAndRemoveAllAnimations(Cheese_power);
		Cheese_power.localPosition = intial_pos_cheese_power;
		
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");
		// The same menu camera position that Action_MenuMainBtn uses.
		MainCamera.transform.localPosition = new Vector3(-100,1,-10);
		

	
		RefScript.MiniGame_10_Child.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		enabled = false;
		RefScript.ScriptOfMenu.enabled = true;
	}
	
	/// <summary>
	/// Ignored while InputDisable is set, so the menu can't open during a board animation or after
	/// the level ends.
	/// </summary>
	public void Action_Menu_TouchDown() {
		if (!InputDisable) {
			if(Home_script.SoundCount) GetComponent<AudioSource>().PlayOneShot(BtnSound,1.0f);
			OnDisable();
			MenuScript.levelBoardNum = 2;
		}
	}
	
	/// <summary>
	/// Opens the hint board by animating it to local z -1.5 and scale 1 over 0.5 s; InputDisable
	/// blocks the buttons until stopboard runs at 0.55 s.
	/// </summary>
	public void Action_Help_TouchDown() {
		
		if (!boardopen && !InputDisable ) {
			Back_no = 2;
			InputDisable = true;
			if(Home_script.SoundCount) GetComponent<AudioSource>().PlayOneShot(BtnSound,1.0f);
			boardopen = true;
			Animation2D.DoAnimate(HintBoard.transform,new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,-1.5f),Animation2D.AnimationMode.LocalPosition,false,0,bc,0.5f,new Vector3(1,1,1));
			Animation2D.DoAnimate(HintBoard.transform,new Vector3(1,1,1),Animation2D.AnimationMode.LocalScale,false,0,bc,0.5f,new Vector3(1,1,1));
			Invoke("stopboard",0.55f);
		}
	}
	/// <summary>
	/// Removes the board's animations once they have run and releases the lock set by the help and
	/// close handlers.
	/// </summary>
	void stopboard() {
		Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
		InputDisable = false;
	}
	
	/// <summary>
	/// Reverses the help animation to z 3.5 and scale 0; boardopen clears at once, so the first-tap
	/// test in Update works again while the board still shrinks.
	/// </summary>
	public void Action_Close() {
		if (boardopen && !InputDisable) {
			Back_no = 0;
			InputDisable = true;
			if(Home_script.SoundCount) GetComponent<AudioSource>().PlayOneShot(BtnSound,1.0f);
			Animation2D.DoAnimate(HintBoard.transform,new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,3.5f),Animation2D.AnimationMode.LocalPosition,false,0,bc,0.5f,new Vector3(1,1,1));
			Animation2D.DoAnimate(HintBoard.transform,new Vector3(0,0,0),Animation2D.AnimationMode.LocalScale,false,0,bc,0.5f,new Vector3(1,1,1));
			Invoke("stopboard",0.55f);

			boardopen = false;
		}
	}
	
	/// <summary>
	/// Locks the buttons, shows the score child at once and runs levelcompletesounds half a second
	/// later.
	/// </summary>
	void Level_Completed () {
		InputDisable = true;
		Invoke("levelcompletesounds",0.5f);

		

		RefScript.ScoreChild.SetActive(true);
	}
	
	/// <summary>
	/// Sets Back_no to 1 so Escape leaves the score screen, restores the UI layout as ResetRound
	/// does, and moves the camera to local (-300, 1, -10).
	/// </summary>
	void levelcompletesounds() {
		
		Back_no = 1;
		
		MainCamera.transform.parent = null;
		complete_power_panel.transform.parent = null;
		Distance.transform.parent = null;
		written_distance.parent = null;
		replay_Button.parent = null;
		
		complete_power_panel.transform.parent = minigame.transform;
		complete_power_panel.transform.position = intial_pos_power_panel;
		
		Distance.transform.parent = minigame.transform;
		Distance.transform.position = intial_pos_Distance;
		
		written_distance.parent = minigame.transform;
		written_distance.position = intial_pos_Written_dis;
		
		replay_Button.parent = minigame.transform;
		replay_Button.position = intial_pos_replay;
		if(Home_script.SoundCount) GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound,1.0f);
		MainCamera.transform.localPosition = new Vector3(-300,1,-10);
		
		// Rounds to one decimal, e.g. 9.46 becomes 94.6, rounds to 95 and gives 9.5, then passes
		// it with 9 and both preference keys to Star2.
		float actual_sscore = Mathf.Round(display_distance * 10) / 10;
		RefScript.ScriptOfScore.Star2(actual_sscore,9,"star_prefs_game10","score_prefs_game10");

	}
	
	/// <summary>
	/// Clears InputDisable, which Level_Completed left set, before switching from the score screen
	/// to the menu.
	/// </summary>
	public void Action_MenuMainBtn()
	{
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3(-100,1,-10);

		RefScript.MiniGame_10_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		RefScript.ScriptOfGame10.enabled = false;
		RefScript.ScriptOfMenu.enabled = true;
		MenuScript.levelBoardNum = 2;
	}
	
	/// <summary>
	/// InputDisable is cleared first because Action_Replay_TouchDown does nothing while it is set,
	/// as it is after Level_Completed.
	/// </summary>
	public void Action_ResetMainBtn()
	{
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3(270,1,-10);
		RefScript.ScoreChild.SetActive(false);

		Action_Replay_TouchDown();
		return;
	}
}
