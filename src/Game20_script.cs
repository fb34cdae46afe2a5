/*
 * Runs a timed colour-naming mini-game in which the player taps the mouse whose colour is named,
 * five times in a row. A tap inside the start rectangle sets onceReady, starts the timer and has
 * Color_selection name the first colour, using array_compare so that no colour repeats within a
 * round. The five Action_ colour handlers feed Color_checker_process, which either names the next
 * colour, completes the level on the fifth hit, or fails the round on a wrong tap. ResetRound puts
 * the shared state back to its pre-start form and is reached through Action_Replay_TouchDown,
 * including from OnDisable. The hint board, the Escape key and the menu and score buttons switch
 * screens by moving MainCamera and toggling objects held by RefScript.
 */
using UnityEngine;
using System.Collections;
using System;
using PRIDALIN;


public class Game20_script : MonoBehaviour
{

    public Camera MainCamera;
    public Transform circle_animate;
    public AllRefrence RefScript;
    public TextMesh _Timer;
    public TextMesh _Timer_shdw;
    public TextMesh Ready;
    public TextMesh Ready_shdw;
    public TextMesh Color_name_Textmesh;
    public TextMesh Color_name_Textmesh_shdw;
    public TextMesh lvl_failed;
    public TextMesh lvl_failed_shdw;


    public bool onceReady;
    public bool started_the_timer;
    public float Timer_value;
    public string timer_string = "0.000";
    /// <summary>
    /// The index in this array is the colour code used throughout, from 0 Blue to 4 Yellow, so it
    /// must match the codes passed by the Action_ handlers and the order of colored_mouses.
    /// </summary>
    public string[] Color_names_string = { "Blue", "Green", "Grey", "Red", "Yellow" };

    /// <summary>
    /// The colour currently named; a tap counts as correct only when its code equals this value.
    /// </summary>
    public int color_code;

    /// <summary>
    /// Colours already named this round, filled in order. 8 marks an empty slot because it lies
    /// outside the codes 0 to 4. Color_selection reads indices 0 to 4, so this array needs at least
    /// five entries.
    /// </summary>
    public int[] array_compare;
    /// <summary>
    /// Next free slot in array_compare. It rises by one per correct tap and is reset to 0 in ResetRound.
    /// </summary>
    public int temporary_number_for_stack;
    /// <summary>
    /// Correct taps this round; reaching 5 stops the timer and completes the level.
    /// </summary>
    public int counter;
    public GameObject[] colored_mouses;
    public ParticleSystem firework;
    public GameObject HintBoard;
    public Transform rectOriginal;
    /// <summary>
    /// Screen rectangle of rectOriginal, computed in OnEnable; the start tap must land inside it.
    /// </summary>
    Rect R1;
    bool boardopen;
    public PRIDALINAnimationCurve bc;
    public AudioClip BtnSound;
    public AudioClip LevelCompletedSound;
    public AudioClip RattyTap;
    public AudioClip LevelFailedSound;

    public TextMesh totalcointext;
    public TextMesh totalstartex;
    /// <summary>
    /// While true, the replay, menu, help and close handlers do nothing; it is set during hint
    /// board animations and after level completion.
    /// </summary>
    public bool InputDisable;
    public FramesAnimation[] frames;

    /// <summary>
    /// Selects what Escape does: 0 goes to the menu, 1 leaves the score screen, 2 closes the hint
    /// board.
    /// </summary>
    int Back_no;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        Back_no = 0;

        InputDisable = false;

        TouchDragManager.Instance.SetCamera(MainCamera);

        scoreboardcheck();
        // Shows the current Timer_value with three decimals, so a value of 0 reads 0.000.
        timer_string = Timer_value.ToString("f3");
        _Timer.text = timer_string;
        _Timer_shdw.text = timer_string;
        // Stopping first ensures that only one blink loop runs, even if one is still left from
        // earlier.
        StopCoroutine("Blinker");
        StartCoroutine("Blinker");
        // Empty the history of named colours so that any of the five can be picked.
        for (int i = 0; i < array_compare.Length; i++)
        {
            array_compare[i] = 8;
        }

        boardopen = false;

