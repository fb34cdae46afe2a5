/*
 * Runs a timed counting round. After a tap inside the start area, one to ten rats pop up at
 * random, and the player presses the button for that count to gain a point, or loses one (never
 * below zero) when wrong. OnEnable resets every flag, hides the rats and restarts the blinking
 * ready text. Update starts the round, advances the ten-second timer and routes the Escape key.
 * Each answer hides the rats, blocks input for 0.1 seconds and draws a new set through
 * StartGetting; at ten seconds the round ends once and the final count goes to the score script.
 */
using UnityEngine;
using PRIDALIN;
using System.Collections;

public class MiniGame18 : MonoBehaviour {

    // Animation Curve
    public PRIDALIN.PRIDALINAnimationCurve ac;
    public AllRefrence RefScript;
    public Camera MainCamera;
    public Transform circle_animate;
    public TextMesh _Timer, _Timer_shdw;
    public TextMesh Ready;
    public TextMesh Ready_shdw;
    public TextMesh CorrectAnswer;
    public TextMesh CorrectAnswer_shdw;
    string timer_string;
    /// <summary>
    /// Seconds elapsed in the round; it grows only while started_the_timer is set and the hint
    /// board is closed.
    /// </summary>
    float Timer_value;
    /// <summary>
    /// Set by the first tap inside R1; it ends the Blinker loop and lets the Action_N handlers
    /// accept answers.
    /// </summary>
    bool onceReady;
    bool started_the_timer;
    public GameObject[] Rat;
    public GameObject[] RatSet;
    bool GameFinish;
    /// <summary>
    /// Raised between an answer and the next set, so clicks during the 0.1-second swap are ignored.
    /// </summary>
    bool StopInput;
    /// <summary>
    /// Number of rats shown in the current set, from 1 to 10; the Action_N button whose number
    /// equals it is the correct answer.
    /// </summary>
    int op;
    int CorrectAnswerCounter;
    public GameObject HintBoard;
    public Transform rectOriginal;
    /// <summary>
    /// Screen-space rectangle of rectOriginal, recomputed on each enable, that the first tap must
    /// land in to start the round.
    /// </summary>
    Rect R1;
    bool boardopen;
    //boardanimation
    public PRIDALIN.PRIDALINAnimationCurve bc;
    //Sound
    public AudioClip BtnSound, LevelCompletedSound, CorrectSound, IncorrectSound;
    /// <summary>
    /// Guards the ten-second check in Update so Level_Completed runs once per round.
    /// </summary>
    bool OneTimeCall;
    public TextMesh totalcointext, totalstartex;
    //Input
    public bool InputDisable;
    /// <summary>
    /// Selects what Escape does: 0 leaves to the menu, 1 uses the score popup's menu button, 2
    /// closes the hint board.
    /// </summary>
    int Back_no;

    void Start() {
    }

    // Called when enabled
    void OnEnable() {
        // Also called directly by Action_Replay_TouchDown, so every per-round field is reset here
        // and not only in the declarations.
        Back_no = 0;
        InputDisable = false;
        started_the_timer = false;
        onceReady = false;
        CorrectAnswer.GetComponent<Renderer>().enabled = false;
        CorrectAnswer_shdw.GetComponent<Renderer>().enabled = false;
        boardopen = false;
        R1 = PRIDALIN.ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);
        GameFinish = false;
        StopInput = false;
        CorrectAnswerCounter = 0;
        OneTimeCall = false;
        // Hides all ten rat sets, so RatSet and Rat must each hold at least ten entries.
        falseAllMouse();
        PRIDALIN.Animation2D.CacheAnimation2D(1);

