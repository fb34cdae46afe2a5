/*
 * Runs a timed tapping mini-game. A tap inside the screen rect taken from rectOriginal starts a
 * clock. Then the first mouse must be tapped exactly five times, followed by the second mouse five
 * times. A sixth tap on the first mouse, or any tap on the second before the first reaches five,
 * shows the failed text and stops the clock. Update drives the clock and hands a finished round to
 * Level_Completed through stop_time_counter, after which the score screen receives the elapsed
 * milliseconds. An open hint board pauses the clock, and Back_no maps the Escape key to menu,
 * score or hint actions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PRIDALIN;

public class Game3_Script : MonoBehaviour
{
    public Camera MainCamera;
    public AllRefrence RefScript;
    public Transform circle_animate;

    public Collider mice1;
    public Collider mice2;
    /// <summary>
    /// Set by the start tap and cleared only by ResetRound; it ends the Blinker loop and gates both
    /// mouse handlers.
    /// </summary>
    public bool onceReady;
    public bool started_the_timer;
    /// <summary>
    /// One-frame handoff from Action_Game3_Mice2 to Update, which clears it and runs
    /// Level_Completed once.
    /// </summary>
    public bool stop_time_counter;
    /// <summary>
    /// True only while the first mouse count is exactly five and the round has not ended; a
    /// second-mouse tap while it is false fails the round.
    /// </summary>
    public bool tap_on_second_mouse_allowable;

    public TextMesh _Timer;
    public TextMesh Ready;
    public TextMesh Lvl_failed_textmesh;
    public TextMesh Counter_OnHead_Mice1;
    public TextMesh Counter_OnHead_Mice2;

    // FOR SHADOW

    public TextMesh _Timer_shdw;
    public TextMesh Ready_shdw;
    public TextMesh Lvl_failed_textmesh_shdw;
    public TextMesh Counter_OnHead_Mice1_shdw;
    public TextMesh Counter_OnHead_Mice2_shdw;
    // ENDS HERE

    public float Timer_value;
    public int count_mice1;
    public int count_mice2;
    public string timer_string;
    public string Counter_onHead_strng_mice1;
    public string Counter_onHead_strng_mice2;

    public GameObject HintBoard;
    public Transform rectOriginal;
    /// <summary>
    /// Screen-space rect of rectOriginal, computed in OnEnable with MainCamera; a mouse-down inside
    /// it is the start tap.
    /// </summary>
    Rect R1;
    /// <summary>
    /// True while the hint board is open; it blocks the start tap and pauses the clock.
    /// </summary>
    bool boardopen;
    public PRIDALINAnimationCurve bc;

    public AudioClip BtnSound;
    public AudioClip RattyTap;
    public AudioClip LevelCompletedSound;
    public AudioClip LevelFailedSound;


    public TextMesh totalcointext;
    public TextMesh totalstartex;

    /// <summary>
    /// Blocks replay, menu and hint buttons during hint-board animations, and after completion
    /// until a score-screen button clears it.
    /// </summary>
    public bool InputDisable;
    public FramesAnimation mouse_1_frame;
    public FramesAnimation mouse_2_frame;
    /// <summary>
    /// Escape target: 0 leaves for the menu, 1 leaves the score screen for the menu, 2 closes the
    /// hint board.
    /// </summary>
    private int Back_no = 0;

    void Start()
    {

    }

    /// <summary>
    /// Prepares the game each time the component is enabled, including recomputing R1 from
    /// MainCamera so the start rect matches the current view.
    /// </summary>
    void OnEnable()
    {
        Back_no = 0;
        InputDisable = false;
        TouchDragManager.Instance.SetCamera(MainCamera);
        scoreboardcheck();
        
        // The blinker is stopped before it is started so only one instance toggles the Ready text.
        StopCoroutine("Blinker");
        StartCoroutine("Blinker");

        boardopen = false;
        R1 = ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);

        mouse_1_frame.StartAnimation();
        mouse_2_frame.StartAnimation();
    }

    void scoreboardcheck()
    {
        totalcointext.text = ScoreMain.TotalCoin.ToString();
        totalstartex.text = ScoreMain.TotalStar.ToString();
    }

    /// <summary>
    /// Flashes Ready on for 0.1 s and off for 0.2 s until the start tap. onceReady is checked only
    /// after a full cycle, so the loop always exits with both meshes hidden, up to 0.3 s after the
    /// tap.
    /// </summary>
    IEnumerator Blinker()
    {
        while (!onceReady)
        {
            Ready.GetComponent<Renderer>().enabled = true;
            Ready_shdw.GetComponent<Renderer>().enabled = true;
            yield return new WaitForSeconds(.1f);
            Ready.GetComponent<Renderer>().enabled = false;
            Ready_shdw.GetComponent<Renderer>().enabled = false;
            yield return new WaitForSeconds(.2f);
        }
    }
    void Update()
    {
        this.ProcessInput(MainCamera);
        // Turns 0.1 degree per frame, not scaled by Time.deltaTime, so the spin speed follows the
        // frame rate.
        circle_animate.Rotate(0, 0, 0.1f);


        // The start tap: the first mouse-down inside R1 while the board is closed starts the
        // clock; later presses are ignored because onceReady stays true.
        if (onceReady == false && InputX.GetMouseButtonDown(0) && boardopen == false && R1.Contains(InputX.mousePosition))
        {
            onceReady = true;
            started_the_timer = true;
        }

        // Checked before the clock step, so the frame that consumes the flag adds no more time.
        if (stop_time_counter == true)
        {
            stop_time_counter = false;
            started_the_timer = false;
            Level_Completed();
        }

        if (started_the_timer == true && boardopen == false)
        {
            // Time accumulates only while the board is closed; f3 keeps three decimals, so 2.34567
            // is shown as 2.346.
            Timer_value = Timer_value + Time.deltaTime;
            timer_string = Timer_value.ToString("f3");
            _Timer.text = timer_string;

            // FOR SHADOW
            _Timer_shdw.text = timer_string;
            //ENDS HERE
        }


        // Action_Close still needs InputDisable false, so Escape during the 0.55 s opening
        // animation of the board does nothing.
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
    /// Counts first-mouse taps: the fifth unlocks the second mouse and a sixth fails the round, so
    /// exactly five are allowed. A tap on it while the second mouse is being counted also reaches
    /// six and fails.
    /// </summary>
    public void Action_Game3_Mice1()
    {
        // Taps before the start tap do nothing, as the clock is not running yet.
        if (onceReady == false) return;
        count_mice1++;
        Counter_onHead_strng_mice1 = count_mice1.ToString(); ;
        Counter_OnHead_Mice1.text = Counter_onHead_strng_mice1;

        // FOR SHADOW
        Counter_OnHead_Mice1_shdw.text = Counter_onHead_strng_mice1;
        // ENDS HERE

        if (count_mice1 == 5)
        {
            tap_on_second_mouse_allowable = true;
        }

        // Failure: both counters turn red, the failed text shows, the clock stops and the first
        // mouse's collider is turned off so it cannot be tapped again.
        if (count_mice1 >= 6)
        {
            Counter_OnHead_Mice1.color = Color.red;
            Counter_OnHead_Mice2.color = Color.red;
            Lvl_failed_textmesh.GetComponent<Renderer>().enabled = true;

            // FOR SHADOW
            Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = true;
            // ENDS HERE
            started_the_timer = false;
            mice1.enabled = false;
            tap_on_second_mouse_allowable = false;

            if (Home_script.SoundCount == true)
            {
                GetComponent<AudioSource>().PlayOneShot(LevelFailedSound, 1f);
            }
        }
        else
        {
            if (Home_script.SoundCount == true)
            {
                GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
            }
        }
    }

    /// <summary>
    /// Counts second-mouse taps only once the first mouse has reached five. The fifth tap raises
    /// stop_time_counter and turns off both colliders so the score is taken once. A tap while not
    /// allowed fails the round instead.
    /// </summary>
    public void Action_Game3_Mice2()
    {
        if (onceReady == false) return;
        if (tap_on_second_mouse_allowable == true)
        {
            count_mice2++;
            Counter_onHead_strng_mice2 = count_mice2.ToString();
            Counter_OnHead_Mice2.text = Counter_onHead_strng_mice2;

            // FOR SHADOW
            Counter_OnHead_Mice2_shdw.text = Counter_onHead_strng_mice2;
            // ENDS HERE

            if (count_mice2 == 5)
            {
                stop_time_counter = true;
                tap_on_second_mouse_allowable = false;
                mice1.enabled = false;
                mice2.enabled = false;
            }
            if (Home_script.SoundCount == true)
            {
                GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
            }
        }
        else
        {
            Counter_OnHead_Mice1.color = Color.red;
            Counter_OnHead_Mice2.color = Color.red;
            Lvl_failed_textmesh.GetComponent<Renderer>().enabled = true;

            // FOR SHADOW
            Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = true;
            // ENDS HERE

            started_the_timer = false;
            mice1.enabled = false;
            mice2.enabled = false;

            if (Home_script.SoundCount == true)
            {
                GetComponent<AudioSource>().PlayOneShot(LevelFailedSound, 1f);
            }
        }
    }

    /// <summary>
    /// Restarts the round unless input is blocked; ResetRound clears flags and display text, and
    /// the counts and clock value are zeroed here afterward.
    /// </summary>
    public void Action_Replay_TouchDown()
    {
        if (InputDisable == false)
        {
            Back_no = 0;
            if (Home_script.SoundCount == true)
            {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
            }
            ResetRound();
            count_mice1 = 0;
            count_mice2 = 0;
            Timer_value = 0;
            
            Lvl_failed_textmesh.GetComponent<Renderer>().enabled = false;
            
            // FOR SHADOW
            Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = false;
            // ENDS HERE
        }
    }
    /// <summary>
    /// Returns every round flag to its pre-start state, re-enables both colliders and undoes the
    /// red failure colour, then restarts the Ready blinker that the start tap ended.
    /// </summary>
    void ResetRound()
    {
        InputDisable = false;
        scoreboardcheck();
        
        onceReady = false;
        started_the_timer = false;
        stop_time_counter = false;
        tap_on_second_mouse_allowable = false;
        mice1.enabled = true;
        mice2.enabled = true;

        timer_string = "0.000";
        _Timer.text = timer_string;

        // FOR SHADOW
        _Timer_shdw.text = timer_string;
        // ENDS HERE

        Counter_onHead_strng_mice1 = "0";
        Counter_OnHead_Mice1.text = Counter_onHead_strng_mice1;
        
        // FOR SHADOW
        Counter_OnHead_Mice1_shdw.text = Counter_onHead_strng_mice1;
        // ENDS HERE
        Counter_OnHead_Mice1.color = Color.black;


        Counter_onHead_strng_mice2 = "0";
        Counter_OnHead_Mice2.text = Counter_onHead_strng_mice2;

        // FOR SHADOW
        Counter_OnHead_Mice2_shdw.text = Counter_onHead_strng_mice2;
        // ENDS HERE
        Counter_OnHead_Mice2.color = Color.black;

        StopCoroutine("Blinker");
        StartCoroutine("Blinker");

    }
    /// <summary>
    /// Leaving the game resets the round through the replay path, which does nothing if
    /// InputDisable is still set.
    /// </summary>
    void OnDisable()
    {
        Action_Replay_TouchDown();
        mouse_1_frame.StopAnimation();
        mouse_2_frame.StopAnimation();
    }
    /// <summary>
    /// Switches to the menu; setting enabled to false runs OnDisable, which resets the round.
    /// </summary>
    public void Action_Menu_TouchDown()
    {
        if (InputDisable == false)
        {
            MainCamera.transform.localPosition = new Vector3(-100, 1, -10);

            RefScript.MiniGame_3_Child.SetActive(false);
            RefScript.MenuChild.SetActive(true);

            enabled = false;
            RefScript.ScriptOfMenu.enabled = true;
            MenuScript.levelBoardNum = 1;
        }
    }

    /// <summary>
    /// Opens the hint board over 0.5 s: z moves to -3.5 and scale grows to 1. Input stays blocked
    /// until stopboard runs at 0.55 s, just after the animation ends.
    /// </summary>
    public void Action_Help_TouchDown()
    {

        if (boardopen == false && InputDisable == false)
        {
            Back_no = 2;
            InputDisable = true;

            if (Home_script.SoundCount == true)
            {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
            }
            boardopen = true;
            Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, -3.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f, new Vector3(1f, 1f, 1f));
            Animation2D.DoAnimate(HintBoard.transform, new Vector3(1f, 1f, 1f), Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f, new Vector3(1f, 1f, 1f));

            Invoke("stopboard", .55f);
        }
    }
    /// <summary>
    /// Shared by opening and closing: clears the board's finished animations and unblocks input.
    /// </summary>
    void stopboard()
    {
        Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
        InputDisable = false;
    }

    /// <summary>
    /// Reverse of opening: z to 3.5, scale to 0. boardopen is cleared at the start, so the clock
    /// resumes while the board is still shrinking.
    /// </summary>
    public void Action_Close()
    {
        if (boardopen == true && InputDisable == false)
        {
            Back_no = 0;
            InputDisable = true;

            if (Home_script.SoundCount == true)
            {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
            }

            Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, 3.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f, new Vector3(1f, 1f, 1f));
            Animation2D.DoAnimate(HintBoard.transform, new Vector3(0f, 0f, 0f), Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f, new Vector3(1f, 1f, 1f));
            Invoke("stopboard", .55f);
            boardopen = false;
        }
    }

    /// <summary>
    /// Blocks input and shows the score panel at once; the sound, camera move and scoring follow
    /// 0.5 s later.
    /// </summary>
    void Level_Completed()
    {
        InputDisable = true;
        Invoke("levelcompletesounds", 0.5f);

        RefScript.ScoreChild.SetActive(true);
        
    }


    /// <summary>
    /// Escape now leads to the menu. Timer_value is truncated to whole milliseconds, so 4.2379 s
    /// gives 4237, before being passed to Star with this game's two key names.
    /// </summary>
    void levelcompletesounds()
    {
        Back_no = 1;
        if (Home_script.SoundCount == true)
        {
            GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1f);
        }
        MainCamera.transform.localPosition = new Vector3(-300f, 1f, -10f);

        int milliseconds = (int)(Timer_value * 1000);
        RefScript.ScriptOfScore.Star(milliseconds, 2, "star_prefs_game3", "score_prefs_game3");
    }


    /// <summary>
    /// Clearing InputDisable, which Level_Completed left set, lets Action_Replay_TouchDown pass its
    /// guard when this component's OnDisable runs.
    /// </summary>
    public void Action_MenuMainBtn()
    {
        InputDisable = false;
        MainCamera.transform.localPosition = new Vector3(-100, 1, -10);

        RefScript.MiniGame_3_Child.SetActive(false);
        RefScript.ScoreChild.SetActive(false);
        RefScript.MenuChild.SetActive(true);

        RefScript.ScriptOfGame3.enabled = false;
        RefScript.ScriptOfMenu.enabled = true;
        MenuScript.levelBoardNum = 1;
    }

    /// <summary>
    /// Clears the input block left by Level_Completed so the replay guard passes, moves the camera
    /// to x 60 and hides the score panel before replaying.
    /// </summary>
    public void Action_ResetMainBtn()
    {

        InputDisable = false;
        MainCamera.transform.localPosition = new Vector3(60, 1, -10);

        RefScript.ScoreChild.SetActive(false);
        Action_Replay_TouchDown();
    }
}
