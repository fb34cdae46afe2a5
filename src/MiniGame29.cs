/*
 * Runs a tap-driven cycling mini game with a stopwatch. The player first taps inside the screen
 * rectangle of rectOriginal to start. After that, each press-and-release sets a speed from the
 * drag distance and a frequency from the time between presses, and Update spins the wheel and
 * pushes the cycle right, with the main camera parented to it. Update also starts StopWheel every
 * frame to wear the speed down. Crossing the finish x freezes the run and hands the elapsed time
 * to the score screen.
 */
using System;
using UnityEngine;
using PRIDALIN;
using System.Collections;

public class MiniGame29 : MonoBehaviour
{

    public PRIDALIN.PRIDALINAnimationCurve ac;
    public AllRefrence RefScript;
    public Camera MainCamera;
    public TextMesh _Timer;
    public TextMesh Ready, _Timer_shdw, Ready_shdw;
    /// <summary>
    /// Elapsed-time text, kept in sync on both the timer and its shadow.
    /// </summary>
    string timer_string;
    float Timer_value;
    /// <summary>
    /// Becomes true on the first tap inside R1; it starts the timer, ends the Blinker loop and
    /// allows pedalling.
    /// </summary>
    bool onceReady;
    bool started_the_timer;
	bool GameFinish;


    public Vector2 First;
	public Vector2 Second;
	public float diff;
	public Transform wheel;

	public float movespeed;
	public Transform cycle;
	public Transform RatTarget;
    public Transform Rat;
    float CurrentTime;
    /// <summary>
    /// Presses per second, taken from the gap between the last two presses; it scales both wheel
    /// spin and forward motion.
    /// </summary>
    float freqency;
    float PreviousTime;
    public GameObject HintBoard;
    public Transform rectOriginal;
    private Rect R1;
    bool boardopen;
    public PRIDALIN.PRIDALINAnimationCurve bc;

    public AudioClip BtnSound;
    public AudioClip LevelCompletedSound;
    public AudioClip RattyTap;
    bool OneTimeCall;


    public TextMesh totalcointext, totalstartex;
    


    public bool InputDisable;
    /// <summary>
    /// Chooses what Escape does: 0 leaves to the menu, 1 leaves the score screen, 2 closes the hint
    /// board.
    /// </summary>
    int Back_no = 0;


    void Start()
	{

        
	}


	/// <summary>
	/// Resets every run variable and position, so Action_Replay_TouchDown calls it directly to
	/// restart without disabling the component.
	/// </summary>
	void OnEnable()
	{
        InputDisable = false;
        Back_no = 0;
        started_the_timer = false;
        onceReady = false;
        PRIDALIN.Animation2D.CacheAnimation2D(1);
        PRIDALIN.Animation2D.StopAndRemoveAllAnimations(Rat);
        Rat.transform.localPosition = new Vector3(-0.2819214f, 1.12771f, 0.2473249f);
        R1 = PRIDALIN.ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);
        GameFinish = false;

