/*
 * Runs a timed colouring mini-game in which the start tap draws two different random colours,
 * shows their names over the two rats and records them in Stack. The player then picks a colour
 * button and taps a rat. A tap with the colour named for that rat paints it with the matching
 * RatImg texture and sets that rat's bit in PaintedRats; a tap with any other colour fails the
 * round at once. Painting both rats completes the round and hands the elapsed time to the score
 * script, and reaching 50 seconds first also fails it. OnEnable resets every round, including
 * replays, while the menu, help board and score handlers switch scene objects shared through
 * RefScript, with Back_no choosing what Escape does.
 */
using UnityEngine;
using System.Collections;
using System;
using PRIDALIN;
public class MiniGame26 : MonoBehaviour
{
    public AllRefrence RefScript;
    public Camera MainCamera;
    public Transform circle_animate;
    public TextMesh _Timer;
    public TextMesh Ready;
    public TextMesh Lvl_failed_textmesh;
    public TextMesh HintOnRat1;
    public TextMesh HintOnRat2;
    public TextMesh _Timer_shdw;
    public TextMesh Ready_shdw;
    public TextMesh Lvl_failed_textmesh_shdw;
    public TextMesh HintOnRat1_shdw;
    public TextMesh HintOnRat2_shdw;
    private string timer_string;
    private float Timer_value;
    private bool onceReady;
    private bool started_the_timer;
    private bool level_failed;