        R1 = ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);

        for (int s = 0; s < frames.Length; s++)
        {
            // Random delays of 2 to 5 seconds keep the idle animations from looping in step.
            frames[s].delayBetweenLoop = UnityEngine.Random.Range(2.0f, 5.0f);
            frames[s].StartAnimation();
        }

    }


    void scoreboardcheck()
    {
        totalcointext.text = ScoreMain.TotalCoin.ToString();
        totalstartex.text = ScoreMain.TotalStar.ToString();
    }


    /// <summary>
    /// Shows Ready for 0.1 s and hides it for 0.2 s until onceReady is set. The check comes after
    /// the hidden phase, so the loop always ends with Ready hidden.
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


    // Update is called once per frame
    void Update()
    {
        this.ProcessInput(MainCamera);

        circle_animate.Rotate(0, 0, 0.1f);


        // The start tap counts only before the round has begun, only while the hint board is
        // closed, and only inside R1. Setting onceReady also ends Blinker.
        if (onceReady == false && InputX.GetMouseButtonDown(0) && boardopen == false)
        {
            if (R1.Contains(InputX.mousePosition) == true)
            {
                onceReady = true;
                started_the_timer = true;

                Color_selection();


            }
        }




        // Adds each frame's seconds, so the timer pauses while the hint board is open and freezes
        // once started_the_timer is cleared.
        if (started_the_timer == true && boardopen == false)
        {
            Timer_value = Timer_value + Time.deltaTime;
            timer_string = Timer_value.ToString("f3");
            _Timer.text = timer_string;
            _Timer_shdw.text = timer_string;
        }


        // The checks run in the order 0, 1, 2, and no action sets Back_no to a later value, so one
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
    /// Draws codes 0 to 4 until one not yet in array_compare turns up, stores it in the next slot
    /// and shows its translated name. It reseeds from the clock before every draw. It is called on
    /// the start tap and after each of the first four correct taps, so a free colour always
    /// remains. For example, with Blue and Red already used, draws of 0 or 3 go round the loop
    /// again.
    /// </summary>
    void Color_selection()
    {
        while (true)
        {
            UnityEngine.Random.seed = (int)System.DateTime.Now.Ticks;
            color_code = UnityEngine.Random.Range(0, 5);

            if (color_code != array_compare[0] && color_code != array_compare[1] && color_code != array_compare[2]
                && color_code != array_compare[3] && color_code != array_compare[4])
            {
                array_compare[temporary_number_for_stack] = color_code;
                temporary_number_for_stack = temporary_number_for_stack + 1;


                Color_name_Textmesh.text = Color_names_string[color_code].TranslateIfAvailable();
                Color_name_Textmesh_shdw.text = Color_names_string[color_code].TranslateIfAvailable();

                break;
            }
        }
    }


    /// <summary>
    /// Each colour button passes its fixed code: Blue 0, Green 1, Grey 2, Red 3, Yellow 4.
    /// </summary>
    public void Action_Blue()
    {
        Color_checker_process(0, color_code);
    }

    public void Action_Green()
    {
        Color_checker_process(1, color_code);
    }

    public void Action_Grey()
    {
        Color_checker_process(2, color_code);
    }

    public void Action_Red()
    {
        Color_checker_process(3, color_code);
    }

    public void Action_Yellow()
    {
        Color_checker_process(4, color_code);
    }

    /// <summary>
    /// color_itself is the index of the tapped mouse, and Random_generated is the colour currently
    /// named. A tap before the start tap does nothing, as no colour is named yet.
    /// </summary>
    void Color_checker_process(int color_itself, int Random_generated)
    {
        if (onceReady == false) return;

        // The tapped code also indexes colored_mouses, so the mouse that is hidden and the
        // firework position both belong to the tapped colour.
        if (color_itself == Random_generated)
        {
            colored_mouses[color_itself].SetActive(false);
            firework.transform.position = colored_mouses[color_itself].transform.position;
            firework.Play();
            counter = counter + 1;
            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(RattyTap, 1.0f);

            }

            // Worked count: the fifth correct tap makes counter 5, so no new colour is named and
            // the level completes instead.
            if (counter < 5)
            {
                Color_selection();
            }


            if (counter >= 5)
            {
                started_the_timer = false;
                Level_Completed();
            }
        }

        else
        {
            // A wrong tap stops the timer and shows the failed text, and no time is reported.
            started_the_timer = false;
            lvl_failed.GetComponent<Renderer>().enabled = true;
            lvl_failed_shdw.GetComponent<Renderer>().enabled = true;

            if (Home_script.SoundCount)
            {
                GetComponent<AudioSource>().PlayOneShot(LevelFailedSound, 1.0f);

            }

            // A wrong tap ends the round by disabling every mouse collider. Only ResetRound turns them
            // back on.
            for (int t = 0; t < colored_mouses.Length; t++)
            {
                colored_mouses[t].GetComponent<Collider>().enabled = false;
            }
        }

    }

    /// <summary>
    /// Sets Back_no to 0 and stops the timer before resetting; nothing happens while InputDisable
    /// is set.
    /// </summary>
    public void Action_Replay_TouchDown()
    {
        if (InputDisable == false)
        {
            Back_no = 0;
            started_the_timer = false;

            ResetRound();
        }

    }

    /// <summary>
    /// Resets the whole round to its pre-start state.
    /// </summary>
    void ResetRound()
    {
        InputDisable = false;

        firework.Stop();
        scoreboardcheck();
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);

        }
        // Zeroing the timer and counter together with onceReady puts Update back to waiting for
        // the start tap.
        Timer_value = 0;
        timer_string = "0.000";
        _Timer.text = timer_string;
        _Timer_shdw.text = timer_string;
        onceReady = false;
        counter = 0;
        // This loop also reactivates colored_mouses by the same index, so colored_mouses needs at
        // least as many entries as array_compare.
        for (int i = 0; i < array_compare.Length; i++)
        {

            array_compare[i] = 8;
            colored_mouses[i].SetActive(true);
        }

        for (int t = 0; t < colored_mouses.Length; t++)
        {
            colored_mouses[t].GetComponent<Collider>().enabled = true;
        }

        // color_code is cleared, but taps are ignored until onceReady is set again.
        color_code = 0;
        temporary_number_for_stack = 0;

        lvl_failed.GetComponent<Renderer>().enabled = false;
        lvl_failed_shdw.GetComponent<Renderer>().enabled = false;

        // The question mark stays until Color_selection names the first colour.
        Color_name_Textmesh.text = "?";
        Color_name_Textmesh_shdw.text = "?";
        // The blink is restarted because Blinker ended when the previous round started.
        StopCoroutine("Blinker");
        StartCoroutine("Blinker");
    }

    /// <summary>
    /// Disabling the script resets the round, but only if InputDisable is false at that moment,
    /// since Action_Replay_TouchDown checks it.
    /// </summary>
    void OnDisable()
    {
        Action_Replay_TouchDown();

        for (int s = 0; s < frames.Length; s++)
        {
            frames[s].StopAnimation();
        }

    }


    /// <summary>
    /// Moves the camera to the menu position, swaps the game child for the menu child and disables
    /// this script, which runs OnDisable and its reset.
    /// </summary>
    public void Action_Menu_TouchDown()
    {
        if (InputDisable == false)
        {
            MainCamera.transform.localPosition = new Vector3(-100, 1, -10);

            RefScript.MiniGame_20_Child.SetActive(false);
            RefScript.MenuChild.SetActive(true);
            this.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;
            MenuScript.levelBoardNum = 3;
        }

    }



    /// <summary>
    /// Opens the hint board by animating it to z -3.5 and scale 1 over 0.5 s with curve bc. Input
    /// stays blocked until stopboard runs 0.55 s later, just after the animations end.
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
    /// Removes the board animations and unblocks input once the 0.5 s animations have had time to
    /// finish.
    /// </summary>
    void stopboard()
    {
        Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
        InputDisable = false;
    }

    /// <summary>
    /// Sends the board back to z 3.5 and scale 0. boardopen is cleared at once, so the timer
    /// resumes while the board is still closing.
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
    /// Blocks input and shows the score child at once; the sound, the camera move and the score
    /// report follow 0.5 s later in levelcompletesounds.
    /// </summary>
    void Level_Completed()
    {
        InputDisable = true;


        Invoke("levelcompletesounds", 0.5f);


        RefScript.ScoreChild.SetActive(true);





    }

    /// <summary>
    /// Sets Back_no to 1 so that Escape now leaves the score screen. The score is the time in whole
    /// milliseconds: 4.5678 s gives 4567.8, which the cast truncates to 4567. It is passed with 19
    /// and this game's two preference keys.
    /// </summary>
    void levelcompletesounds()
    {
        Back_no = 1;
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1.0f);

        }
        MainCamera.transform.localPosition = new Vector3(-300, 1, -10);


        float tempValue = Timer_value * 1000;
        tempValue = (int)tempValue;
        RefScript.ScriptOfScore.Star(tempValue, 19, "star_prefs_game20", "score_prefs_game20");

    }

    /// <summary>
    /// Clears InputDisable first, because Level_Completed left it set and Action_Replay_TouchDown
    /// skips its reset while it is set.
    /// </summary>
    public void Action_MenuMainBtn()
    {
        InputDisable = false;
        


        MainCamera.transform.localPosition = new Vector3(-100, 1, -10);

        RefScript.MiniGame_20_Child.SetActive(false);
        RefScript.ScoreChild.SetActive(false);
        RefScript.MenuChild.SetActive(true);
        RefScript.ScriptOfGame20.enabled = false;
        RefScript.ScriptOfMenu.enabled = true;
        MenuScript.levelBoardNum = 3;


    }

    /// <summary>
    /// Returns from the score screen to the game view at x 570 and replays; InputDisable is cleared
    /// first so that the replay is not skipped.
    /// </summary>
    public void Action_ResetMainBtn()
    {
        InputDisable = false;
        
        MainCamera.transform.localPosition = new Vector3(570, 1, -10);

        RefScript.ScoreChild.SetActive(false);

        Action_Replay_TouchDown();



    }
}
