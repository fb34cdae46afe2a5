/*
 * Runs a timed challenge in which ten animal drops must happen before the clock reaches 50
 * seconds, then submits the elapsed time as the score. OnEnable resets every field, puts both
 * animals at their start positions with only the first one shown, and starts the blinking ready
 * prompt. A tap inside the ready rect starts the clock, and from then on Update counts each animal
 * that falls below y -2.5, plays a short splash, and checks for the time limit and the tenth drop.
 * OneTimeCall lets only the first of those two outcomes run. InputDisable and Back_no are shared
 * between Update, the help board and the button handlers.
 */
using System;
using UnityEngine;
using System.Collections;
using PRIDALIN;

/// <summary>
/// Water mini-game: the two animals take turns, and each one that drops below y -2.5 counts. Ten
/// drops within 50 seconds win; reaching 50 seconds first fails the level.
/// </summary>
public class MiniGame30 : MonoBehaviour
{
    public Camera MainCamera;
    public AllRefrence RefScript;
    public Transform circle_animate;
    public TextMesh _Timer;
  
    public TextMesh Ready;
    public TextMesh Lvl_failed_textmesh;
    public TextMesh _Timer_shdw, Ready_shdw, Lvl_failed_textmesh_shdw;
    string timer_string;
    float Timer_value;
    bool onceReady;
    bool started_the_timer;
    /// <summary>
    /// Set false on reset and on the starting tap; nothing here reads it.
    /// </summary>
    bool level_failed;


    public GameObject Rat1;
	public GameObject Rat2;
	public Transform Rat1Target;
	public Transform	Rat2Target;
	public bool GameFinish;
	/// <summary>
	/// Number of drops since the last reset; the win check needs it to equal 10 exactly.
	/// </summary>
	public int counter;
	public bool Rat1Active;
	public bool Rat2Active;

	/// <summary>
	/// Holds DropArray as object[] through array covariance, so each frame is cast back to Texture
	/// before use.
	/// </summary>
	object[] frames;
	Texture holder;
	public GameObject DropQuad;
	/// <summary>
	/// True from a drop until stopAnim runs; while set, Update swaps the splash texture every
	/// frame.
	/// </summary>
	public bool FrameAnim;
	/// <summary>
	/// Overwritten with 30 whenever a splash plays and with 0 when it stops, so the initial 5 has
	/// no effect once a splash has played.
	/// </summary>
	public float fps=5f;
    
	public Texture2D[] DropArray;
   

    public GameObject HintBoard;
    public Transform rectOriginal;
    private Rect R1;
    bool boardopen;
    public PRIDALIN.PRIDALINAnimationCurve bc;

    public AudioClip BtnSound;
    public AudioClip LevelCompletedSound,LevelFailedSound,RattyTap,WaterSound;
    /// <summary>
    /// Becomes true on the first timeout or the win and stays true until OnEnable, so neither
    /// outcome can fire after the other.
    /// </summary>
    bool OneTimeCall;



    public TextMesh totalcointext, totalstartex;
    


    /// <summary>
    /// Blocks replay, menu, help and close while a board animates or the score board is up;
    /// Action_MenuMainBtn and Action_ResetMainBtn ignore it and clear it.
    /// </summary>
    public bool InputDisable;
    int Back_no = 0;



    void Start()
    {


    }