        movespeed = 0;
        boardopen = false;
        CurrentTime = 0f;
        PreviousTime = 0f;
        freqency = 1f;
        OneTimeCall = false;
        // The camera is detached before it is moved to its start position and reattached to cycle
        // afterwards, so it then follows the cycle.
        Camera.main.transform.parent = null;
        cycle.localPosition = new Vector3(0f, 0.7521582f, 0f);
        MainCamera.transform.position = new Vector3(840f, 1f, -10f);
        PRIDALIN.Animation2D.DoAnimate(Rat, RatTarget.localPosition, PRIDALIN.Animation2D.AnimationMode.LocalPosition,true, 0f, ac, 0.5f, new Vector3(1f, 1f, 1f));
        
        
        Camera.main.transform.parent = cycle.transform;
		Timer_value=0f;
        timer_string = "0.000";
        _Timer.text = timer_string;
        _Timer_shdw.text = timer_string;
        // Stopping first keeps a replay from running two Blinker loops at once.
        StopCoroutine("Blinker");
        StartCoroutine("Blinker");
        scoreboardcheck();

	}

    void scoreboardcheck()
    {
        totalcointext.text = ScoreMain.TotalCoin.ToString();
        totalstartex.text = ScoreMain.TotalStar.ToString();
    }

    /// <summary>
    /// Flashes the Ready text on for 0.1 s and off for 0.2 s until the start tap.
    /// </summary>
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

        if (!onceReady && PRIDALIN.InputX.GetMouseButtonDown(0) && !boardopen)
        {
            // The rectangle is found again on each tap so it matches the current camera position.
            R1 = PRIDALIN.ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);
            if (R1.Contains(PRIDALIN.InputX.mousePosition))
            {
                onceReady = true;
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



		// Only the press time is stored here; the frequency is worked out on release, from this
		// press and the one before.
		if (PRIDALIN.InputX.GetMouseButtonDown(0) && onceReady && !GameFinish) {
			First = PRIDALIN.InputX.mousePosition;

         		
		
			CurrentTime = Time.time;
		}
		
		if (PRIDALIN.InputX.GetMouseButtonUp(0) && onceReady && !GameFinish) {

            Second = PRIDALIN.InputX.mousePosition;
			diff = Vector3.Distance(First, Second);
			movespeed = diff;
			if (movespeed > 50) {
				movespeed = 50;
			}

			// For example, presses at 2.0 s and 2.5 s give 1 / 0.5 = 2. On the first press
			// PreviousTime is 0, so the frequency is 1 divided by the press time.
			freqency = 1f / (CurrentTime - PreviousTime);
			PreviousTime = CurrentTime;
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
            }
		}



		if (onceReady && !GameFinish) {
			// With movespeed 50 and freqency 2, the wheel turns 200 degrees per second and the
			// cycle moves 50 * 2 / 30 ≈ 3.33 units per second.
			wheel.Rotate (-Vector3.forward * Time.deltaTime * movespeed * 2 * freqency);
			cycle.position += Vector3.right * Time.deltaTime * freqency * movespeed / 30;
		}
		// A new StopWheel starts every frame, so from half a second after a stroke movespeed drops
		// by about 1 per frame until it reaches 0.
		StartCoroutine (StopWheel ());


		// OneTimeCall makes the finish run only once, even though the cycle stays past 34.8.
		if (cycle.localPosition.x > 34.8f && OneTimeCall==false ) {

			GameFinish = true;
            started_the_timer = false;
            movespeed = 0;
            PRIDALIN.Animation2D.StopAndRemoveAllAnimations(Rat);
            OneTimeCall = true;
            Level_Completed();
		}


        // Escape repeats whichever button fits the current screen, as chosen by Back_no.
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
	/// Waits 0.5 s, then takes 1 off movespeed. Anything below 1 is set to 0, so the speed never
	/// goes negative.
	/// </summary>
	IEnumerator StopWheel(){
		yield return new WaitForSeconds (0.5f);
	
		if (movespeed>1f) {
		
			movespeed = movespeed - 1f;
			
		} 
		if (movespeed<1f) {
			movespeed = 0;
		}
	}

    /// <summary>
    /// Detaches the camera so it does not stay under the cycle once this game is inactive.
    /// </summary>
    void OnDisable()
    {
        Camera.main.transform.parent = null;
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
            OnEnable();
        }

    }

    public void Action_Menu_TouchDown()
    {
        if (InputDisable == false)
        {
            Camera.main.transform.parent = null;
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
            }
            // The camera is moved to the menu area after being unparented from the cycle.
            MainCamera.transform.localPosition = new Vector3(-100f, 1f, -10f);
            RefScript.MiniGame_29_Child.SetActive(false);
            RefScript.MenuChild.SetActive(true);
            enabled = false;
            RefScript.ScriptOfMenu.enabled = true;
            MenuScript.levelBoardNum = 4;
        }
    }

    

    /// <summary>
    /// InputDisable stays set until stopboard runs, which blocks repeat presses while the board
    /// animates in to z -3.5 and scale 1.
    /// </summary>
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
            PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, -3.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f, new Vector3(1f, 1f, 1f));
            PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(1f, 1f, 1f), PRIDALIN.Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f, new Vector3(1f, 1f, 1f));
            Invoke("stopboard",0.55f);
        }
    }

  

    /// <summary>
    /// Runs 0.55 s after a board animation starts, just after the 0.5 s curve ends. It clears the
    /// animations and allows input again.
    /// </summary>
    void stopboard()
    {
        PRIDALIN.Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
        InputDisable = false;
    }

    /// <summary>
    /// Mirrors Action_Help_TouchDown: the board moves to z 3.5 and shrinks to scale 0, and Escape
    /// goes back to leaving for the menu.
    /// </summary>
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
            PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, 3.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f, new Vector3(1f, 1f, 1f));
            PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(0f, 0f, 0f), PRIDALIN.Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f, new Vector3(1f, 1f, 1f));
            Invoke("stopboard", 0.55f);
            boardopen = false;
        }
    }


    /// <summary>
    /// Input stays disabled through the score screen. Sound and the camera move follow half a
    /// second later through Invoke.
    /// </summary>
    void Level_Completed()
	{
        InputDisable = true;
        Invoke("levelcompletesounds",0.5f);
        RefScript.ScoreChild.SetActive(true);
	}

    void levelcompletesounds()
    {
        Back_no = 1;
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1f);

        }
        Camera.main.transform.parent = null;
        MainCamera.transform.localPosition = new Vector3(-300f, 1f, -10f);
        // The time is sent in whole milliseconds, so 12.3456 s becomes 12345.
        float timervaltemp = Timer_value * 1000;
        timervaltemp = (int)timervaltemp;
        RefScript.ScriptOfScore.Star(timervaltemp, 28, "star_prefs_game29", "score_prefs_game29");
    }

    /// <summary>
    /// Returns from the score screen to the menu and disables this game's script through RefScript.
    /// </summary>
    public void Action_MenuMainBtn()
    {
        
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
        }
        InputDisable = false;
        MainCamera.transform.localPosition = new Vector3(-100f, 1f, -10f);
        RefScript.MiniGame_29_Child.SetActive(false);
        RefScript.ScoreChild.SetActive(false);
        RefScript.MenuChild.SetActive(true);
        RefScript.ScriptOfGame29.enabled = false;
        RefScript.ScriptOfMenu.enabled = true;
        MenuScript.levelBoardNum = 4;
    }

    /// <summary>
    /// Puts the camera back at the game position and hides the score screen, then restarts through
    /// the normal replay path.
    /// </summary>
    public void Action_ResetMainBtn()
    {
        InputDisable = false;
        MainCamera.transform.localPosition = new Vector3(840f, 1f, -10f);
        RefScript.ScoreChild.SetActive(false);
        Action_Replay_TouchDown();
    }

}