    /// <summary>
    /// Last colour index drawn by GetRandomColor, from 0 to 4.
    /// </summary>
    private int op;
    /// <summary>
    /// Next Stack slot for GetRandomColor. OnEnable resets it to 0, and the single start tap per
    /// round makes exactly two calls, which fill slots 0 and 1.
    /// </summary>
    private int temp;
    /// <summary>
    /// Colour index each rat must be painted with: slot 0 for Rat1 and slot 1 for Rat2, both -1
    /// until the start tap.
    /// </summary>
    public int[] Stack;
    /// <summary>
    /// Set by any colour button; rat taps are ignored until a colour has been chosen.
    /// </summary>
    private bool OnceGameStart;
    private bool GameFinish;
    /// <summary>
    /// Painted textures indexed by colour number, so it needs five entries in ColorName order.
    /// </summary>
    public Texture2D[] RatImg;
    public Texture2D RatOriginalImg;
    public GameObject Rat1;
    public GameObject Rat2;
    /// <summary>
    /// Chosen colour index. OnEnable sets it to 10, which matches no value Stack can hold.
    /// </summary>
    private int colorNumber;
    /// <summary>
    /// Cleared to 0 each round; the rat handlers set bits in it and CheckGameStatus reads it.
    /// </summary>
    private int PaintedRats;
    public GameObject HintBoard;
    public Transform rectOriginal;
    private Rect R1;//TouchArea
    private bool boardopen;
    public PRIDALINAnimationCurve bc;
    public AudioClip BtnSound, LevelCompletedSound, LevelFailedSound, RattyTap, Ratty;
    /// <summary>
    /// Colour names by index. The colour buttons use the same order (pink 0, blue 1, yellow 2,
    /// green 3, cyan 4), and each name is passed through translation before display.
    /// </summary>
    private string[] ColorName = { "Pink", "Blue", "Yellow", "Green", "Cyan" };
    /// <summary>
    /// Keeps the timeout branch in Update to one run per round.
    /// </summary>
    private bool OneTimeCall;
    public TextMesh totalcointext;
    public TextMesh totalstartex;
    public bool InputDisable;
    /// <summary>
    /// Chooses what Escape does: 0 leaves to the menu, 1 leaves the score screen for the menu, and
    /// 2 closes the hint board.
    /// </summary>
    private int Back_no;
    void Start()
    {
    }
    /// <summary>
    /// Resets a round, whether Unity enables the component or Action_Replay_TouchDown calls it.
    /// Stack must be cleared here, before the start tap draws colours.
    /// </summary>
    void OnEnable()
    {
        InputDisable = false;
        Back_no = 0;

        started_the_timer = false;

        OnceGameStart = false;
        PaintedRats = 0;
        temp = 0;
        ClearArray();
        R1 = ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);
        GameFinish = false;
        boardopen = false;
        onceReady = false;
        level_failed = false;
        Lvl_failed_textmesh.GetComponent<Renderer>().enabled = false;
        Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = false;
        OneTimeCall = false;
        HintOnRat1.GetComponent<Renderer>().enabled = false;
        HintOnRat1_shdw.GetComponent<Renderer>().enabled = false;
        HintOnRat2.GetComponent<Renderer>().enabled = false;
        HintOnRat2_shdw.GetComponent<Renderer>().enabled = false;
        // Painting assigns through material, which gives each rat renderer its own material
        // instance, and sharedMaterial then returns that instance, so this puts the unpainted
        // texture back on it.
        Rat1.GetComponent<Renderer>().sharedMaterial.mainTexture = RatOriginalImg;
        Rat2.GetComponent<Renderer>().sharedMaterial.mainTexture = RatOriginalImg;
        colorNumber = 10;
        Timer_value = 0;
        timer_string = "0.000";
        // Stopping before starting keeps a replay from leaving two Blinker loops running.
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
    /// Flashes the ready prompt, shown 0.1 s and hidden 0.2 s, checking onceReady only at the end
    /// of each cycle, so the prompt ends hidden.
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
        // The start tap also shows both hint labels. Rat1's colour is drawn first, so Rat2's draw
        // excludes it.
        if (!onceReady && InputX.GetMouseButtonDown(0) && !boardopen)
        {
            if (R1.Contains(InputX.mousePosition))
            {
                onceReady = true;
                level_failed = false;
                started_the_timer = true;
                HintOnRat1.GetComponent<Renderer>().enabled = true;
                HintOnRat1_shdw.GetComponent<Renderer>().enabled = true;
                GetRandomColor(HintOnRat1, HintOnRat1_shdw);
                HintOnRat2.GetComponent<Renderer>().enabled = true;
                HintOnRat2_shdw.GetComponent<Renderer>().enabled = true;
                GetRandomColor(HintOnRat2, HintOnRat2_shdw);
            }
        }
        // The clock runs only after the start tap and pauses while the hint board is open.
        if (started_the_timer && !boardopen)
        {
            Timer_value += Time.deltaTime;
            timer_string = Timer_value.ToString("f3");
            _Timer.text = timer_string;
            _Timer_shdw.text = timer_string;
        }
        // Timeout: the clock stops, the display is pinned to 50.000 and the failure text shows;
        // OneTimeCall stops this from repeating on later frames.
        if (Timer_value >= 50 && !OneTimeCall)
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
                GetComponent<AudioSource>().PlayOneShot(LevelFailedSound, 1);
            }
        }
        if (Timer_value < 50)
        {
            _Timer.text = timer_string;
            _Timer_shdw.text = timer_string;
        }
        // Escape goes to the handler that Back_no names, and each handler applies its own checks.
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
    /// Empties both slots with -1, no colour, so Stack must hold at least 2 entries.
    /// </summary>
    void ClearArray()
    {
        for (int i = 0; i < 2; i++)
        {
            Stack[i] = -1;
        }
    }
    /// <summary>
    /// Works only while input is enabled; it sets Back_no to 0 and reruns OnEnable for a fresh
    /// round.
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
    /// The colour buttons only record the chosen index and mark that a colour was picked. They work
    /// even before the start tap, and a later press replaces the earlier choice.
    /// </summary>
    public void Action_blue_TouchDown()
    {
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(RattyTap, 1);
        }
        OnceGameStart = true;
        colorNumber = 1;
    }
    public void Action_cyan_TouchDown()
    {
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(RattyTap, 1);
        }
        OnceGameStart = true;
        colorNumber = 4;
    }

    public void Action_green_TouchDown()
    {
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(RattyTap, 1);
        }
        OnceGameStart = true;
        colorNumber = 3;
    }

    public void Action_pink_TouchDown()
    {
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(RattyTap, 1);
        }
        OnceGameStart = true;
        colorNumber = 0;
    }

    public void Action_yellow_TouchDown()
    {
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(RattyTap, 1);
        }
        OnceGameStart = true;
        colorNumber = 2;
    }

    /// <summary>
    /// Accepted only after the start tap and a colour choice while the round is open. The colour in
    /// Stack[0] paints Rat1 and may complete the round; any other colour fails it, so choosing blue
    /// (1) when Stack[0] is 3 fails.
    /// </summary>
    public void Action_Rat1_TouchDown()
    {
        if (onceReady && OnceGameStart && !GameFinish)
        {
            if (colorNumber == Stack[0])
            {

                Rat1.GetComponent<Renderer>().material.mainTexture = RatImg[colorNumber];
                PaintedRats |= 1;
                CheckGameStatus();
                if (Home_script.SoundCount)
                {
                    GetComponent<AudioSource>().PlayOneShot(Ratty, 1);
                }
            }
            else
            {
                // This failure leaves OneTimeCall unset, but the stopped clock keeps Timer_value
                // below 50, so the timeout branch never runs afterwards.
                started_the_timer = false;
                Lvl_failed_textmesh.GetComponent<Renderer>().enabled = true;
                Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = true;
                GameFinish = true;
                if (Home_script.SoundCount)
                {
                    GetComponent<AudioSource>().PlayOneShot(LevelFailedSound, 1);
                }
            }
        }
    }

    /// <summary>
    /// Same rule as Action_Rat1_TouchDown, checked against Stack[1], and a match sets the 2 bit.
    /// </summary>
    public void Action_Rat2_TouchDown()
    {
        if (onceReady && OnceGameStart && !GameFinish)
        {
            if (colorNumber == Stack[1])
            {
                Rat2.GetComponent<Renderer>().material.mainTexture = RatImg[colorNumber];
                PaintedRats |= 2;

                CheckGameStatus();

                if (Home_script.SoundCount)
                {
                    GetComponent<AudioSource>().PlayOneShot(Ratty, 1);
                }
            }
            else
            {
                if (Home_script.SoundCount)
                {
                    GetComponent<AudioSource>().PlayOneShot(LevelFailedSound, 1);
                }
                started_the_timer = false;
                Lvl_failed_textmesh.GetComponent<Renderer>().enabled = true;
                Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = true;
                GameFinish = true;
            }
        }
    }

    /// <summary>
    /// Draws a colour not already in Stack, stores it in slot temp, advances temp and writes the
    /// translated colour name to both labels.
    /// </summary>
    private void GetRandomColor(TextMesh hint, TextMesh hint_shdw)
    {
        for (; ; )
        {
            // Reseeded from the clock on every try. Stack is cleared to -1, so any colour may be
            // drawn for Rat1, and the loop ends only once a colour is drawn that is not already in
            // Stack.
            UnityEngine.Random.seed = (int)System.DateTime.Now.Ticks;
            op = UnityEngine.Random.Range(0, 5);

            if (op != Stack[0] && op != Stack[1])
            {
                Stack[temp] = op;
                temp++;
                hint.text = PRIDALINLocalizationExtended.TranslateIfAvailable(ColorName[op]);
                hint_shdw.text = PRIDALINLocalizationExtended.TranslateIfAvailable(ColorName[op]);
                break;
            }
        }
    }
    /// <summary>
    /// Completes the round once both rats are painted. The clock stops first, so Timer_value holds
    /// the finishing time.
    /// </summary>
    void CheckGameStatus()
    {
        // Rat1 sets the 1 bit and Rat2 the 2 bit, so a rat tapped again counts only once.
        if (PaintedRats == 3)
        {
            started_the_timer = false;
            GameFinish = true;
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
            RefScript.MiniGame_26_Child.SetActive(false);
            RefScript.MenuChild.SetActive(true);
            enabled = false;
            RefScript.ScriptOfMenu.enabled = true;
            MenuScript.levelBoardNum = 4;
        }
    }
    /// <summary>
    /// Opens the hint board by animating it to z -3.5 and full scale over 0.5 s. Input stays
    /// blocked until stopboard runs 0.55 s later, just after the animation ends.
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
    /// clock resumes while input stays blocked until stopboard.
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
    /// s later.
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
        // Passed as milliseconds with the fraction kept, so 7.5 s gives 7500.
        float star_val = Timer_value * 1000;

        RefScript.ScriptOfScore.Star(star_val, 25, "star_prefs_game26", "score_prefs_game26");
    }

    /// <summary>
    /// Leaves the score screen for the menu. It ignores InputDisable and clears it, since
    /// Level_Completed left input locked.
    /// </summary>
    public void Action_MenuMainBtn()
    {
        if (Home_script.SoundCount)
        {
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
        }
        InputDisable = false;
        MainCamera.transform.localPosition = new Vector3(-100, 1, -10);
        RefScript.MiniGame_26_Child.SetActive(false);
        RefScript.ScoreChild.SetActive(false);
        RefScript.MenuChild.SetActive(true);
        RefScript.ScriptOfGame26.enabled = false;
        RefScript.ScriptOfMenu.enabled = true;
        MenuScript.levelBoardNum = 4;
    }

    /// <summary>
    /// Replays from the score screen. InputDisable is cleared first, because
    /// Action_Replay_TouchDown does nothing while it is set; the camera moves to x 750 and the
    /// score panel is hidden.
    /// </summary>
    public void Action_ResetMainBtn()
    {
        InputDisable = false;
        MainCamera.transform.localPosition = new Vector3(750, 1, -10);
        RefScript.ScoreChild.SetActive(false);
        Action_Replay_TouchDown();
    }
}