    void OnEnable()
    {
        Back_no = 0;
        InputDisable = false;
        started_the_timer = false;
        onceReady = false;
        level_failed = false;
        boardopen = false;
        // The ready rect is computed once here, and every tap in Update tests against this same
        // value.
        R1 = PRIDALIN.ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);
        Lvl_failed_textmesh.GetComponent<Renderer>().enabled = false;
        Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = false;
        // These start positions are reused by the drop handling below, so a replayed or dropped
        // animal returns to the same spot.
        Rat1.transform.localPosition = new Vector3(4.5f, 1.022668f, -1.175002f);
        Rat2.transform.localPosition = new Vector3(-4.5f, 1.022668f, -1.175002f);
        GameFinish = false;
		Rat1Active = true;
		Rat2Active = false;
		OneTimeCall = false;
		DropQuad.SetActive (false);
		// Only the first animal is shown at the start; the second becomes visible only after
		// activation elsewhere.
		Rat1.SetActive(true);
        Rat2.SetActive(false);
		FrameAnim = false;
		counter = 0;
		// Frames are the drop splash textures, played only while FrameAnim is set.
		frames =  DropArray;
        Timer_value = 0f;
        timer_string = "0.000";
        _Timer.text = timer_string;
        _Timer_shdw.text = timer_string;
        StopCoroutine("Blinker");
        StartCoroutine("Blinker");
        scoreboardcheck();
    }

  

    void scoreboardcheck()
    {
        totalcointext.text = ScoreMain.TotalCoin.ToString();
        totalstartex.text = ScoreMain.TotalStar.ToString();
    }

    IEnumerator Blinker()
    { // if m doing the blink in one function, this coroutine will call the blink again and again
        do
        {
            Ready.GetComponent<Renderer>().enabled = true;
            Ready_shdw.GetComponent<Renderer>().enabled = true;
            yield return new WaitForSeconds(.1f); // blink on
            Ready.GetComponent<Renderer>().enabled = false;
            Ready_shdw.GetComponent<Renderer>().enabled = false;
            yield return new WaitForSeconds(.2f); // blink off
        } while (!onceReady);

    }

    void Update()
    {
        this.ProcessInput(MainCamera);
        // Turns by a fixed 0.1 degree per frame, not scaled by deltaTime, so the speed follows the
        // frame rate.
        circle_animate.Rotate(0f, 0f, 0.1f);
        if (!onceReady && PRIDALIN.InputX.GetMouseButtonDown(0) && !boardopen)
        {
            if (R1.Contains(PRIDALIN.InputX.mousePosition))
            {
                onceReady = true;
                level_failed = false;
                started_the_timer = true;
            }
        }
        if (started_the_timer && !boardopen)
        {

            Timer_value += Time.deltaTime;
            timer_string = Timer_value.ToString("f3");
            _Timer.text = timer_string;
            _Timer_shdw.text = timer_string;

        }

        // The clock is clamped to show 50.000 once time runs out, and this branch runs once.
        if (Timer_value >= 50f && OneTimeCall == false)
        {
            started_the_timer = false;
            _Timer.text = "50.000";
            _Timer_shdw.text = "50.000";
            Lvl_failed_textmesh.GetComponent<Renderer>().enabled = true;
            Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = true;
            GameFinish = true;
            OneTimeCall = true;
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(LevelFailedSound, 1f);
            }

        }
        // The text is rewritten every frame while under 50 s, so the clamp above stays in place
        // only after time runs out.
        if (Timer_value < 50f)
		{
            _Timer.text = timer_string;
            _Timer_shdw.text = timer_string;
        }


		// A drop hides the animal, plays the splash and puts it back at its start, then activates
		// the other animal. Only the flags change here; the objects are activated elsewhere.
		if (Rat1.transform.localPosition.y < -2.5f) {
		
			// Moving the animal back above -2.5 in this same block is what makes each fall count
			// once instead of on every frame it stays low.
			Rat1.SetActive (false);
			// Drops still count after a timeout; they cannot trigger the win because OneTimeCall
			// is already set.
			counter++;
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(WaterSound, 1f);
            }

            DropQuad.SetActive (true);
			FrameAnim = true;
			// Each drop schedules its own stopAnim, so two drops within 0.4 s end the splash 0.4 s
			// after the first one.
			Invoke ("stopAnim", 0.4f);
			// Any running movement is stopped before the reset so it cannot pull the animal back
			// down after it is repositioned.
			PRIDALIN.Animation2D.StopAndRemoveAllAnimations (Rat1.transform);
			Rat1.transform.localPosition = new Vector3 (4.5f, 1.022668f, -1.175002f);
			Rat2Active = true;
		}


		if (Rat2.transform.localPosition.y < -2.5f) {
        
			Rat2.SetActive (false);
			counter++;
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(WaterSound, 1f);
            }

            DropQuad.SetActive (true);
			FrameAnim = true;
			Invoke ("stopAnim", 0.4f);
			PRIDALIN.Animation2D.StopAndRemoveAllAnimations (Rat2.transform);
			Rat2.transform.localPosition = new Vector3 (-4.5f, 1.022668f, -1.175002f);
			Rat1Active = true;
        
		}

        // The level is finished at exactly ten drops. OneTimeCall keeps a drop after a timeout
        // from also counting as a win.
        if (counter == 10 && OneTimeCall == false)
        {
            started_the_timer = false;
            Rat1.SetActive(false);
            Rat2.SetActive(false);
            GameFinish = true;
            OneTimeCall = true;
            Level_Completed();
        }

		if (FrameAnim) {
			// Set on every frame so that the frame calculation below uses 30 even after stopAnim
			// has set it to 0.
			fps = 30f;
			if (frames.Length > 0)
			{
				// The frame index comes from absolute time at 30 fps, wrapped to the array length.
				// For example, with 8 frames at time 2.1 s, 63 % 8 = 7. The splash can therefore
				// start on any frame.
				int index = (int)(Time.time * fps);
				index = index % frames.Length;
				if (index < frames.Length) {
					holder = (Texture)frames [index];
					// Only the first material's main texture is replaced; other materials on the
					// quad are left as they are.
					DropQuad.GetComponent<Renderer> ().materials [0].mainTexture = holder;
				}
			}	

		}

     
        // Escape is sent to a handler chosen by Back_no: during play it leaves to the menu, on the
        // score board it uses the main menu button, and on the help board it closes the board.
        if (PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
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
	/// Runs 0.4 s after a drop, so about 12 frames of the splash are shown.
	/// </summary>
	void stopAnim(){
		// Clearing FrameAnim stops the texture swaps in Update before the quad is hidden.
		fps = 0f;
		FrameAnim = false;
		DropQuad.SetActive (false);

	}

    void OnDisable()
    {

    }

    

    

    public void Action_Replay_TouchDown()
    {
        if (InputDisable == false)
        {
            Back_no = 0;
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
            }
            // OnEnable is called directly to reset the whole game, including restarting the ready
            // blink.
            OnEnable();
        }

    }

    public void Action_Menu_TouchDown()
    {
        if (InputDisable == false)
        {
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
            }
            // The camera is moved to the menu area before the views are switched;
            // MenuScript.levelBoardNum is set to 4 just before leaving.
            MainCamera.transform.localPosition = new Vector3(-100f, 1f, -10f);
            RefScript.MiniGame_30_Child.SetActive(false);
            RefScript.MenuChild.SetActive(true);
            // Disabling this component stops Update, so no timer or drop checks run while the menu
            // is shown.
            enabled = false;
            RefScript.ScriptOfMenu.enabled = true;
            MenuScript.levelBoardNum = 4;
        }
    }

    public void Action_Help_TouchDown()
    {
        if (boardopen == false && InputDisable == false)
        {
            Back_no = 2;
            InputDisable = true;
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
            }
            boardopen = true;
            // The board slides to z -3.5 and scales up to full size over 0.5 s; stopboard clears
            // both animations and restores input at 0.55 s.
            PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, -3.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f, new Vector3(1f, 1f, 1f));
            PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(1f, 1f, 1f), PRIDALIN.Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f, new Vector3(1f, 1f, 1f));
            Invoke("stopboard", 0.55f);
        }
    }



    void stopboard()
    {
        PRIDALIN.Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
        InputDisable = false;
    }

    public void Action_Close()
    {
        if (boardopen == true && InputDisable == false)
        {
            Back_no = 0;
            InputDisable = true;
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
            }
            // Closing sends the board back to z 3.5 and scales it to zero. boardopen is cleared at
            // once, so the clock resumes while the board is still moving away.
            PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, 3.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f, new Vector3(1f, 1f, 1f));
            PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(0f, 0f, 0f), PRIDALIN.Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f, new Vector3(1f, 1f, 1f));
            Invoke("stopboard", 0.55f);
            boardopen = false;
        }
    }



    void Level_Completed()
    {
        // The score board appears at once, while the sound, the camera move and the score
        // submission wait 0.5 s.
        InputDisable = true;
        Invoke("levelcompletesounds", 0.5f);
        RefScript.ScoreChild.SetActive(true);
    }

    void levelcompletesounds()
    {
        // Back_no becomes 1 only after the delay; until then Escape reaches Action_Menu_TouchDown,
        // which InputDisable blocks.
        Back_no = 1;
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1f);

        }
        MainCamera.transform.localPosition = new Vector3(-300f, 1f, -10f);
        // The time goes to the score in whole milliseconds, the same as in game 29.
        float timervaltemp = Timer_value * 1000;
        timervaltemp = (int)timervaltemp;
        // Passes 29 with this game's own star and score preference keys; for example, 31.2049 s is
        // sent as 31204.
        RefScript.ScriptOfScore.Star(timervaltemp, 29, "star_prefs_game30", "score_prefs_game30");
    }

    public void Action_MenuMainBtn()
    {
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
        }
        InputDisable = false;
        MainCamera.transform.localPosition = new Vector3(-100f, 1f, -10f);
        RefScript.MiniGame_30_Child.SetActive(false);
        RefScript.ScoreChild.SetActive(false);
        RefScript.MenuChild.SetActive(true);
        // Disables this component through the shared reference rather than through enabled, which
        // has the same result when the reference points here.
        RefScript.ScriptOfGame30.enabled = false;
        RefScript.ScriptOfMenu.enabled = true;
        MenuScript.levelBoardNum = 4;
    }

    void Action_ResetMainBtn()
    {
        // Input must be re-enabled first, because Action_Replay_TouchDown does nothing while
        // InputDisable is set.
        InputDisable = false;
        MainCamera.transform.localPosition = new Vector3(900f, 1f, -10f);
        RefScript.ScoreChild.SetActive(false);
        Action_Replay_TouchDown();
    }

}
