/*
 * Runs a reaction-timing mini-game in which three mice launch toward their targets one after
 * another, and each must be tapped while it runs. OnEnable records the starting positions, finds
 * the start button's screen rectangle and draws random launch times. A tap inside that rectangle
 * starts the wiggle repeats and schedules the three launches through Invoke. The touch handlers,
 * the check in Update and the shared flags decide the end: tapping an idle mouse or letting any
 * mouse reach its target fails the round, and three hits complete it and send the measured time to
 * the score screen. ResetRound restores all shared state, so a replay, a reset button or a disable
 * starts a clean round.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;
public class Game6_script : MonoBehaviour {

	public Camera MainCamera;
	public AllRefrence RefScript;

	/// <summary>
	/// Rotated 0.1 degree about z on every frame in Update, so its speed follows the frame rate.
	/// </summary>
	public Transform circle_animate;

	public TextMesh _Timer;
	public TextMesh Ready;
	public TextMesh Lvl_failed_textmesh;

	public TextMesh _Timer_shdw;
	public TextMesh Ready_shdw;
	public TextMesh Lvl_failed_textmesh_shdw;

	// mouse objects
	public Transform mouse1;
	public Transform mouse2;
	public Transform mouse3;

	// target objects
	public Transform target1;
	public Transform target2;
	public Transform target3;

	// intial position
	public Vector3 intial_pos_mouse1;
	public Vector3 intial_pos_mouse2;
	public Vector3 intial_pos_mouse3;

	 
	// arrow coordinate
	public Renderer arrow1;
	public Renderer arrow2;
	public Renderer arrow3;

	public PRIDALINAnimationCurve running_curve;

	/// <summary>
	/// Stays false until the start tap. It gates that tap in Update and ends the Blinker loop, and
	/// ResetRound clears it.
	/// </summary>
	public bool onceReady = false;
	public bool started_the_timer = false;
	/// <summary>
	/// Latches the first target arrival, so Update runs the failure steps only once per round.
	/// </summary>
	public bool has_already_reached = false;

	/// <summary>
	/// Set when a mouse's launch fires. A tap on a mouse whose flag is still false fails the round.
	/// </summary>
	public bool currently_running_mouse1 = false;
	public bool currently_running_mouse2 = false;
	public bool currently_running_mouse3 = false;

	/// <summary>
	/// Set by a tap during the mouse's run. When all three are true, the round ends as completed.
	/// </summary>
	public bool hit_mouse_1 = false;
	public bool hit_mouse_2 = false;
	public bool hit_mouse_3 = false;

	/// <summary>
	/// Base delay drawn in [1, 3] by Calculator and added to each mouse's own random gap.
	/// </summary>
	public float GAP = 0f;

	public float time_gap_total_for_mouse_1 = 0f;
	public float time_gap_total_for_mouse_2 = 0f;
	public float time_gap_total_for_mouse_3 = 0f;

	// this is the time at which the mouse_1/2/3 should start running
	public float final_time_for_running_of_mouse_1 = 0f;
	public float final_time_for_running_of_mouse_2 = 0f;
	public float final_time_for_running_of_mouse_3 = 0f;

	/// <summary>
	/// Drawn from 1 to 6 by Calculator, since the int Random.Range excludes 7. Selection maps each
	/// value to one of the six ways of giving the three launch times to the mice.
	/// </summary>
	public int sequence_selector = 0;


	public string timer_string = "0.000";

	/// <summary>
	/// Counts seconds only while started_the_timer is true and no hint board is open, so it sums
	/// the spans in which some launched mouse is still unhit.
	/// </summary>
	public float Timer_value = 0f;

	public GameObject HintBoard;

	public Transform rectOriginal;
	/// <summary>
	/// Screen rectangle of rectOriginal under MainCamera, computed on each enable. A start tap must
	/// land inside it.
	/// </summary>
	private Rect R1;
	/// <summary>
	/// True from Action_Help_TouchDown until Action_Close. While true it pauses the timer and
	/// blocks the start tap.
	/// </summary>
	private bool boardopen;
	public PRIDALINAnimationCurve bc;

	public AudioClip BtnSound;
	public AudioClip RattyTap;
	public AudioClip LevelCompletedSound;
	public AudioClip LevelFailedSound;

	/// <summary>
	/// Set by any end of the round, failure or completion. It stops later mouse taps from counting
	/// and lets completion run only once.
	/// </summary>
	private bool OneTimeCalled;

	public  TextMesh totalcointext,totalstartex;

	/// <summary>
	/// True while the hint board animates, until stopboard clears it, and from Level_Completed
	/// until a menu or reset button clears it. Replay, menu, help and close do nothing while it is
	/// set.
	/// </summary>
	public bool InputDisable=false;

	/// <summary>
	/// Chooses what Escape does in Update: 0 leaves for the menu, 1 leaves the score screen for the
	/// main menu, and 2 closes the hint board.
	/// </summary>
	private int Back_no ;


	void Start()
	{
		
		
	}
	/// <summary>
	/// Runs on each enable, so the positions recorded here are the ones ResetRound restores.
	/// Calculator runs here because the launch times must exist before the start tap calls
	/// Selection.
	/// </summary>
	void OnEnable () {
		Back_no =0;
		InputDisable=false;
		scoreboardcheck ();
		TouchDragManager.Instance.SetCamera(MainCamera);
		intial_pos_mouse1 = mouse1.position;
		intial_pos_mouse2 = mouse2.position;
		intial_pos_mouse3 = mouse3.position;
		// The "f3" format gives three decimals, so 0 shows as 0.000.
		timer_string = Timer_value.ToString ("f3");
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;

		GAP = Random.Range (1f, 3f);

		boardopen = false;
		R1 = ScreenX.FindRectFromQuad (this.rectOriginal, MainCamera);
		Calculator ();

		// Stopping by name first keeps two Blinker loops from running at once.
		StopCoroutine ("Blinker");
		StartCoroutine ("Blinker");

		OneTimeCalled = false;



		// Each mouse's frame animation restarts and its lips show lips[0], which a hit replaces
		// with lips[1].
		mouse1_frame.StartAnimation();

		lips_1.mainTexture = lips [0];
		mouse2_frame.StartAnimation();

		lips_2.mainTexture = lips [0];
		mouse3_frame.StartAnimation();
	
		lips_3.mainTexture = lips [0];
	}
	void scoreboardcheck(){
		totalcointext.text = (ScoreMain.TotalCoin).ToString ();
		totalstartex.text = (ScoreMain.TotalStar).ToString ();
	}

	/// <summary>
	/// Launch times are cumulative, so each later slot waits for the earlier gaps. With GAP 2 and
	/// random parts 0.5, 1 and 0.2, the gaps are 2.5, 3 and 2.2, and the times are 2.5, 2.5+3+1 =
	/// 6.5 and 2.5+3+2.2+1 = 8.7 seconds after the start tap. Each gap is at least 1, so slot 2
	/// comes at least 2 s after slot 1 and slot 3 at least 1 s after slot 2.
	/// </summary>
	void Calculator()
	{
		
		GAP = Random.Range (1f, 3f);

		time_gap_total_for_mouse_1 = Random.Range(0f, 2f) + GAP;
		time_gap_total_for_mouse_2 = Random.Range(0f, 2f) + GAP;
		time_gap_total_for_mouse_3 = Random.Range(0f, 2f) + GAP;

		final_time_for_running_of_mouse_1 = time_gap_total_for_mouse_1;
		final_time_for_running_of_mouse_2 = time_gap_total_for_mouse_1 + time_gap_total_for_mouse_2 +1f;
		final_time_for_running_of_mouse_3 = time_gap_total_for_mouse_1 + time_gap_total_for_mouse_2 + time_gap_total_for_mouse_3 +1f;

		// this number will be used within a swith statement to decide the running sequence of mouses
		sequence_selector = Random.Range (1,7);
	}

	/// <summary>
	/// Shows the Ready text for 0.1 s and hides it for 0.2 s on each pass. onceReady is tested only
	/// after the hidden phase, so when the start tap ends the loop, the text is left hidden.
	/// </summary>
	IEnumerator Blinker ()
	{
		
		while (!onceReady) {

			//render is enabled
			Ready.GetComponent<Renderer> ().enabled = true;
			Ready_shdw.GetComponent<Renderer> ().enabled = true;

			// wait for a tenth of a second
			yield return new WaitForSeconds (.1f);

			//render is disabled
			Ready.GetComponent<Renderer> ().enabled = false;
			Ready_shdw.GetComponent<Renderer> ().enabled = false;

			// wait for a fifth of a second
			yield return new WaitForSeconds (.2f);
		}
	}

	void Update () {
		this.ProcessInput(MainCamera);

		circle_animate.Rotate (0f,0f,.1f);

		// The start tap counts only once per round, only with the hint board closed, and only
		// inside R1.
		if (!onceReady) {
			if (InputX.GetMouseButtonDown (0)) {
				if (!boardopen) {
					if (R1.Contains (InputX.mousePosition)) {

						onceReady = true;
						// Each wiggle repeat gets its own random first delay (0.1 to 0.3 s) and
						// period (0.5 to 1 s), so the mice flip out of step.
						InvokeRepeating ("mouse_animation1", (Random.Range(0.1f,0.3f)), (Random.Range(0.5f,1f)));
						InvokeRepeating ("mouse_animation2", (Random.Range(0.1f,0.3f)), (Random.Range(0.5f,1f)));
						InvokeRepeating ("mouse_animation3", (Random.Range(0.1f,0.3f)), (Random.Range(0.5f,1f)));

						// Launch delays scheduled in Selection count from this tap.
						Selection (sequence_selector);
					}
				}
			}
		}

		// The timer pauses while the hint board is open, even if a mouse is running.
		if (started_the_timer) {
			if (!boardopen) {
				Timer_value += Time.deltaTime;
				timer_string = Timer_value.ToString ("f3");
				_Timer.text = timer_string;
				_Timer_shdw.text = timer_string;

			}
		}

		if (!has_already_reached) {
		// Any single mouse at its target ends the round as failed. Unity's Vector3 == compares
		// within a small tolerance.
		if (mouse1.position == target1.position || mouse2.position == target2.position || mouse3.position == target3.position) {

				has_already_reached = true;
				// OneTimeCalled is set here too, so later taps and the completion check do
				// nothing.
				OneTimeCalled = true;
				started_the_timer = false;
				_Timer.color = Color.red;

				Lvl_failed_textmesh.GetComponent<Renderer> ().enabled = true;
				Lvl_failed_textmesh_shdw.GetComponent<Renderer> ().enabled = true;

				// stops all animations from the mouses
				mouse1.StopAndRemoveAllAnimations ();
				mouse2.StopAndRemoveAllAnimations ();
				mouse3.StopAndRemoveAllAnimations ();

				if (Home_script.SoundCount) {
					this.GetComponent<AudioSource> ().PlayOneShot (LevelFailedSound, 1f);	
				}
				CancelInvoke ();
				// CancelInvoke also dropped a pending board stop, which alone clears InputDisable.
				if (InputDisable) Invoke ("stopboard", 0.55f);

			}
		}

		// Completion needs all three hits and no earlier end. OneTimeCalled keeps Level_Completed
		// from running again on each following frame.
		if (hit_mouse_1 && hit_mouse_2 && hit_mouse_3 && !OneTimeCalled) {
			OneTimeCalled = true;
			started_the_timer = false;
			Level_Completed ();
		}

        if (InputX.GetKeyUp(KeyCode.Escape))
        {
            if (Back_no == 0)
            {
                Action_Menu_TouchDown();
            }
            else if (Back_no == 1)
            {
                Action_MenuMainBtn();
            }
            else if (Back_no == 2)
            {
                Action_Close();
            }
        }
    

	}

	/// <summary>
	/// Each repeat mirrors its own mouse and resets the other two, so whichever fired last decides
	/// which mouse faces the other way. A mouse's repeat is cancelled when it launches.
	/// </summary>
	void mouse_animation1()
	{
		mouse1.localScale = new Vector3 (-2f,2f,2f);
		mouse3.localScale = new Vector3 (2f,2f,2f);
		mouse2.localScale = new Vector3 (2f,2f,2f);
	}
	void mouse_animation2()
	{
		mouse2.localScale = new Vector3 (-2f,2f,2f);
		mouse1.localScale = new Vector3 (2f,2f,2f);
		mouse3.localScale = new Vector3 (2f,2f,2f);
	}
	void mouse_animation3()
	{
		mouse3.localScale = new Vector3 (-2f,2f,2f);
		mouse2.localScale = new Vector3 (2f,2f,2f);
		mouse1.localScale = new Vector3 (2f,2f,2f);
	}


	/// <summary>
	/// Gives each mouse one of the three launch slots. Case 1 keeps the order 1, 2, 3; case 4 sends
	/// mouse 3 first, then mouse 1, then mouse 2. A value outside 1 to 6 schedules nothing.
	/// </summary>
	void Selection (int Selection_in_switch)
	{
		switch (Selection_in_switch) {

		case    1 :
			Invoke ("Function_to_make_mouse_1_run", final_time_for_running_of_mouse_1);
			Invoke ("Function_to_make_mouse_2_run", final_time_for_running_of_mouse_2);
			Invoke ("Function_to_make_mouse_3_run", final_time_for_running_of_mouse_3);
			break;

		case 2 :
			Invoke ("Function_to_make_mouse_1_run", final_time_for_running_of_mouse_1);
			Invoke ("Function_to_make_mouse_2_run", final_time_for_running_of_mouse_3);
			Invoke ("Function_to_make_mouse_3_run", final_time_for_running_of_mouse_2);
			break;

		case 3 :
			Invoke ("Function_to_make_mouse_1_run", final_time_for_running_of_mouse_2);
			Invoke ("Function_to_make_mouse_2_run", final_time_for_running_of_mouse_1);
			Invoke ("Function_to_make_mouse_3_run", final_time_for_running_of_mouse_3);
			break;

		case 4 :
			Invoke ("Function_to_make_mouse_1_run", final_time_for_running_of_mouse_2);
			Invoke ("Function_to_make_mouse_2_run", final_time_for_running_of_mouse_3);
			Invoke ("Function_to_make_mouse_3_run", final_time_for_running_of_mouse_1);
			break;

		case 5 :
			Invoke ("Function_to_make_mouse_1_run", final_time_for_running_of_mouse_3);
			Invoke ("Function_to_make_mouse_2_run", final_time_for_running_of_mouse_1);
			Invoke ("Function_to_make_mouse_3_run", final_time_for_running_of_mouse_2);
			break;

		case 6 :
			Invoke ("Function_to_make_mouse_1_run", final_time_for_running_of_mouse_3);
			Invoke ("Function_to_make_mouse_2_run", final_time_for_running_of_mouse_2);
			Invoke ("Function_to_make_mouse_3_run", final_time_for_running_of_mouse_1);
			break;

		}
	}

	/// <summary>
	/// Turns the timer on, since an earlier hit may have paused it, and marks the mouse as running
	/// so taps on it count as hits. It then stops the mouse's wiggle, faces it forward and animates
	/// it toward target1 with running_curve.
	/// </summary>
	void Function_to_make_mouse_1_run()
	{
		started_the_timer = true;
		currently_running_mouse1 = true;
		CancelInvoke ("mouse_animation1");
		mouse1.localScale = new Vector3 (2f,2f,2f);
		Animation2D.DoAnimate (mouse1, target1.position, Animation2D.AnimationMode.Position, false, 0, running_curve, 2, new Vector3 (1,1,1));
	}

	void Function_to_make_mouse_2_run()
	{
		started_the_timer = true;
		currently_running_mouse2 = true;
		CancelInvoke ("mouse_animation2");
		mouse2.localScale = new Vector3 (2f,2f,2f);
		Animation2D.DoAnimate (mouse2, target2.position, Animation2D.AnimationMode.Position, false, 0, running_curve, 2, new Vector3 (1,1,1));
	}

	void Function_to_make_mouse_3_run()
	{
		started_the_timer = true;
		currently_running_mouse3 = true;
		CancelInvoke ("mouse_animation3");
		mouse3.localScale = new Vector3 (2f,2f,2f);
		Animation2D.DoAnimate (mouse3, target3.position, Animation2D.AnimationMode.Position, false, 0, running_curve, 2, new Vector3 (1,1,1));
		 
	}



	/// <summary>
	/// Tapping a running mouse scores a hit; tapping one not yet launched fails the round. Both
	/// paths do nothing once OneTimeCalled is set.
	/// </summary>
	public void Action_Mice1_TouchDown()
	{
		if (!OneTimeCalled) {
			if (currently_running_mouse1) {
				hit_mouse_1 = true;
				mouse1.StopAndRemoveAllAnimations ();
				arrow1.enabled = true;
				// The timer keeps going only while another launched mouse is unhit. If mouse 2 is
				// running and mouse 3 has not launched, a hit on mouse 1 keeps it on. If mouse 2
				// was already hit, the timer pauses until mouse 3's launch turns it back on.
				started_the_timer = (currently_running_mouse2 && !hit_mouse_2) || (currently_running_mouse3 && !hit_mouse_3);
				mouse1_frame.StopAnimation ();
				// Frame 3 of the mouse's texture array stays shown as the caught pose after its
				// frame animation stops.
				mouse1_frame.GetComponent<Renderer> ().material.mainTexture = mouse1_frame.textureArray [3];
				lips_1.mainTexture = lips [1];
				if (Home_script.SoundCount) {
					this.GetComponent<AudioSource> ().PlayOneShot (RattyTap, 1f);	
				}

			}  else {
				// Drops all pending launches and wiggle repeats, so no mouse starts after the
				// failure. A pending board stop is set again, as only it clears InputDisable.
				CancelInvoke ();
				if (InputDisable) Invoke ("stopboard", 0.55f);

				_Timer.color = Color.red;

				Lvl_failed_textmesh.GetComponent<Renderer> ().enabled = true;
				Lvl_failed_textmesh_shdw.GetComponent<Renderer> ().enabled = true;

				// stops all animations from the mouses
				mouse1.StopAndRemoveAllAnimations ();
				mouse2.StopAndRemoveAllAnimations ();
				mouse3.StopAndRemoveAllAnimations ();

				OneTimeCalled = true;
				started_the_timer = false;

				if (Home_script.SoundCount) {
					this.GetComponent<AudioSource> ().PlayOneShot (LevelFailedSound, 1f);	
				}
			}
		}
	}

	/// <summary>
	/// Same hit and failure handling as Action_Mice1_TouchDown, applied to mouse 2 and its arrow,
	/// frame and lips.
	/// </summary>
	public void Action_Mice2_TouchDown()
	{
		if (!OneTimeCalled) {
			if (currently_running_mouse2) {
				hit_mouse_2 = true;
				mouse2.StopAndRemoveAllAnimations ();
				arrow2.enabled = true;
				started_the_timer = (currently_running_mouse1 && !hit_mouse_1) || (currently_running_mouse3 && !hit_mouse_3);
				if (Home_script.SoundCount) {
					this.GetComponent<AudioSource> ().PlayOneShot (RattyTap, 1f);	
				}
				mouse2_frame.StopAnimation ();
				mouse2_frame.GetComponent<Renderer> ().material.mainTexture = mouse2_frame.textureArray [3];
				lips_2.mainTexture = lips [1];

			} else {
				CancelInvoke ();
				if (InputDisable) Invoke ("stopboard", 0.55f);

				_Timer.color = Color.red;

				Lvl_failed_textmesh.GetComponent<Renderer> ().enabled = true;
				Lvl_failed_textmesh_shdw.GetComponent<Renderer> ().enabled = true;

				// stops all animations from the mouses
				mouse1.StopAndRemoveAllAnimations ();
				mouse2.StopAndRemoveAllAnimations ();
				mouse3.StopAndRemoveAllAnimations ();

				started_the_timer = false;
				OneTimeCalled = true;

				if (Home_script.SoundCount) {
					this.GetComponent<AudioSource> ().PlayOneShot (LevelFailedSound, 1f);	
				}
			}

		}
	}

	/// <summary>
	/// Same hit and failure handling as Action_Mice1_TouchDown, applied to mouse 3 and its arrow,
	/// frame and lips.
	/// </summary>
	public void Action_Mice3_TouchDown()
	{
		if (!OneTimeCalled) {
			if (currently_running_mouse3) {
				hit_mouse_3 = true;
				mouse3.StopAndRemoveAllAnimations ();
				arrow3.enabled = true;
				started_the_timer = (currently_running_mouse1 && !hit_mouse_1) || (currently_running_mouse2 && !hit_mouse_2);
				if (Home_script.SoundCount) {
					this.GetComponent<AudioSource> ().PlayOneShot (RattyTap, 1f);	
				}
				mouse3_frame.StopAnimation ();
				mouse3_frame.GetComponent<Renderer> ().material.mainTexture = mouse3_frame.textureArray [3];
				lips_3.mainTexture = lips [1];

			} else {
				CancelInvoke ();
				if (InputDisable) Invoke ("stopboard", 0.55f);

				_Timer.color = Color.red;

				Lvl_failed_textmesh.GetComponent<Renderer> ().enabled = true;
				Lvl_failed_textmesh_shdw.GetComponent<Renderer> ().enabled = true;

				// stops all animations from the mouses
				mouse1.StopAndRemoveAllAnimations ();
				mouse2.StopAndRemoveAllAnimations ();
				mouse3.StopAndRemoveAllAnimations ();

				started_the_timer = false;
				OneTimeCalled = true;


				if (Home_script.SoundCount) {
					this.GetComponent<AudioSource> ().PlayOneShot (LevelFailedSound, 1f);	
				}
			}
		}
	}

	/// <summary>
	/// Cancelling invokes drops any pending launches, and stopping the coroutines ends the old
	/// Blinker before ResetRound starts a new one.
	/// </summary>
	public  void Action_Replay_TouchDown ()
	{

		// Ignored while InputDisable is set. Back_no returns to 0 so that Escape leads to the menu
		// again.
		if (!InputDisable) {
			Back_no =0;
			started_the_timer = false;
			CancelInvoke ();
			StopAllCoroutines ();
			mouse1.StopAndRemoveAllAnimations ();
			mouse2.StopAndRemoveAllAnimations ();
			mouse3.StopAndRemoveAllAnimations ();
			ResetRound ();
		}
	}


	/// <summary>
	/// Puts every flag, position, scale, texture and the timer back to the state before the start
	/// tap. It then draws fresh launch times and restarts the Ready blink, so the next start tap
	/// runs a new random round.
	/// </summary>
	void ResetRound()
	{
		InputDisable = false;
		if (Home_script.SoundCount) {
			this.GetComponent<AudioSource> ().PlayOneShot (BtnSound, 1f);	
		}

		scoreboardcheck ();

		OneTimeCalled = false;
		Timer_value = 0f;

		timer_string = "0.000";
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;
		_Timer.color = Color.black;

		onceReady = false;

		mouse1.localScale = new Vector3 (2f, 2f, 2f);
		mouse1_frame.StartAnimation();

		lips_1.mainTexture = lips [0];
		mouse2.localScale = new Vector3 (2f, 2f, 2f);
		mouse2_frame.StartAnimation();

		lips_2.mainTexture = lips [0];
		mouse3.localScale = new Vector3 (2f, 2f, 2f);
		mouse3_frame.StartAnimation();

		lips_3.mainTexture = lips [0];
		has_already_reached = false;
		currently_running_mouse1 = false;
		currently_running_mouse2 = false;
		currently_running_mouse3 = false;
		hit_mouse_1 = false;
		hit_mouse_2 = false;
		hit_mouse_3 = false;

		arrow1.enabled = false;
		arrow2.enabled = false;
		arrow3.enabled = false;

		Lvl_failed_textmesh.GetComponent<Renderer> ().enabled = false;
		Lvl_failed_textmesh_shdw.GetComponent<Renderer> ().enabled = false;

		mouse1.position = intial_pos_mouse1;
		mouse2.position = intial_pos_mouse2;
		mouse3.position = intial_pos_mouse3;

		GAP = 0f;

		time_gap_total_for_mouse_1 = 0f;
		time_gap_total_for_mouse_2 = 0f;
		time_gap_total_for_mouse_3 = 0f;



		final_time_for_running_of_mouse_1 = 0f;
		final_time_for_running_of_mouse_2 = 0f;
		final_time_for_running_of_mouse_3 = 0f;

		// this number will be used within a swith statement to decide the running sequence of mouses
		sequence_selector = 0;
		Calculator ();
		StartCoroutine ("Blinker");

	}
	/// <summary>
	/// A disable, such as the menu buttons turning this component off, resets the round through
	/// Action_Replay_TouchDown when InputDisable is clear. It then stops the three frame
	/// animations.
	/// </summary>
	void OnDisable()
	{
		Action_Replay_TouchDown ();

		mouse1_frame.StopAnimation ();
		mouse2_frame.StopAnimation ();
		mouse3_frame.StopAnimation ();

	}

	/// <summary>
	/// Leaves for the menu by moving the camera and swapping the active children. Disabling this
	/// component then runs OnDisable, which resets the round.
	/// </summary>
	public  void Action_Menu_TouchDown ()
	{
		
		if (!InputDisable) {
			MainCamera.transform.localPosition = new Vector3 (-100f, 1f, -10f);
			RefScript.MiniGame_6_Child.SetActive (false);
			RefScript.MenuChild.SetActive (true);

			this.enabled = false;
			RefScript.ScriptOfMenu.enabled = true;
			MenuScript.levelBoardNum = 1;
		}
	}


	/// <summary>
	/// Opens the hint board only when it is closed and no board animation is in progress. The board
	/// slides to z -3.5 and scales to 1, and InputDisable stays set until stopboard runs 0.55 s
	/// later.
	/// </summary>
	public  void Action_Help_TouchDown()
	{
		if (!boardopen) {
			if (!InputDisable) {
                Back_no = 2;
                InputDisable = true;
				if (Home_script.SoundCount) {
					this.GetComponent<AudioSource> ().PlayOneShot (BtnSound, 1f);
				}
				boardopen = true;
				Animation2D.DoAnimate (HintBoard.transform, new Vector3 (HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, -3.5f), Animation2D.AnimationMode.LocalPosition, false, 0, bc, 0.5f, new Vector3 (1, 1, 1));
				Animation2D.DoAnimate (HintBoard.transform, new Vector3 (1, 1, 1), Animation2D.AnimationMode.LocalScale, false, 0, bc, 0.5f, new Vector3 (1, 1, 1));
				Invoke ("stopboard", 0.55f);
			}
		}
	}

	/// <summary>
	/// Ends the hint board animations and clears InputDisable, so the help, close and replay
	/// buttons work again.
	/// </summary>
	void stopboard()
	{
		HintBoard.transform.StopAndRemoveAllAnimations ();
		InputDisable = false;
	}
	

	/// <summary>
	/// Mirror of Action_Help_TouchDown: slides the board to z 3.5 and scales it to 0, with the same
	/// 0.55 s input lock. boardopen clears at once, so the timer resumes.
	/// </summary>
	public void Action_Close()
	{
		if (boardopen) {
			if (!InputDisable) {
			    Back_no = 0;
                InputDisable = true;
				if (Home_script.SoundCount) {
					this.GetComponent<AudioSource> ().PlayOneShot (BtnSound, 1f);
				}
				Animation2D.DoAnimate (HintBoard.transform, new Vector3 (HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, 3.5f), Animation2D.AnimationMode.LocalPosition, false, 0, bc, 0.5f, new Vector3 (1, 1, 1));
				Animation2D.DoAnimate (HintBoard.transform, new Vector3 (0, 0, 0), Animation2D.AnimationMode.LocalScale, false, 0, bc, 0.5f, new Vector3 (1, 1, 1));
				Invoke ("stopboard", 0.55f);
				boardopen = false;
			}
		}
	}



	/// <summary>
	/// Locks input and shows the score child at once. The camera move and scoring wait 0.5 s, until
	/// levelcompletesounds runs.
	/// </summary>
	void Level_Completed()
	{
        InputDisable = true;
        Invoke("levelcompletesounds", .5f);
		RefScript.ScoreChild.SetActive(true);
	}
	void levelcompletesounds(){
        Back_no = 1;
        if (Home_script.SoundCount) {
			this.GetComponent<AudioSource> ().PlayOneShot (LevelCompletedSound, 1f);	
		}
		MainCamera.transform.localPosition = new Vector3 (-300f, 1f, -10f);
		//calculate stars
		float milliseconds = Timer_value*1000;
		// Truncates to whole milliseconds, so 1.23456 s becomes 1234.56 and then 1234.
		milliseconds = (int)milliseconds;
		RefScript.ScriptOfScore.Star (milliseconds, 5,"star_prefs_game6","score_prefs_game6");
	}




	/// <summary>
	/// Clears InputDisable, still set from Level_Completed, because Action_Replay_TouchDown does
	/// nothing while it is set. It then hides the game and score children and shows the menu.
	/// </summary>
	public void Action_MenuMainBtn()
	{
		
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3 (-100f, 1f, -10f);
		RefScript.MiniGame_6_Child.SetActive (false);
		RefScript.ScoreChild.SetActive (false);
		RefScript.MenuChild.SetActive (true);

		RefScript.ScriptOfGame6.enabled = false;
		RefScript.ScriptOfMenu.enabled = true;
		MenuScript.levelBoardNum = 1;
	}

	/// <summary>
	/// Clears InputDisable, left set by Level_Completed, so the replay call below is not ignored.
	/// It then moves the camera, hides the score screen and replays.
	/// </summary>
	public  void Action_ResetMainBtn()
	{
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3 (150f, 1f, -10f);
		RefScript.ScoreChild.SetActive(false);	
		Action_Replay_TouchDown ();

	}

	/// <summary>
	/// Frame animations for the three mice. A hit stops one and shows textureArray[3], and
	/// ResetRound restarts it.
	/// </summary>
	public FramesAnimation mouse1_frame;
	public FramesAnimation mouse2_frame;
	public FramesAnimation mouse3_frame;

	public Material lips_1;
	public Material lips_2;
	public Material lips_3;

	/// <summary>
	/// Index 0 is shown on idle mice and index 1 on caught ones.
	/// </summary>
	public Texture2D[] lips;






}
