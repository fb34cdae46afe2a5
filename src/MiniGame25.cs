/*
 * Runs a timed jumping mini-game in which a tap inside the start area stops the blinking ready
 * prompt and starts a clock. Each of three wood buttons then makes the rat jump to that log's x
 * position (3, 0 or -3) and adds one to that log's counter, which stops at 3. When all three
 * counters reach 3 the round is completed and the elapsed time goes to the score script; if the
 * clock reaches 50 seconds first, the round fails. OnEnable resets all state and is also called
 * directly to replay, while the menu, help board and score handlers move the camera and switch
 * scene objects shared through RefScript. Back_no records which screen is on top so the Escape key
 * can back out of it.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;
public class MiniGame25 : MonoBehaviour
{
    public PRIDALINAnimationCurve ac;
    public AllRefrence RefScript;
    public Camera MainCamera;
    public Transform circle_animate;
    public TextMesh _Timer;
    public TextMesh _Timer_shdw;
    public TextMesh Ready;
    public TextMesh Ready_shdw;    
    public TextMesh Lvl_failed_textmesh;
    public TextMesh Lvl_failed_textmesh_shdw;
    public TextMesh CounterTexWood1;
    public TextMesh CounterTexWood1_shdw;
    public TextMesh CounterTexWood2;
    public TextMesh CounterTexWood2_shdw;
    public TextMesh CounterTexWood3;
    public TextMesh CounterTexWood3_shdw;
    private string timer_string;
    private string CounterStringWood1;
    private string CounterStringWood2;
    private string CounterStringWood3;
    /// <summary>
    /// Elapsed seconds since the start tap. It grows only while started_the_timer is set and the
    /// help board is closed, and reaching 50 fails the round.
    /// </summary>
    private float Timer_value;
    /// <summary>
    /// Set by the first tap inside R1. It ends the Blinker loop and unlocks the wood buttons, and
    /// only OnEnable clears it.
    /// </summary>
    private bool onceReady;
    private bool started_the_timer;
    private bool level_failed;
    /// <summary>
    /// Set on completion or timeout; wood taps are ignored while it is true.
    /// </summary>
    private bool gamefinish;
    /// <summary>
    /// Jump counts per log, shown on the wood counters. Each stops at 3, and CheckCounter needs all
    /// three at 3.
    /// </summary>
    public int count_Wood1;
    public int count_Wood2;
    public int count_Wood3;

    public Transform Rat;
    public GameObject HintBoard;
    public Transform rectOriginal;
    /// <summary>
    /// Screen rectangle of rectOriginal, rebuilt in every OnEnable and tested against the mouse
    /// position to detect the start tap.
    /// </summary>
    private Rect R1;//TouchArea
    /// <summary>
    /// True while the hint board is shown; it pauses the clock and blocks the start tap.
    /// </summary>
    private bool boardopen;
    public PRIDALINAnimationCurve bc;
    public AudioClip BtnSound, LevelCompletedSound, LevelFailedSound, RattyJump;
    /// <summary>
    /// Keeps the timeout branch in Update to one run per round, so the failure text and sound fire
    /// once.
    /// </summary>
    private bool OneTimeCall;
    public TextMesh totalcointext;
    public TextMesh totalstartex;
    /// <summary>
    /// Blocks the replay, menu, help and close handlers while the hint board animates and after a
    /// completed round.
    /// </summary>
    public bool InputDisable;
    public Material mat;
    /// <summary>
    /// Chooses what Escape does in Update: 0 leaves to the menu, 1 leaves the score screen for the
    /// menu, and 2 closes the hint board.
    /// </summary>
    private int Back_no;
    void Start()
    {
        Animation2D.CacheAnimation2D(500);
    }
    /// <summary>
    /// Resets the round to its starting state; Unity calls it on enable and Action_Replay_TouchDown
    /// calls it to replay. The rat goes back to x 3, the Wood1 spot, so a Wood1 tap is ignored
    /// until the rat has moved.
    /// </summary>
    void OnEnable()
    {
        InputDisable = false;
        Back_no = 0;

        started_the_timer = false;
        onceReady = false;
        boardopen = false;
        level_failed = false;
        Lvl_failed_textmesh.GetComponent<Renderer>().enabled = false;
        Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = false;

        count_Wood1 = 0;
        CounterStringWood1 = count_Wood1.ToString();
        CounterTexWood1.text = CounterStringWood1;
        CounterTexWood1_shdw.text = CounterStringWood1;
        OneTimeCall = false;

        count_Wood2 = 0;
        CounterStringWood2 = count_Wood2.ToString();
        CounterTexWood2.text = CounterStringWood2;
        CounterTexWood2_shdw.text =CounterStringWood2;
        
        count_Wood3 = 0;
        CounterStringWood3 = count_Wood3.ToString();
        CounterTexWood3.text = CounterStringWood3;
        CounterTexWood3_shdw.text = CounterStringWood3;
        gamefinish = false;
        R1 = ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);
        Animation2D.CacheAnimation2D(1);
        Animation2D.StopAndRemoveAllAnimations(Rat);
        Rat.localPosition = new Vector3(3f, -1.256348f, -0.358654f);
        Timer_value = 0;
        timer_string = "0.000";
        // Stopping before starting keeps a replay from leaving two Blinker loops running at once.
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
    /// Flashes the ready prompt, shown 0.1 s and hidden 0.2 s. onceReady is checked only at the end
    /// of each cycle, so the prompt always ends hidden.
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
        } while (!onceReady);
    }

    // Update is called once per frame
    void Update()
    {
        this.ProcessInput(MainCamera);
        circle_animate.Rotate(0, 0, .1f);
        // The start tap counts only inside R1 and never while the hint board is open.
        if (!onceReady && InputX.GetMouseButtonDown(0) && !boardopen)
        {
            if (R1.Contains(InputX.mousePosition))
            {
                onceReady = true;
                level_failed = false;
                started_the_timer = true;
            }
        }
        if (started_the_timer && !boardopen)
        {
            // Time.deltaTime adds the real frame time, so the clock stands still while the board
            // is open.
            Timer_value += Time.deltaTime;
            timer_string = Timer_value.ToString("f3");
            _Timer.text = timer_string;
            _Timer_shdw.text = timer_string;
        }
        // Timeout: the clock stops, the display is pinned to 50.000 and the failure text shows.
        // Timer_value then stays at 50 or more, so OneTimeCall is what stops this from repeating
        // every frame.
        if (Timer_value >= 50 && !OneTimeCall)
        {
            started_the_timer = false;
            _Timer.text = "50.000";
            _Timer_shdw.text = "50.000";
            Lvl_failed_textmesh.GetComponent<Renderer>().enabled = true;
            Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = true;
            gamefinish = true;
            OneTimeCall = true;
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(LevelFailedSound, 1);
            }
        }
        // Below the limit, the display is rewritten each frame from timer_string, which also shows
        // 0.000 right after a reset.
        if (Timer_value < 50)
        {
            _Timer.text = timer_string;
            _Timer_shdw.text = timer_string;
        }
        // Escape goes to the handler that Back_no names, and each handler still applies its own
        // InputDisable and boardopen checks.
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
    void OnDisable()
    {

    }

    /// <summary>
    /// Works only while input is enabled. It sets Back_no to 0 so that Escape leaves to the menu,
    /// then reruns OnEnable for a fresh round.
    /// </summary>
    public void Action_Replay_TouchDown()
    {
        if (!InputDisable)
        {
            Back_no = 0;
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
            }
            OnEnable();
        }

    }
    /// <summary>
    /// Jumps the rat to x 3. The tap is ignored while the rat already stands there, before the
    /// start tap and after the round ends; otherwise the counter rises, the jump sound plays and
    /// the rat animates.
    /// </summary>
    public void Action_Wood1_TouchDown()
    {

        if (Rat.localPosition != new Vector3(3f, -1.256348f, -0.358654f))
        {
            if (onceReady && !gamefinish)
            {

                if (count_Wood1 < 3)
                {
                    count_Wood1++;
                    CounterStringWood1 = count_Wood1.ToString();
                    CounterTexWood1.text = CounterStringWood1;
                    CounterTexWood1_shdw.text = CounterStringWood1;
                }
                if (Home_script.SoundCount)
                {
                    GetComponent<AudioSource>().PlayOneShot(RattyJump, 1);
                }
                // _Distance is the gap between the rat's current x and the target 3. From x 0 it
                // is 3 with _initialX 0; any other x is treated as -3, which gives a gap of 6 with
                // _initialX -3.
                if (Rat.localPosition.x == 0)
                {
                    mat.SetFloat("_Distance", 3);
                    mat.SetFloat("_initialX", 0);
                }
                else
                {
                    mat.SetFloat("_Distance", 6);
                    mat.SetFloat("_initialX", -3);
                }
                // Clears any jump still running before starting the new 0.1 s jump along curve ac.
                Animation2D.StopAndRemoveAllAnimations(Rat);
                Animation2D.DoAnimate(Rat, new Vector3(3f, -1.256348f, -0.358654f), Animation2D.AnimationMode.LocalPosition, false, 0, ac, 0.1f, new Vector3(1, 1, 1));
                // Runs after every accepted jump, including jumps whose own counter had already
                // stopped at 3.
                CheckCounter();
            }

        }
    }
    /// <summary>
    /// Same flow as Action_Wood1_TouchDown with target x 0. The gap is 3 from either neighbour, and
    /// _initialX is 3 from the Wood1 spot and -3 otherwise.
    /// </summary>
    public void Action_Wood2_TouchDown()
    {

        if (Rat.localPosition != new Vector3(0, -1.256348f, -0.358654f))
        {
            if (onceReady && !gamefinish)
            {

                if (count_Wood2 < 3)
                {
                    count_Wood2++;
                    CounterStringWood2 = count_Wood2.ToString();
                    CounterTexWood2.text = CounterStringWood2;
                    CounterTexWood2_shdw.text = CounterStringWood2;
                }
                if (Home_script.SoundCount)
                {
                    GetComponent<AudioSource>().PlayOneShot(RattyJump, 1);
                }
                if (Rat.localPosition.x == 3)
                {
                    mat.SetFloat("_Distance", 3);
                    mat.SetFloat("_initialX", 3);
                }
                else
                {
                    mat.SetFloat("_Distance", 3);
                    mat.SetFloat("_initialX", -3);
                }
                Animation2D.StopAndRemoveAllAnimations(Rat);
                Animation2D.DoAnimate(Rat, new Vector3(0, -1.256348f, -0.358654f), Animation2D.AnimationMode.LocalPosition, false, 0, ac, 0.1f, new Vector3(1, 1, 1));
                CheckCounter();
            }

        }
    }
    /// <summary>
    /// Same flow with target x -3. From x 3 the gap is 6; any other x is treated as 0, which gives
    /// a gap of 3 with _initialX 0.
    /// </summary>
    public void Action_Wood3_TouchDown()
    {

        if (Rat.localPosition != new Vector3(-3f, -1.256348f, -0.358654f))
        {
            if (onceReady && !gamefinish)
            {
                if (count_Wood3 < 3)
                {
                    count_Wood3++;
                    CounterStringWood3 = count_Wood3.ToString();
                    CounterTexWood3.text = CounterStringWood3;
                    CounterTexWood3_shdw.text = CounterStringWood3;
                }
                if (Home_script.SoundCount)
                {
                    GetComponent<AudioSource>().PlayOneShot(RattyJump, 1);
                }
                if (Rat.localPosition.x == 3)
                {
                    mat.SetFloat("_Distance", 6);
                    mat.SetFloat("_initialX", 3);
                }
                else
                {
                    mat.SetFloat("_Distance", 3);
                    mat.SetFloat("_initialX", 0);
                }
                Animation2D.StopAndRemoveAllAnimations(Rat);
                Animation2D.DoAnimate(Rat, new Vector3(-3f, -1.256348f, -0.358654f), Animation2D.AnimationMode.LocalPosition, false, 0, ac, 0.1f, new Vector3(1, 1, 1));
                CheckCounter();
            }

        }
    }
    /// <summary>
    /// Completes the round once every log has been jumped to three times. Stopping the clock here
    /// freezes Timer_value, which becomes the score.
    /// </summary>
    void CheckCounter()
    {
        if (count_Wood1 == 3 && count_Wood2 == 3 && count_Wood3 == 3)
        {
            started_the_timer = false;
            gamefinish = true;
            Level_Completed();
        }
    }
    /// <summary>
    /// Leaves the playing screen for the menu. It moves the camera to x -100, swaps the game and
    /// menu objects, disables this script and sets MenuScript.levelBoardNum to 4, and it is ignored
    /// while InputDisable is set.
    /// </summary>
    public void Action_Menu_TouchDown()
    {
        if (!InputDisable)
        {
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
            }
            MainCamera.transform.localPosition = new Vector3(-100, 1, -10);
            RefScript.MiniGame_25_Child.SetActive(false);
            RefScript.MenuChild.SetActive(true);
            enabled = false;
            RefScript.ScriptOfMenu.enabled = true;
            MenuScript.levelBoardNum = 4;
        }
    }
    /// <summary>
    /// Opens the hint board by animating it to z -3.5 and full scale over 0.5 s. InputDisable stays
    /// set until stopboard runs 0.55 s later, just after the animation, so taps cannot interrupt
    /// it.
    /// </summary>
    public void Action_Help_TouchDown()
    {
        if (boardopen == false && !InputDisable)
        {
            Back_no = 2;
            InputDisable = true;
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
            }
            boardopen = true;
            Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, -3.5f), Animation2D.AnimationMode.LocalPosition, false, 0, bc, 0.5f, new Vector3(1, 1, 1));
            Animation2D.DoAnimate(HintBoard.transform, new Vector3(1f, 1f, 1f), Animation2D.AnimationMode.LocalScale, false, 0, bc, 0.5f, new Vector3(1, 1, 1));
            Invoke("stopboard", 0.55f);

        }
    }
    /// <summary>
    /// Runs after each board animation: it removes the board's animations and re-enables input.
    /// </summary>
    void stopboard()
    {
        Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
        InputDisable = false;
    }
    /// <summary>
    /// Moves the board to z 3.5 and shrinks it to zero scale. It clears boardopen at once, so the
    /// clock resumes immediately while input stays blocked until stopboard.
    /// </summary>
    public void Action_Close()
    {

        if (boardopen == true && !InputDisable)
        {
            Back_no = 0;
            InputDisable = true;
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
            }

            Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, 3.5f), Animation2D.AnimationMode.LocalPosition, false, 0, bc, 0.5f, new Vector3(1, 1, 1));
            Animation2D.DoAnimate(HintBoard.transform, new Vector3(0.0f, 0.0f, 0.0f), Animation2D.AnimationMode.LocalScale, false, 0, bc, 0.5f, new Vector3(1, 1, 1));
            Invoke("stopboard", 0.55f);
            boardopen = false;
        }
    }
    /// <summary>
    /// Locks input and shows the score panel immediately; the camera move and score call follow 0.5
    /// s later in levelcompletesounds.
    /// </summary>
    void Level_Completed()
    {
        InputDisable = true;
        Invoke("levelcompletesounds", 0.5f);

        RefScript.ScoreChild.SetActive(true);
    }
    void levelcompletesounds()
    {
        Back_no = 1;
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1);
        }
        MainCamera.transform.localPosition = new Vector3(-300, 1, -10);
        // Converts seconds to whole milliseconds: 12.3456 s gives 12345.6, which is truncated to
        // 12345.
        float star_val = Timer_value * 1000;
        star_val = (int)star_val;
        RefScript.ScriptOfScore.Star(star_val, 24, "star_prefs_game25", "score_prefs_game25");
    }

    /// <summary>
    /// Leaves the score screen for the menu. Unlike Action_Menu_TouchDown, it ignores InputDisable
    /// and clears it, since Level_Completed left input locked.
    /// </summary>
    public void Action_MenuMainBtn()
    {
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
        }
        InputDisable = false;
        MainCamera.transform.localPosition = new Vector3(-100, 1, -10);
        RefScript.MiniGame_25_Child.SetActive(false);
        RefScript.ScoreChild.SetActive(false);
        RefScript.MenuChild.SetActive(true);
        RefScript.ScriptOfGame25.enabled = false;
        RefScript.ScriptOfMenu.enabled = true;
        MenuScript.levelBoardNum = 4;
    }

    /// <summary>
    /// Replays from the score screen. InputDisable must be cleared first, because
    /// Action_Replay_TouchDown does nothing while it is set; the camera moves to x 720 and the
    /// score panel is hidden.
    /// </summary>
    public void Action_ResetMainBtn()
    {
        InputDisable = false;
        MainCamera.transform.localPosition = new Vector3(720, 1, -10);
        RefScript.ScoreChild.SetActive(false);
        Action_Replay_TouchDown();
    }
}
