/*
 * Runs a timed tapping mini-game with three mice, each of which must be tapped three times after a
 * start tap inside the start rectangle. Each Action_MiceN_game2 handler counts its own taps and
 * updates the number above that mouse. On the third tap it hides the mouse, plays the firework
 * there and sets that mouse's completion flag. Update starts and advances the timer and, once all
 * three flags are set, stops it and calls Level_Completed, which reports the time in milliseconds.
 * Action_Replay_TouchDown together with ResetRound restores the pre-start state and also runs from
 * OnDisable, while the hint board, Escape and the menu and score buttons switch screens through
 * MainCamera and RefScript.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;


public class Game2_Script : MonoBehaviour
{
    public Camera MainCamera;
    public AllRefrence RefScript;
    public Transform circle_animate;

    public bool onceReady;
    public bool started_the_timer;
    public ParticleSystem firework;

    public TextMesh _Timer;
    public TextMesh _TimerSdw;
    public TextMesh Ready;
    public TextMesh ReadySdw;
    public TextMesh Counter_OnHead_Mice1;
    public TextMesh Counter_OnHead_Mice1Sdw;
    public TextMesh Counter_OnHead_Mice2;
    public TextMesh Counter_OnHead_Mice2Sdw;
    public TextMesh Counter_OnHead_Mice3;
    public TextMesh Counter_OnHead_Mice3Sdw;

    public string timer_string;

    public string Counter_onHead_strng_mice1;
    public string Counter_onHead_strng_mice2;
    public string Counter_onHead_strng_mice3;

    /// <summary>
    /// Elapsed seconds since the start tap, shown with three decimals.
    /// </summary>
    public float Timer_value;

    /// <summary>
    /// Taps on each mouse since the last replay; three taps complete that mouse.
    /// </summary>
    public int count_mice1;
    public int count_mice2;
    public int count_mice3;
    /// <summary>
    /// Set when the matching mouse reaches three taps; Update completes the level when all three
    /// are true.
    /// </summary>
    public bool count_cmpltd_mice1;
    public bool count_cmpltd_mice2;
    public bool count_cmpltd_mice3;

    public GameObject Mice1;
    public GameObject Mice2;
    public GameObject Mice3;
    public GameObject HintBoard;
    public Transform rectOriginal;
    /// <summary>
    /// Screen rectangle of rectOriginal; the start tap must land inside it.
    /// </summary>
    Rect R1;
    bool boardopen;
    public PRIDALINAnimationCurve bc;
    public AudioClip BtnSound;
    public AudioClip LevelCompletedSound;
    public AudioClip RattyTap;

    public TextMesh totalcointext;
    public TextMesh totalstartex;
    /// <summary>
    /// While true, the replay, menu, help and close handlers do nothing.
    /// </summary>
    public bool InputDisable;
    public FramesAnimation mouse_1_frame;
    public FramesAnimation mouse_2_frame;
    public FramesAnimation mouse_3_frame;

    /// <summary>
    /// Selects what Escape does: 0 goes to the menu, 1 leaves the score screen, 2 closes the hint
    /// board.
    /// </summary>
    int Back_no;


    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// OnEnable does not touch the counts or the timer; they stay as the last reset left them,
    /// which OnDisable runs on the way out.
    /// </summary>
    void OnEnable()
    {
        Back_no = 0;

        TouchDragManager.Instance.SetCamera(MainCamera);

        InputDisable = false;

        // Stopping first keeps only one blink loop running.
        StopCoroutine("Blinker");
        StartCoroutine("Blinker");

        boardopen = false;

        // R1 is computed once here from the quad and MainCamera, so the start area stays fixed
        // until the next enable.
        R1 = ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);
        scoreboardcheck();

        mouse_1_frame.StartAnimation();
        mouse_2_frame.StartAnimation();
        mouse_3_frame.StartAnimation();
    }


    void scoreboardcheck()
    {
        totalcointext.text = ScoreMain.TotalCoin.ToString();
        totalstartex.text = ScoreMain.TotalStar.ToString();
    }


    /// <summary>
    /// Alternates Ready on for 0.1 s and off for 0.2 s, checking onceReady only after the off
    /// phase, so it stops with Ready hidden.
    /// </summary>
    IEnumerator Blinker()
    {

        while (!onceReady)
        {
            Ready.GetComponent<Renderer>().enabled = true;
            ReadySdw.GetComponent<Renderer>().enabled = true;
            yield return new WaitForSeconds(.1f);
            Ready.GetComponent<Renderer>().enabled = false;
            ReadySdw.GetComponent<Renderer>().enabled = false;
            yield return new WaitForSeconds(.2f);
        }
    }


    // Update is called once per frame
    void Update()
    {
        this.ProcessInput(MainCamera);
        circle_animate.Rotate(0, 0, 0.1f);

        // The start tap is accepted only before the round has begun, with the hint board closed,
        // and inside R1.
        if (onceReady == false && InputX.GetMouseButtonDown(0) && boardopen == false)
        {
            if (R1.Contains(InputX.mousePosition) == true)
            {
                onceReady = true;
                started_the_timer = true;

            }
        }

        // Clearing count_cmpltd_mice1 right after the check keeps Level_Completed from being
        // called again on the next frame while the other two flags are still true.
        if (count_cmpltd_mice1 == true && count_cmpltd_mice2 == true && count_cmpltd_mice3 == true)
        {
            started_the_timer = false;
            count_cmpltd_mice1 = false;
            Level_Completed();
        }


        // The timer advances only while it runs and the hint board is closed.
        if (started_the_timer == true && boardopen == false)
        {
            Timer_value = Timer_value + Time.deltaTime;
            timer_string = Timer_value.ToString("f3");
            _Timer.text = timer_string;
            _TimerSdw.text = timer_string;
        }


        // The checks run in the order 0, 1, 2, and none of the actions raises Back_no, so one
        // press runs at most one action.
        if (InputX.GetKeyUp(KeyCode.Escape))
        {

            if (Back_no == 0)
            {
                Action_Menu_TouchDown();
            }

            if (Back_no == 1)
            {
                Action_MenuMainBtn();
            }

            if (Back_no == 2)
            {
                Action_Close();
            }
        }


    }


    /// <summary>
    /// Tap handlers count taps only after the start tap has set onceReady.
    /// </summary>
    public void Action_Mice1_game2()
    {
        if (onceReady == false) return;
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(RattyTap, 1.0f);

        }

        // The count and both number texts change on every tap; the second tap shows 2, for
        // example.
        count_mice1 = count_mice1 + 1;
        Counter_onHead_strng_mice1 = count_mice1.ToString();
        Counter_OnHead_Mice1.text = Counter_onHead_strng_mice1;
        Counter_OnHead_Mice1Sdw.text = Counter_onHead_strng_mice1;

        // On the third tap the mouse and its number are hidden, and the firework plays at the
        // mouse position moved by -1.5 on z.
        if (count_mice1 >= 3)
        {
            Mice1.SetActive(false);
            Counter_OnHead_Mice1.GetComponent<Renderer>().enabled = false;
            Counter_OnHead_Mice1Sdw.GetComponent<Renderer>().enabled = false;
            count_cmpltd_mice1 = true;
            firework.transform.position = new Vector3(Mice1.transform.position.x, Mice1.transform.position.y, Mice1.transform.position.z - 1.5f);
            firework.Play();

        }
    }

    /// <summary>
    /// Same counting as the first mouse, applied to Mice2 and its texts and flag.
    /// </summary>
    public void Action_Mice2_game2()
    {
        if (onceReady == false) return;
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(RattyTap, 1.0f);

        }

        count_mice2 = count_mice2 + 1;
        Counter_onHead_strng_mice2 = count_mice2.ToString();
        Counter_OnHead_Mice2.text = Counter_onHead_strng_mice2;
        Counter_OnHead_Mice2Sdw.text = Counter_onHead_strng_mice2;

        if (count_mice2 >= 3)
        {
            Mice2.SetActive(false);
            Counter_OnHead_Mice2.GetComponent<Renderer>().enabled = false;
            Counter_OnHead_Mice2Sdw.GetComponent<Renderer>().enabled = false;
            count_cmpltd_mice2 = true;
            firework.transform.position = new Vector3(Mice2.transform.position.x, Mice2.transform.position.y, Mice2.transform.position.z - 1.5f);
            firework.Play();
        }
    }

    /// <summary>
    /// Same counting as the first mouse, applied to Mice3 and its texts and flag.
    /// </summary>
    public void Action_Mice3_game2()
    {
        if (onceReady == false) return;
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(RattyTap, 1.0f);

        }

        count_mice3 = count_mice3 + 1;
        Counter_onHead_strng_mice3 = count_mice3.ToString();
        Counter_OnHead_Mice3.text = Counter_onHead_strng_mice3;
        Counter_OnHead_Mice3Sdw.text = Counter_onHead_strng_mice3;

        if (count_mice3 >= 3)
        {
            Mice3.SetActive(false);
            Counter_OnHead_Mice3.GetComponent<Renderer>().enabled = false;
            Counter_OnHead_Mice3Sdw.GetComponent<Renderer>().enabled = false;
            count_cmpltd_mice3 = true;
            firework.transform.position = new Vector3(Mice3.transform.position.x, Mice3.transform.position.y, Mice3.transform.position.z - 1.5f);

            firework.Play();
        }
    }


    /// <summary>
    /// The counters, timer and mice are reset after ResetRound, which has already cleared the texts and
    /// completion flags.
    /// </summary>
    public void Action_Replay_TouchDown()
    {
        // Nothing happens while InputDisable is set, so the reset from OnDisable is skipped if
        // input is still blocked at that moment.
        if (InputDisable == false)
        {
            Back_no = 0;
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);

            }
            ResetRound();
            // ResetRound sets the timer text to 0.000 but leaves Timer_value alone, so this
            // zeroing is what makes the next round count from 0.
            count_mice1 = 0;
            count_mice2 = 0;
            count_mice3 = 0;
            Timer_value = 0;
            Mice1.SetActive(true);
            Mice2.SetActive(true);
            Mice3.SetActive(true);

        }

    }

    /// <summary>
    /// Restores the flags, the texts and the visibility of the numbers, then restarts Blinker. It
    /// leaves the counts, Timer_value and the mouse objects to its caller.
    /// </summary>
    void ResetRound()
    {
        InputDisable = false;

        scoreboardcheck();
        onceReady = false;
        started_the_timer = false;
        // Clearing the flags keeps Update from completing a level that has not been played.
        count_cmpltd_mice1 = false;
        count_cmpltd_mice2 = false;
        count_cmpltd_mice3 = false;

        timer_string = "0.000";
        _Timer.text = timer_string;
        _TimerSdw.text = timer_string;
        Counter_onHead_strng_mice1 = "0";
        Counter_OnHead_Mice1.text = Counter_onHead_strng_mice1;
        Counter_OnHead_Mice1Sdw.text = Counter_onHead_strng_mice1;
        Counter_onHead_strng_mice2 = "0";
        Counter_OnHead_Mice2.text = Counter_onHead_strng_mice2;
        Counter_OnHead_Mice2Sdw.text = Counter_onHead_strng_mice2;
        Counter_onHead_strng_mice3 = "0";
        Counter_OnHead_Mice3.text = Counter_onHead_strng_mice3;
        Counter_OnHead_Mice3Sdw.text = Counter_onHead_strng_mice3;

        // Numbers that were hidden at three taps are shown again.
        Counter_OnHead_Mice1.GetComponent<Renderer>().enabled = true;
        Counter_OnHead_Mice1Sdw.GetComponent<Renderer>().enabled = true;

        Counter_OnHead_Mice2.GetComponent<Renderer>().enabled = true;
        Counter_OnHead_Mice2Sdw.GetComponent<Renderer>().enabled = true;

        Counter_OnHead_Mice3.GetComponent<Renderer>().enabled = true;
        Counter_OnHead_Mice3Sdw.GetComponent<Renderer>().enabled = true;

        StopCoroutine("Blinker");
        StartCoroutine("Blinker");
    }

    /// <summary>
    /// Stops the firework, resets the round, then stops the three mouse animations.
    /// </summary>
    void OnDisable()
    {
        firework.Stop();
        Action_Replay_TouchDown();
        mouse_1_frame.StopAnimation();
        mouse_2_frame.StopAnimation();
        mouse_3_frame.StopAnimation();

    }


    /// <summary>
    /// Plays the button sound, moves the camera to the menu position, swaps the children and
    /// disables this script, which runs OnDisable. levelBoardNum is set to 1.
    /// </summary>
    public void Action_Menu_TouchDown()
    {
        if (InputDisable == false)
        {
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
            }
            MainCamera.transform.localPosition = new Vector3(-100, 1, -10);

            RefScript.MiniGame_2_Child.SetActive(false);
            RefScript.MenuChild.SetActive(true);
            this.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;
            MenuScript.levelBoardNum = 1;
        }

    }



    /// <summary>
    /// Opens the hint board with a 0.5 s move to z -3.5 and a scale to 1; stopboard unblocks input
    /// 0.55 s later.
    /// </summary>
    public void Action_Help_TouchDown()
    {
        if (boardopen == false)
        {
            if (InputDisable == false)
            {
                Back_no = 2;
                InputDisable = true;
                if (Home_script.SoundCount)
                {
                    GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
                }
                boardopen = true;
                Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y,
                    -3.5f), Animation2D.AnimationMode.LocalPosition, false, 0, bc, 0.5f, new Vector3(1, 1, 1));


                Animation2D.DoAnimate(HintBoard.transform, new Vector3(1, 1, 1), Animation2D.AnimationMode.LocalScale,
                    false, 0, bc, 0.5f, new Vector3(1, 1, 1));

                Invoke("stopboard", 0.55f);
            }
        }
    }

    /// <summary>
    /// Removes the board animations after they finish and lets input through again.
    /// </summary>
    void stopboard()
    {
        Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
        InputDisable = false;
    }

    /// <summary>
    /// Moves the board back to z 3.5 at scale 0. boardopen is cleared immediately, so the timer and
    /// the start tap resume during the closing animation.
    /// </summary>
    public void Action_Close()
    {
        if (boardopen == true)
        {
            if (InputDisable == false)
            {
                Back_no = 0;
                InputDisable = true;
                if (Home_script.SoundCount)
                {
                    GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
                }

                Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, 
                    3.5f), Animation2D.AnimationMode.LocalPosition, false, 0, bc, 0.5f, new Vector3(1, 1, 1));


                Animation2D.DoAnimate(HintBoard.transform, new Vector3(0, 0, 0), Animation2D.AnimationMode.LocalScale,
                    false, 0, bc, 0.5f, new Vector3(1, 1, 1));

                Invoke("stopboard", 0.55f);
                boardopen = false;
            }
        }
    }


    /// <summary>
    /// Blocks input and shows the score child; the rest of the completion happens 0.5 s later in
    /// levelcompletesounds.
    /// </summary>
    void Level_Completed()
    {
        InputDisable = true;


        Invoke("levelcompletesounds", 0.5f);


        RefScript.ScoreChild.SetActive(true);





    }

    /// <summary>
    /// Sets Back_no to 1 and moves the camera to the score view. A time of 2.0015 s becomes 2001.5
    /// and is truncated to 2001 before being passed with 1 and this game's preference keys.
    /// </summary>
    void levelcompletesounds()
    {
        Back_no = 1;
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1.0f);

        }
        MainCamera.transform.localPosition = new Vector3(-300, 1, -10);


        float milliseconds = Timer_value * 1000;
        milliseconds = (int)milliseconds;
        RefScript.ScriptOfScore.Star(milliseconds, 1, "star_prefs_game2", "score_prefs_game2");

    }

    /// <summary>
    /// Clears InputDisable before the script is disabled, because Level_Completed left it set and
    /// the replay reset would otherwise be skipped.
    /// </summary>
    public void Action_MenuMainBtn()
    {
        InputDisable = false;
        
        MainCamera.transform.localPosition = new Vector3(-100, 1, -10);

        RefScript.MiniGame_2_Child.SetActive(false);
        RefScript.ScoreChild.SetActive(false);
        RefScript.MenuChild.SetActive(true);
        RefScript.ScriptOfGame2.enabled = false;
        RefScript.ScriptOfMenu.enabled = true;
        MenuScript.levelBoardNum = 1;
    }

    /// <summary>
    /// Returns to the game view at x 30, hides the score child and replays, with input unblocked
    /// first so that the replay runs.
    /// </summary>
    public void Action_ResetMainBtn()
    {
        InputDisable = false;

        MainCamera.transform.localPosition = new Vector3(30, 1, -10);

        RefScript.ScoreChild.SetActive(false);

        Action_Replay_TouchDown();



    }
}
