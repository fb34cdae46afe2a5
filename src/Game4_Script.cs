/*
 * Runs a reaction mini-game: a mouse jumps back and forth on a looped animation and must be tapped
 * between 5 and 7 seconds after a start tap inside the rect from rectOriginal. Update advances the
 * clock, turns it red at 5 s and fails the round at 7 s. Action_Mice2_TouchDown fails a tap before
 * 5 s and otherwise completes the level, scoring the milliseconds past 5 s. LateUpdate mirrors the
 * mouse at each end of its path. Replay, OnEnable and OnDisable stop and rebuild the same three
 * animations from positions captured in Awake, and Back_no maps Escape to menu, score or hint
 * actions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PRIDALIN;

public class Game4_Script : MonoBehaviour
{

    public Camera MainCamera;
    public AllRefrence RefScript;
    public Transform circle_animate;
    public Transform mice_jumping;
    public Transform left_eye;
    public Transform right_eye;
    public PRIDALINAnimationCurve jumping_curve;
    public PRIDALINAnimationCurve eye_movement_curve;

    public TextMesh _Timer;
    public TextMesh Ready;
    public TextMesh Lvl_failed;

    // FOR SHADOW

    public TextMesh _Timer_shdw;
    public TextMesh Ready_shdw;
    public TextMesh Lvl_failed_shdw;
    // ENDS HERE

    public bool onceReady;
    public bool started_the_timer;
    /// <summary>
    /// Set every frame the clock runs and cleared in that same frame once Timer_value reaches 5, so
    /// it reads true only for taps before 5 s.
    /// </summary>
    public bool tapped_B4_5sec;

    public float Timer_value;
    public string timer_string = "0.000";
    /// <summary>
    /// Captured once in Awake and restored on every reset, so each round starts from the scene
    /// layout.
    /// </summary>
    public Vector3 Intial_pos_mice2;
    public Vector3 Intial_pos_left_eye;
    public Vector3 intial_pos_right_eye;

    public GameObject HintBoard;
    public Transform rectOriginal;
    Rect R1;
    bool boardopen;
    public PRIDALINAnimationCurve bc;

    public AudioClip BtnSound;
    public AudioClip RattyTap;
    public AudioClip LevelCompletedSound;
    public AudioClip LevelFailedSound;
    /// <summary>
    /// Keeps the 7 s failure from repeating each frame, since Timer_value stays at or above 7 after
    /// the clock stops; cleared by replay and OnEnable.
    /// </summary>
    bool OneTimeCall = false;
    /// <summary>
    /// Chooses which end of the path triggers the next flip in LateUpdate: true waits for x at or
    /// below 85.5, false for x at or above 95.
    /// </summary>
    public bool scale_change_direction = true;

    public TextMesh totalcointext;
    public TextMesh totalstartex;

    public bool InputDisable;
    public FramesAnimation mouse_1_frame;
    /// <summary>
    /// Escape target: 0 leaves for the menu, 1 leaves the score screen, 2 closes the hint board.
    /// </summary>
    private int Back_no;

    /// <summary>
    /// Awake runs before the first OnEnable, so the positions captured here are the scene layout
    /// and not a point along an animation.
    /// </summary>
    void Awake()
    {
        Animation2D.CacheAnimation2D(100000);
        Intial_pos_mice2 = mice_jumping.position;
        Intial_pos_left_eye = left_eye.position;
        intial_pos_right_eye = right_eye.position;
    }

    void Start()
    {

    }

    /// <summary>
    /// Rebuilds the round's scene. Each object's animations are stopped before its position is
    /// restored, so a running one cannot overwrite it, then the three looped animations restart.
    /// The mouse collider stays off until the start tap.
    /// </summary>
    void OnEnable()
    {
        Back_no = 0;
        PRIDALIN.Animation2D.CacheAnimation2D(100000);
        mouse_1_frame.StartAnimation();
        InputDisable = false;
        TouchDragManager.Instance.SetCamera(MainCamera);
        scoreboardcheck();
        boardopen = false;
        R1 = ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);

        OneTimeCall = false;

        Animation2D.StopAndRemoveAllAnimations(mice_jumping);
        mice_jumping.position = Intial_pos_mice2;

        Animation2D.StopAndRemoveAllAnimations(left_eye);
        left_eye.position = Intial_pos_left_eye;

        Animation2D.StopAndRemoveAllAnimations(right_eye);
        right_eye.position = intial_pos_right_eye;



        // The mouse animates toward (85, 0.5, -6) over 2 s; each eye has its own target on
        // eye_movement_curve with the same 2 s duration.
        Animation2D.DoAnimate(mice_jumping, new Vector3(85f, 0.5f, -6f), Animation2D.AnimationMode.Position, true, 0f, jumping_curve, 2f, Vector3.one);
        Animation2D.DoAnimate(left_eye, new Vector3(89.8112f, -1.20607f, -6.15516f), Animation2D.AnimationMode.Position, true, 0f, eye_movement_curve, 2f, Vector3.one);
        Animation2D.DoAnimate(right_eye, new Vector3(90.05838f, -1.064888f, -6.159846f), Animation2D.AnimationMode.Position, true, 0f, eye_movement_curve, 2f, Vector3.one);

        mice_jumping.GetComponent<Collider>().enabled = false;

        // Shows the current Timer_value; ResetRound zeroes it before calling here, so the text
        // reads 0.000.
        timer_string = Timer_value.ToString("f3");
        _Timer.text = timer_string;

        // FOR SHADOW
        _Timer_shdw.text = timer_string;
        // ENDS HERE

        StopAllCoroutines();
        // StopAllCoroutines above removes the Blinker that ResetRound started just before, so only
        // one instance remains.
        StartCoroutine("Blinker");

    }

    void scoreboardcheck()
    {
        totalcointext.text = ScoreMain.TotalCoin.ToString();
        totalstartex.text = ScoreMain.TotalStar.ToString();
    }

    /// <summary>
    /// Flashes Ready 0.1 s on and 0.2 s off until the start tap, and exits with both meshes hidden.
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
        circle_animate.Rotate(0, 0, 0.1f);

        // The start tap also turns on the mouse collider, so taps before it cannot reach
        // Action_Mice2_TouchDown.
        if (onceReady == false && InputX.GetMouseButtonDown(0) && boardopen == false && R1.Contains(InputX.mousePosition))
        {
            onceReady = true;
            started_the_timer = true;
            mice_jumping.GetComponent<Collider>().enabled = true;
        }

        // The clock runs only while the board is closed.
        if (started_the_timer == true && boardopen == false)
        {
            Timer_value = Timer_value + Time.deltaTime;
            timer_string = Timer_value.ToString("f3");
            _Timer.text = timer_string;

            // FOR SHADOW
            _Timer_shdw.text = timer_string;
            // ENDS HERE
            tapped_B4_5sec = true;
        }
        // Runs after the clock step, so on the frame the clock reaches 5 s the flag set above is
        // cleared at once; the red timer marks when a tap counts.
        if (Timer_value >= 5f)
        {
            tapped_B4_5sec = false;
            _Timer.color = Color.red;
        }
        // At 7 s without a tap the round fails once. The text is pinned to 7.000 even if the last
        // step overshot, for example 6.995 plus 0.016 gives 7.011. The collider and all three
        // animations stop.
        if (Timer_value >= 7f && OneTimeCall == false)
        {
            started_the_timer = false;
            _Timer.text = "7.000";
            _Timer_shdw.text = "7.000";
            mice_jumping.GetComponent<Collider>().enabled = false;
            Lvl_failed.GetComponent<Renderer>().enabled = true;
           
            // FOR SHADOW
            Lvl_failed_shdw.GetComponent<Renderer>().enabled = true;
            // ENDS HERE

            Animation2D.StopAndRemoveAllAnimations(mice_jumping);
            Animation2D.StopAndRemoveAllAnimations(left_eye);
            Animation2D.StopAndRemoveAllAnimations(right_eye);
            OneTimeCall = true;
            if (Home_script.SoundCount == true)
            {
                GetComponent<AudioSource>().PlayOneShot(LevelFailedSound, 1f);
            }
        }
        // Below 7 s the text follows timer_string every frame; from 7 s on it keeps the pinned
        // 7.000.
        if (Timer_value < 7)
        {
            _Timer.text = timer_string;
            _Timer_shdw.text = timer_string;
        }

        // Action_Close needs InputDisable false, so Escape while the board is still opening does
        // nothing.
        if (InputX.GetKeyUp(KeyCode.Escape))
        {
         if(Back_no == 0)
            {
                Action_Menu_TouchDown();

            }
            else if(Back_no == 1)
            {
                Action_MenuMainBtn();
            }
            else if(Back_no == 2)
            {
                Action_Close();
            }
        }
    }

    /// <summary>
    /// Mirrors the mouse by flipping the sign of its x scale at x 85.5 and at x 95. The flag lets
    /// each end flip once per pass, so the 95 threshold must lie on the way back toward
    /// Intial_pos_mice2 or later flips stop.
    /// </summary>
    void LateUpdate()
    {
       
        if (mice_jumping.position.x <= 85.5f && scale_change_direction == true)
        {
            scale_change_direction = false;
            mice_jumping.localScale = new Vector3(2.5f, 2.5f, 2.5f);
        }
        if (mice_jumping.position.x >= 95f && scale_change_direction == false)
        {
            scale_change_direction = true;
            mice_jumping.localScale = new Vector3(-2.5f, 2.5f, 2.5f);
        }
    }
    /// <summary>
    /// A tap while tapped_B4_5sec is true, which means before 5 s, fails the round. Any other tap
    /// plays the tap sound, stops the clock and completes the level.
    /// </summary>
    public void Action_Mice2_TouchDown()
    {

        if (tapped_B4_5sec == true)
        {
            tapped_B4_5sec = false;
            Lvl_failed.GetComponent<Renderer>().enabled = true;
            
            // FOR SHADOW
            Lvl_failed_shdw.GetComponent<Renderer>().enabled = true;
            // ENDS HERE

            started_the_timer = false;
            Animation2D.StopAndRemoveAllAnimations(mice_jumping);
            Animation2D.StopAndRemoveAllAnimations(left_eye);
            Animation2D.StopAndRemoveAllAnimations(right_eye);
            mice_jumping.GetComponent<Collider>().enabled = false;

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
            started_the_timer = false;
            Level_Completed();
            

            Animation2D.StopAndRemoveAllAnimations(mice_jumping);
            Animation2D.StopAndRemoveAllAnimations(left_eye);
            Animation2D.StopAndRemoveAllAnimations(right_eye);
        }
    }
    
    /// <summary>
    /// Restarts only when input is not blocked. Each object's animation is stopped before its
    /// position is restored and its loop restarted, and OneTimeCall is cleared so the 7 s failure
    /// can fire again.
    /// </summary>
    public void Action_Replay_TouchDown()
    {
        if (InputDisable == false)
        {
            Back_no = 0;

            Animation2D.StopAndRemoveAllAnimations(mice_jumping);
            mice_jumping.position = Intial_pos_mice2;
            // Scale is reset to match scale_change_direction = true, which ResetRound sets, so the next
            // flip is at the left end.
            mice_jumping.localScale = new Vector3(-2.5f, 2.5f, 2.5f);
            Animation2D.DoAnimate(mice_jumping, new Vector3(85f, 0.5f, -6f), Animation2D.AnimationMode.Position, true, 0f, jumping_curve, 2f, Vector3.one);

            Animation2D.StopAndRemoveAllAnimations(left_eye);
            left_eye.position = Intial_pos_left_eye;
            Animation2D.DoAnimate(left_eye, new Vector3(89.8112f, -1.20607f, -6.15516f), Animation2D.AnimationMode.Position, true, 0f, eye_movement_curve, 2f, Vector3.one);

            Animation2D.StopAndRemoveAllAnimations(right_eye);
            right_eye.position = intial_pos_right_eye;
            Animation2D.DoAnimate(right_eye, new Vector3(90.05838f, -1.064888f, -6.159846f), Animation2D.AnimationMode.Position, true, 0f, eye_movement_curve, 2f, Vector3.one);
            OneTimeCall = false;

            if (Home_script.SoundCount == true)
            {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
            }

            // ResetRound ends by calling OnEnable, which resets the animations and positions a second
            // time and restarts the blinker.
            ResetRound();
        }
    }
    /// <summary>
    /// Clears the round flags, stops the frame animation that OnEnable restarts, and resets the
    /// clock text, red colour and value; Timer_value must be zero before OnEnable formats it.
    /// </summary>
    void ResetRound()
    {
        InputDisable = false;
        scoreboardcheck();
        onceReady = false;
        started_the_timer = false;
        tapped_B4_5sec = false;
        scale_change_direction = true;

        mouse_1_frame.StopAnimation();

        timer_string = "0.000";
        _Timer.text = timer_string;
        _Timer_shdw.text = timer_string;
        _Timer.color = Color.black;
        Timer_value = 0;

        Lvl_failed.GetComponent<Renderer>().enabled = false;

        // FOR SHADOW
        Lvl_failed_shdw.GetComponent<Renderer>().enabled = false;
        // ENDS HERE
        StartCoroutine("Blinker");
        OnEnable();
    }
    /// <summary>
    /// The replay path is skipped while InputDisable is set, but the stops and position restores
    /// below run either way.
    /// </summary>
    void OnDisable()
    {
        Action_Replay_TouchDown();

        Animation2D.StopAndRemoveAllAnimations(mice_jumping);
        mice_jumping.position = Intial_pos_mice2;
        
        Animation2D.StopAndRemoveAllAnimations(left_eye);
        left_eye.position = Intial_pos_left_eye;

        Animation2D.StopAndRemoveAllAnimations(right_eye);
        right_eye.position = intial_pos_right_eye;

        // The replay above ran OnEnable, which restarted the frame animation and the blinker.
        mouse_1_frame.StopAnimation();
        StopCoroutine("Blinker");
    }
    /// <summary>
    /// Plays the button sound, then switches to the menu; setting enabled to false runs OnDisable,
    /// which resets the round.
    /// </summary>
    public void Action_Menu_TouchDown()
    {
        if (InputDisable == false)
        {
            if (Home_script.SoundCount == true)
            {
                GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
            }
            MainCamera.transform.localPosition = new Vector3(-100, 1, -10);
            RefScript.MiniGame_4_Child.SetActive(false);
            RefScript.MenuChild.SetActive(true);

            enabled = false;
            RefScript.ScriptOfMenu.enabled = true;
            MenuScript.levelBoardNum = 1;
        }
    }

    /// <summary>
    /// Opens the hint board over 0.5 s, with z moving to -3.5 and scale growing to 1. Input stays
    /// blocked until stopboard runs at 0.55 s.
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
    /// Reverse of opening: z to 3.5, scale to 0. boardopen is cleared at the start, so a running
    /// clock resumes while the board shrinks.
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
    /// Escape now leads to the menu. The score is the time past the 5 s mark in whole milliseconds:
    /// 5.4237 s gives 423.7, truncated to 423, and is passed to Star with this game's two key
    /// names.
    /// </summary>
    void levelcompletesounds()
    {
        Back_no = 1;
        if (Home_script.SoundCount == true)
        {
            GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1f);
        }
        MainCamera.transform.localPosition = new Vector3(-300f, 1f, -10f);

        float time_after_5s = Timer_value;
        time_after_5s = (time_after_5s - 5) * 1000;
        int milliseconds = (int)time_after_5s;
        RefScript.ScriptOfScore.Star(milliseconds, 3, "star_prefs_game4", "score_prefs_game4");
    }


    /// <summary>
    /// Clearing InputDisable, which Level_Completed left set, lets Action_Replay_TouchDown pass its
    /// guard when this component's OnDisable runs.
    /// </summary>
    public void Action_MenuMainBtn()
    {

        InputDisable = false;
        MainCamera.transform.localPosition = new Vector3(-100f, 1f, -10f);


        RefScript.MiniGame_4_Child.SetActive(false);
        RefScript.ScoreChild.SetActive(false);
        RefScript.MenuChild.SetActive(true);

        RefScript.ScriptOfGame4.enabled = false;
        RefScript.ScriptOfMenu.enabled = true;
        MenuScript.levelBoardNum = 1;
    }

    /// <summary>
    /// Clears the input block left by Level_Completed so the replay guard passes, moves the camera
    /// to x 90 and hides the score panel before replaying.
    /// </summary>
    public void Action_ResetMainBtn()
    {

        InputDisable = false;
        MainCamera.transform.localPosition = new Vector3(90f, 1f, -10f);

        RefScript.ScoreChild.SetActive(false);
        Action_Replay_TouchDown();
    }
}