        Timer_value = 0.0f;
        timer_string = "0.000";
        // The coroutines were started by name, so stopping them by name here clears any swap, hide
        // or blink still running from the previous round before Blinker restarts.
        StopCoroutine("StartGetting");
        StopCoroutine("WaitForMouse");
        StopCoroutine("Blinker");
        StartCoroutine("Blinker");
        scoreboardcheck();
    }
    void scoreboardcheck() {
        totalcointext.text = ScoreMain.TotalCoin.ToString();
        totalstartex.text = ScoreMain.TotalStar.ToString();
    }

    //When Mouse are not working
    void falseAllMouse() {
        for (int i = 0; i < 10; i++) {
            RatSet[i].SetActive(false);
            // Puts each rat back at the lowered height that AnimationMethod also starts from.
            Rat[i].transform.localPosition = new Vector3(Rat[i].transform.localPosition.x, 1.131391f, Rat[i].transform.localPosition.z);
        }
    }

    //Blinker For Ready Text
    IEnumerator Blinker() {
        // A do-while loop, so the text blinks at least once, and onceReady is only checked after a
        // full 0.3-second cycle; the last cycle ends with the text hidden.
        do {
            Ready.GetComponent<Renderer>().enabled = true;
            Ready_shdw.GetComponent<Renderer>().enabled = true;
            yield return new WaitForSeconds(0.1f);
            Ready.GetComponent<Renderer>().enabled = false;
            Ready_shdw.GetComponent<Renderer>().enabled = false;
            yield return new WaitForSeconds(0.2f);
        }
        while (!onceReady);
    }
    void Update() {
        this.ProcessInput(MainCamera);
        circle_animate.Rotate(0, 0, 0.1f);
        // The round starts only on a press inside R1 while the hint board is closed; this block
        // runs once because onceReady then stays true until the next enable.
        if (!onceReady && PRIDALIN.InputX.GetMouseButtonDown(0) && !boardopen && R1.Contains(PRIDALIN.InputX.mousePosition)) {
            onceReady = true;
            started_the_timer = true;
            CorrectAnswer.GetComponent<Renderer>().enabled = true;
            CorrectAnswer_shdw.GetComponent<Renderer>().enabled = true;
            CorrectAnswer.text = CorrectAnswerCounter.ToString();
            CorrectAnswer_shdw.text = CorrectAnswerCounter.ToString();
            GetRandomSet();
        }
        // Timer Animation Updated Code
        if (started_the_timer && !boardopen) {
            Timer_value += Time.deltaTime;
            timer_string = Timer_value.ToString("f3");
            _Timer.text = timer_string;
            _Timer_shdw.text = timer_string;
        }
        // Limit Timer 10.00s
        if (Timer_value >= 10.0f && !OneTimeCall) {
            started_the_timer = false;
            GameFinish = true;
            Level_Completed();
            OneTimeCall = true;
            _Timer.text = "10.000";
            _Timer_shdw.text = "10.000";
        }

        // Show Timer
        if (Timer_value < 10.0f) {
            _Timer.text = timer_string;
            _Timer_shdw.text = timer_string;
        }

        //Manage Back Button
        if (PRIDALIN.InputX.GetKeyUp(KeyCode.Escape)) {
            if (Back_no == 0) {
                Action_Menu_TouchDown();
            } else if (Back_no == 1) {
                Action_MenuMainBtn();
            } else if (Back_no == 2) {
                Action_Close();
            }
        }
    }
    //Replay Game
    public void Action_Replay_TouchDown() {
        if (!InputDisable) {
            Back_no = 0;
            if (Home_script.SoundCount) {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
            }
            // Reuses the enable reset to start a fresh round with the counter at zero and the
            // ready text blinking.
            OnEnable();
        }
    }

    //True Answer
    void TrueAnswer() {
        if (Home_script.SoundCount) {
            GetComponent<AudioSource>().PlayOneShot(CorrectSound, 1.0f);
        }
        StopInput = true;
        // Uses the op of the set being answered, so it must run before StartGetting replaces op.
        ClosingAnimation();
        CorrectAnswerCounter++;
        CorrectAnswer.text = CorrectAnswerCounter.ToString();
        CorrectAnswer_shdw.text = CorrectAnswerCounter.ToString();
        StartCoroutine("StartGetting");
    }

    //Wrong Answer
    void WrongAnswer() {
        if (Home_script.SoundCount) {
            GetComponent<AudioSource>().PlayOneShot(IncorrectSound, 1.0f);
        }
        StopInput = true;
        ClosingAnimation();
        // The score has a floor of zero: a wrong answer at 0 leaves it at 0, while at 5 it drops
        // to 4.
        if (CorrectAnswerCounter > 0) {
            CorrectAnswerCounter--;
            CorrectAnswer.text = CorrectAnswerCounter.ToString();
            CorrectAnswer_shdw.text = CorrectAnswerCounter.ToString();
        }
        StartCoroutine("StartGetting");
    }
    IEnumerator StartGetting() {
        // Waits as long as the 0.1-second hide animation in WaitForMouse, so the old rats are down
        // before the new set appears and input reopens.
        yield return new WaitForSeconds(0.1f);
        GetRandomSet();
        StopInput = false;
    }

    //Mouse Clicks

    //Click Number 1 
    public void Action_1() {
        // Every Action_N handler follows this pattern: answers count only after the start tap,
        // before the round ends and outside the swap gap. For example, with op 4, Action_4 scores
        // a point and any other button costs one.
        if (onceReady && !GameFinish && !StopInput) {
            if (op == 1) {
                TrueAnswer();
            } else {
                WrongAnswer();
            }
        }
    }

    //Click Number 2
    public void Action_2() {
        if (onceReady && !GameFinish && !StopInput) {
            if (op == 2) {
                TrueAnswer();
            } else {
                WrongAnswer();
            }
        }
    }

    //Click Number 3
    public void Action_3() {
        if (onceReady && !GameFinish && !StopInput) {
            if (op == 3) {
                TrueAnswer();
            } else {
                WrongAnswer();
            }
        }
    }

    //Click Number 4 
    public void Action_4() {
        if (onceReady && !GameFinish && !StopInput) {
            if (op == 4) {
                TrueAnswer();
            } else {
                WrongAnswer();
            }
        }
    }

    //Click Number 5
    public void Action_5() {
        if (onceReady && !GameFinish && !StopInput) {
            if (op == 5) {
                TrueAnswer();
            } else {
                WrongAnswer();
            }
        }
    }

    //Click Number 6
    public void Action_6() {
        if (onceReady && !GameFinish && !StopInput) {
            if (op == 6) {
                TrueAnswer();
            } else {
                WrongAnswer();
            }
        }
    }

    //Click Number 7 
    public void Action_7() {
        if (onceReady && !GameFinish && !StopInput) {
            if (op == 7) {
                TrueAnswer();
            } else {
                WrongAnswer();
            }
        }
    }

    //Click Number 8
    public void Action_8() {
        if (onceReady && !GameFinish && !StopInput) {
            if (op == 8) {
                TrueAnswer();
            } else {
                WrongAnswer();
            }
        }
    }

    //Click Number 9 
    public void Action_9() {
        if (onceReady && !GameFinish && !StopInput) {
            if (op == 9) {
                TrueAnswer();
            } else {
                WrongAnswer();
            }
        }
    }

    //Click Number 10
    public void Action_10() {
        if (onceReady && !GameFinish && !StopInput) {
            if (op == 10) {
                TrueAnswer();
            } else {
                WrongAnswer();
            }
        }
    }

    //Get Random Set 
    void GetRandomSet() {
        // Reseeds from the current clock ticks, truncated to int, before each draw.
        Random.seed = (int)System.DateTime.Now.Ticks;
        // The upper bound of Random.Range for ints is exclusive, so op falls between 1 and 10 and
        // matches the ten Action handlers.
        op = Random.Range(1, 11);
        AnimationMethod();
    }
    //Mouse Animation
    void AnimationMethod() {
        // Only the first op rats are raised; the rest stay inactive from falseAllMouse or from the
        // previous WaitForMouse.
        for (int i = 0; i < op; i++) {
            RatSet[i].SetActive(true);
            PRIDALIN.Animation2D.StopAndRemoveAllAnimations(Rat[i].transform);
            // Each rat is snapped to a fixed height and depth before rising, so a rise always
            // starts from the same spot even if an earlier animation was cut short.
            Rat[i].transform.localPosition = new Vector3(Rat[i].transform.localPosition.x, 1.131391f, 3.97667f);
            PRIDALIN.Animation2D.DoAnimate(Rat[i].transform, new Vector3(Rat[i].transform.localPosition.x, Rat[i].transform.localPosition.y + 0.4f, Rat[i].transform.localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, ac, 0.1f, new Vector3(1, 1, 1));
        }
    }
    //Mouse Closing Animation
    void ClosingAnimation() {
        for (int i = 0; i < op; i++) {
            PRIDALIN.Animation2D.StopAndRemoveAllAnimations(Rat[i].transform);
            // Starts one hide coroutine per visible rat, each given its own index.
            StartCoroutine("WaitForMouse", i);
        }
    }
    IEnumerator WaitForMouse(int s) {
        // Lowers the rat by the same 0.4 it rose, measured from where the rising animation left
        // it, then deactivates its set once the 0.1-second move ends.
        PRIDALIN.Animation2D.DoAnimate(Rat[s].transform, new Vector3(Rat[s].transform.localPosition.x, Rat[s].transform.localPosition.y - 0.4f, Rat[s].transform.localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, ac, 0.1f, new Vector3(1, 1, 1));
        yield return new WaitForSeconds(0.1f);
        RatSet[s].SetActive(false);
        PRIDALIN.Animation2D.StopAndRemoveAllAnimations(Rat[s].transform);
    }
    //Main Menu Button 
    public void Action_Menu_TouchDown() {
        if (!InputDisable) {
            if (Home_script.SoundCount) {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
            }
            // Moves the camera to the menu area, then switches this game's objects and script off
            // and the menu's on.
            MainCamera.transform.localPosition = new Vector3(-100, 1, -10);

            RefScript.MiniGame_18_Child.SetActive(false);
            RefScript.MenuChild.SetActive(true);
            this.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;
            MenuScript.levelBoardNum = 3;
        }
    }
    //Help Button 
    public void Action_Help_TouchDown() {
        if (!boardopen && !InputDisable) {
            Back_no = 2;
            InputDisable = true;
            if (Home_script.SoundCount) {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
            }
            boardopen = true;
            // Slides the board forward and grows it to full scale over 0.5 seconds; stopboard runs
            // shortly after the animation ends to clear it and re-enable input.
            PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, -3.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, bc, 0.5f, new Vector3(1, 1, 1));
            PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(1, 1, 1), PRIDALIN.Animation2D.AnimationMode.LocalScale, false, 0, bc, 0.5f, new Vector3(1, 1, 1));
            // InputDisable stays set until stopboard runs, so buttons and a second open are
            // ignored during the animation.
            Invoke("stopboard", 0.55f);
        }
    }
    void stopboard() {
        PRIDALIN.Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
        InputDisable = false;
    }
    //Close Button 
    public void Action_Close() {
        // boardopen is cleared at once, so the round timer resumes while the board is still
        // shrinking away.
        if (boardopen && !InputDisable) {
            Back_no = 0;
            InputDisable = true;
            if (Home_script.SoundCount) {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
            }
            PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, 3.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, bc, 0.5f, new Vector3(1, 1, 1));
            PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(0, 0, 0), PRIDALIN.Animation2D.AnimationMode.LocalScale, false, 0, bc, 0.5f, new Vector3(1, 1, 1));
            Invoke("stopboard", 0.55f);
            boardopen = false;
        }
    }
    //Game Finish 
    void Level_Completed() {
        InputDisable = true;
        Invoke("levelcompletesounds", 0.5f);
        // The score view is shown at once, while the sound, camera move and star calculation wait
        // 0.5 seconds.
        RefScript.ScoreChild.SetActive(true);
    }
    //Game Finish Sounds
    void levelcompletesounds() {
        Back_no = 1;
        if (Home_script.SoundCount) {
            GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1.0f);
        }
        MainCamera.transform.localPosition = new Vector3(-300, 1, -10);
        //** Set three star conditions **

        RefScript.ScriptOfScore.Star2(CorrectAnswerCounter, 17, "star_prefs_game18", "score_prefs_game18");
    }

    //Main Popup Menu Back to Menu Button 
    public void Action_MenuMainBtn() {
        if (Home_script.SoundCount) {
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        }
        // Clears the input lock set by Level_Completed, so the next entry into this game starts
        // with buttons active.
        InputDisable = false;
        MainCamera.transform.localPosition = new Vector3(-100, 1, -10);
        RefScript.MiniGame_18_Child.SetActive(false);
        RefScript.ScoreChild.SetActive(false);
        RefScript.MenuChild.SetActive(true);
        RefScript.ScriptOfGame18.enabled = false;
        RefScript.ScriptOfMenu.enabled = true;
        MenuScript.levelBoardNum = 3;
    }
    //Main Popup Reset Board Main Button 
    public void Action_ResetMainBtn() {
        // InputDisable must be cleared before Action_Replay_TouchDown, which ignores the call
        // while it is set.
        InputDisable = false;
        // Returns the camera from the score view to this game's area before the round restarts.
        MainCamera.transform.localPosition = new Vector3(510, 1, -10);
        RefScript.ScoreChild.SetActive(false);
        Action_Replay_TouchDown();
    }
}
