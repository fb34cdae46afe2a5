/*
 * Runs the level-select menu: four boards of levels sit side by side under Level, and a horizontal
 * swipe slides them 15 units at a time while the static levelBoardNum tracks which board is shown.
 * Update records a press inside rr, and getpos reads the pointer 0.05 seconds later to decide the
 * swipe direction; Cor1 and Cor2 then animate the slide and block input while it runs. Each time
 * the menu is enabled, OnEnable snaps to the saved board, refreshes the overlays on locked boards,
 * the coin and star totals and each level button's stars. Action_N moves the camera to a level,
 * switches this script off and records the board to show on return.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class MenuScript : MonoBehaviour
{

    /// <summary>
    /// Easing curve passed to every board slide in Cor1 and Cor2.
    /// </summary>
    public PRIDALINAnimationCurve ac;
    public Camera maincamera;
    public AllRefrence RefScript;
    public Transform rectorg; // Gameobject Obj used for making size of rect which can r roughly equal to the size of obj.
    /// <summary>
    /// Screen-space rectangle built in Start from rectorg; a press starts a swipe only when it
    /// lands inside it.
    /// </summary>
    Rect rr = new Rect(); // Make Rect.
    /// <summary>
    /// Board indicators, one per board; Update shows only cheese[levelBoardNum - 1], so at least
    /// four entries are needed.
    /// </summary>
    public GameObject[] cheese;
    public TextMesh totalcointext;
    public TextMesh totalstartex;

    public Transform Level; // Parent obj whose move will make level board transition effet r def.

    /// <summary>
    /// pos1 is the pointer position when the press began and pos2 the position 0.05 seconds later,
    /// when getpos runs.
    /// </summary>
    Vector2 pos1, pos2;
    /// <summary>
    /// pos1.x minus pos2.x; positive when the pointer moved left.
    /// </summary>
    float dist;
    /// <summary>
    /// Static, so it survives this script being disabled while a level plays; valid values are 1 to
    /// 4, and board n sits at Level x = -15 * (n - 1).
    /// </summary>
    static public int levelBoardNum; // Which board to show.
    /// <summary>
    /// True only between a press inside rr and its release; getpos ignores the swipe once it is
    /// false.
    /// </summary>
    public bool scrolling = false;
    /// <summary>
    /// Blocks new swipes while a slide runs and for two seconds after the menu is enabled.
    /// </summary>
    public bool inputDisable = false;
    public AudioClip BtnSound;

    /// <summary>
    /// Overlays covering boards 2, 3 and 4; each is hidden once its board is bought or its saved
    /// unlock value is found.
    /// </summary>
    public GameObject Transparent2;
    public GameObject Transparent3;
    public GameObject Transparent4;


    /// <summary>
    /// Reset to 0 each time the menu is enabled.
    /// </summary>
    static public int levelNo;
    /// <summary>
    /// 0 while the menu is showing; set to the chosen level's number, 1 to 32, by Action_1 to
    /// Action_32.
    /// </summary>
    static public int LevelPlayingNumber;

    [System.Serializable]
    public class Star_level
    {
        /// <summary>
        /// Star objects for one level button; checkStarsOfButton indexes entries 0 to 4, so five
        /// are needed.
        /// </summary>
        public GameObject[] _star_star;
    }

    /// <summary>
    /// One entry per level, indexed by level number minus one; checkStarsOfButton reads indices 0
    /// to 31.
    /// </summary>
    public Star_level[] GameNo;
    void Awake()
    {
        // Unity calls Awake before the first OnEnable, so the first menu shown always opens on
        // board 1.
        levelBoardNum = 1;
        checkscroll();
    }

    void Start()
    {
        // Start runs after the first OnEnable, so this puts Level back at board 1, which matches
        // levelBoardNum set in Awake.
        Level.localPosition = Vector3.zero;
        // rr must exist before a press can be tested against it; until Start runs it is the empty
        // Rect and contains nothing.
        rr = ScreenX.FindRectFromQuad(rectorg, maincamera);
    }

    //Unlock level portal transparent
    void checkUnlockLevels()
    {
        //Game 2
        if (PlayerPrefs.HasKey("Transparent2"))
        {
            // A board's overlay changes only when its key is saved; with no key it keeps whatever
            // active state it had in the scene.
            int unlockCode;
            PlayerPrefsX.GetInt("Transparent2", out unlockCode);
            // 222 is the value Action_Unlock2 saves; any other stored value shows the overlay
            // again.
            if (unlockCode == 222)
            {
                Transparent2.SetActive(false);
            }
            else
            {
                Transparent2.SetActive(true);
            }
        }

        //Game 3
        if (PlayerPrefs.HasKey("Transparent3"))
        {
            int unlockCode;
            PlayerPrefsX.GetInt("Transparent3", out unlockCode);
            // Matches the value saved by Action_Unlock3.
            if (unlockCode == 333)
            {
                Transparent3.SetActive(false);
            }
            else
            {
                Transparent3.SetActive(true);
            }
        }

        //Game 4
        if (PlayerPrefs.HasKey("Transparent4"))
        {
            int unlockCode;
            PlayerPrefsX.GetInt("Transparent4", out unlockCode);
            // Matches the value saved by Action_Unlock4.
            if (unlockCode == 444)
            {
                Transparent4.SetActive(false);
            }
            else
            {
                Transparent4.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Copies the shared coin and star totals into the two text meshes; called on enable and after
    /// each purchase.
    /// </summary>
    void scoreboardcheck()
    {
        totalcointext.text = ScoreMain.TotalCoin.ToString();
        totalstartex.text = ScoreMain.TotalStar.ToString();
    }

    /// <summary>
    /// Runs each time the menu is switched back on, including after Action_Home or the end of a
    /// level, so every display is rebuilt from saved data here.
    /// </summary>
    void OnEnable()
    {

        // Snaps Level to the board stored in the static levelBoardNum, which an Action_N call may
        // have changed before the menu was disabled.
        checkscroll();
        checkUnlockLevels(); //Unlock level portal transparent
        scoreboardcheck();
        levelNo = 0;
        // Clears a press that was still held when the menu was last disabled.
        scrolling = false;
        // Keeps swipes off for the first two seconds after the menu appears.
        StartCoroutine(scrollstartnow());
        checkStarsOfButton();
        LevelPlayingNumber = 0;
        PRIDALIN.Ads.PRIDALINAdmanager.Instance.StartInterstitial();
    }

    /// <summary>
    /// Holds inputDisable true for two seconds; getpos refuses to start a slide while it is set.
    /// </summary>
    IEnumerator scrollstartnow()
    {
        inputDisable = true;
        yield return new WaitForSeconds(2.0f);
        inputDisable = false;
    }


    /// <summary>
    /// For levels 1 to 32, shows as many stars as the saved count for that level and hides the rest
    /// out of five.
    /// </summary>
    void checkStarsOfButton()
    {
        for (int i = 0; i < 32; i++)
        {
            int levelReached = 0; // All buttons level reached are 0 with for loop.
            int firstnum = i + 1;
            // Keys run from star_prefs_game1 to star_prefs_game32, one per level button.
            if (PlayerPrefs.HasKey("star_prefs_game" + firstnum.ToString())) // Check int from memory.
            {
                PlayerPrefsX.GetInt("star_prefs_game" + firstnum.ToString(), out levelReached); // Set int value into variable.
                for (int s = 0; s < levelReached; s++)
                {
                    GameNo[i]._star_star[s].SetActive(true); // Show level stars according to int.
                }
            }
            else
            {
                levelReached = 0;
            }
            // Example: a saved count of 3 turns stars 0 to 2 on in the loop above and stars 3 and
            // 4 off here; with no key all five are turned off.
            for (int s = levelReached; s < 5; s++)
            {
                GameNo[i]._star_star[s].SetActive(false); // Hide the remaining stars.
            }
        }
    }
    /// <summary>
    /// Called once by Invoke 0.05 seconds after a press inside rr, so each press is judged by how
    /// far the pointer moved in that time.
    /// </summary>
    void getpos()
    {
        pos2 = InputX.mousePosition;
        // Example: pressed at x 300 and at x 250 by now gives dist 50, a swipe left that moves to
        // the next board.
        dist = pos1.x - pos2.x;

        // If the button was released within 0.05 seconds, scrolling is already false and no slide
        // starts.
        if (scrolling && !inputDisable)
        {
            // A dist between -1 and 1 is treated as a tap and moves nothing; board 4 cannot move
            // further right and board 1 further left.
            if (dist > 1.0f && levelBoardNum < 4)
            {
                // String-based start and stop are paired so the opposite slide can be stopped by
                // name before this one begins.
                StopCoroutine("Cor2");
                StartCoroutine("Cor1");
            }
            if (dist < -1.0f && levelBoardNum > 1)
            {
                StopCoroutine("Cor1");
                StartCoroutine("Cor2");
            }
        }

    }


    /// <summary>
    /// Slides the boards one step left to show the next board.
    /// </summary>
    IEnumerator Cor1()
    {
        inputDisable = true;
        Animation2D.StopAndRemoveAllAnimations(Level);
        // The target is 15 units left of Level's current local position, the same spacing
        // checkscroll uses between boards.
        Animation2D.DoAnimate(Level, new Vector3(Level.localPosition.x - 15f, Level.localPosition.y, Level.localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f, new Vector3(1f, 1f, 1f));  //Board of Show
        // The count changes at once, so Update switches the indicator at the start of the slide
        // rather than at its end.
        levelBoardNum++;
        // A little longer than the 0.5 passed to DoAnimate, so new swipes stay blocked until the
        // slide has had time to finish.
        yield return new WaitForSeconds(0.6f);
        inputDisable = false;
    }
    /// <summary>
    /// Mirror of Cor1: slides the boards 15 units right and goes back one board.
    /// </summary>
    IEnumerator Cor2()
    {
        inputDisable = true;
        Animation2D.StopAndRemoveAllAnimations(Level);
        Animation2D.DoAnimate(Level, new Vector3(Level.localPosition.x + 15f, Level.localPosition.y, Level.localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f, new Vector3(1f, 1f, 1f));  //Board of Show
        levelBoardNum--;
        yield return new WaitForSeconds(0.6f);
        inputDisable = false;
    }

    void Update()
    {
        // Called every frame with the menu camera before this script reads the pointer.
        this.ProcessInput(maincamera);


        if (InputX.GetMouseButtonDown(0))
        {
            // Only presses inside rr start a swipe; presses elsewhere leave scrolling unchanged.
            if (rr.Contains(InputX.mousePosition))
            {
                scrolling = true;
                pos1 = InputX.mousePosition;
                // The delay gives the pointer time to move before getpos compares positions.
                Invoke("getpos", 0.05f);
            }

        }
        // Releasing ends the swipe, so a getpos still pending finds scrolling false and does
        // nothing.
        if (InputX.GetMouseButtonUp(0))
        {
            scrolling = false;
            dist = 0;
        }

        // Shows only the indicator for the current board; a value outside 1 to 4 leaves all four
        // as they were.
        switch (levelBoardNum)
        {
            case 1:
                cheese[0].SetActive(true);
                cheese[1].SetActive(false);
                cheese[2].SetActive(false);
                cheese[3].SetActive(false);
                break;
            case 2:
                cheese[0].SetActive(false);
                cheese[1].SetActive(true);
                cheese[2].SetActive(false);
                cheese[3].SetActive(false);
                break;
            case 3:
                cheese[0].SetActive(false);
                cheese[1].SetActive(false);
                cheese[2].SetActive(true);
                cheese[3].SetActive(false);
                break;
            case 4:
                cheese[0].SetActive(false);
                cheese[1].SetActive(false);
                cheese[2].SetActive(false);
                cheese[3].SetActive(true);
                break;
        }


        // Escape does the same as the home button.
        if (InputX.GetKeyUp(KeyCode.Escape))
        {
            Action_Home();

        }

    }
    /// <summary>
    /// Stops any slide and places Level directly on the board in levelBoardNum, with no animation.
    /// </summary>
    void checkscroll()
    {
        // Stopping by name works because Cor1 and Cor2 are only started by name.
        StopCoroutine("Cor1");
        StopCoroutine("Cor2");
        // The stopped move can no longer clear the input block it set, so it is cleared here.
        inputDisable = false;

        // Board n goes to x = -15 * (n - 1): 0, -15, -30, -45; any value other than 1, 2 or 3
        // lands on -45.
        if (levelBoardNum == 1)
        {
            Level.localPosition = new Vector3(0, Level.localPosition.y, Level.localPosition.z);

        }
        else if (levelBoardNum == 2)
        {
            Level.localPosition = new Vector3(-15, Level.localPosition.y, Level.localPosition.z);

        }
        else if (levelBoardNum == 3)
        {
            Level.localPosition = new Vector3(-30, Level.localPosition.y, Level.localPosition.z);

        }
        else
        {
            Level.localPosition = new Vector3(-45, Level.localPosition.y, Level.localPosition.z);

        }
    }

    /// <summary>
    /// Leaves levelBoardNum unchanged, so the menu reopens on the same board.
    /// </summary>
    public void Action_Home()
    {
        // Home_script.SoundCount is read as the sound on/off switch before each button click
        // sound.
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        // The camera is moved to the home screen at x -200 instead of switching cameras.
        maincamera.transform.localPosition = new Vector3(-200, 1, -10);
        RefScript.HomeChild.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        // Turning this script off stops Update here; the home script is switched on next so one of
        // the two handles input.
        enabled = false;
        RefScript.ScriptOfHome.enabled = true;
    }

    /// <summary>
    /// Each Action_N follows the same order: click sound, camera to the level's x position, that
    /// level's object on, menu off, this script off, the level's script on.
    /// </summary>
    public void Action_1()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(0, 1, -10);
        RefScript.MiniGame_1_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame1.enabled = true;

        // Level 1 is on board 1; storing it in the static field and snapping now means the menu
        // reopens on this board when it is enabled again.
        levelBoardNum = 1;
        checkscroll();
        // Records which level is being played.
        LevelPlayingNumber = 1;
    }
    public void Action_2()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(30, 1, -10);
        RefScript.MiniGame_2_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame2.enabled = true;

        levelBoardNum = 1;
        checkscroll();
        LevelPlayingNumber = 2;
    }
    public void Action_3()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(60, 1, -10);
        RefScript.MiniGame_3_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame3.enabled = true;

        levelBoardNum = 1;
        checkscroll();
        LevelPlayingNumber = 3;
    }
    public void Action_4()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(90, 1, -10);
        RefScript.MiniGame_4_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame4.enabled = true;

        levelBoardNum = 1;
        checkscroll();
        LevelPlayingNumber = 4;
    }
    public void Action_5()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(120, 1, -10);
        RefScript.MiniGame_5_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame5.enabled = true;

        levelBoardNum = 1;
        checkscroll();
        LevelPlayingNumber = 5;
    }
    public void Action_6()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(150, 1, -10);
        RefScript.MiniGame_6_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame6.enabled = true;

        levelBoardNum = 1;
        checkscroll();
        LevelPlayingNumber = 6;
    }
    public void Action_7()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(180, 1, -10);
        RefScript.MiniGame_7_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame7.enabled = true;

        levelBoardNum = 1;
        checkscroll();
        LevelPlayingNumber = 7;
    }
    public void Action_8()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(210, 1, -10);
        RefScript.MiniGame_8_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame8.enabled = true;

        levelBoardNum = 1;
        checkscroll();
        LevelPlayingNumber = 8;
    }
    public void Action_9()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(227, 1, -10);
        RefScript.MiniGame_9_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame9.enabled = true;

        // Levels 9 to 16 belong to board 2, eight levels per board.
        levelBoardNum = 2;
        checkscroll();
        LevelPlayingNumber = 9;
    }
    public void Action_10()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(270, 1, -10);
        RefScript.MiniGame_10_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame10.enabled = true;

        levelBoardNum = 2;
        checkscroll();
        LevelPlayingNumber = 10;
    }
    public void Action_11()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(300, 1, -10);
        RefScript.MiniGame_11_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame11.enabled = true;

        levelBoardNum = 2;
        checkscroll();
        LevelPlayingNumber = 11;
    }
    public void Action_12()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(330, 1, -10);
        RefScript.MiniGame_12_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame12.enabled = true;

        levelBoardNum = 2;
        checkscroll();
        LevelPlayingNumber = 12;
    }

    public void Action_13()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(360, 1, -10);
        RefScript.MiniGame_13_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame13.enabled = true;

        levelBoardNum = 2;
        checkscroll();
        LevelPlayingNumber = 13;
    }
    public void Action_14()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(390, 1, -10);
        RefScript.MiniGame_14_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame14.enabled = true;

        levelBoardNum = 2;
        checkscroll();
        LevelPlayingNumber = 14;
    }
    public void Action_15()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(420, 1, -10);
        RefScript.MiniGame_15_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame15.enabled = true;

        levelBoardNum = 2;
        checkscroll();
        LevelPlayingNumber = 15;
    }
    public void Action_16()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(450, 1, -10);
        RefScript.MiniGame_16_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame16.enabled = true;

        levelBoardNum = 2;
        checkscroll();
        LevelPlayingNumber = 16;
    }

    public void Action_17()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(480, 1, -10);
        RefScript.MiniGame_17_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame17.enabled = true;

        // Levels 17 to 24 belong to board 3.
        levelBoardNum = 3;
        checkscroll();
        LevelPlayingNumber = 17;
    }
    public void Action_18()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(510, 1, -10);
        RefScript.MiniGame_18_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame18.enabled = true;

        levelBoardNum = 3;
        checkscroll();
        LevelPlayingNumber = 18;
    }
    public void Action_19()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(540, 1, -10);
        RefScript.MiniGame_19_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame19.enabled = true;

        levelBoardNum = 3;
        checkscroll();
        LevelPlayingNumber = 19;
    }

    public void Action_20()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(570, 1, -10);
        RefScript.MiniGame_20_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame20.enabled = true;

        levelBoardNum = 3;
        checkscroll();
        LevelPlayingNumber = 20;
    }
    public void Action_21()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(600, 1, -10);
        RefScript.MiniGame_21_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame21.enabled = true;

        levelBoardNum = 3;
        checkscroll();
        LevelPlayingNumber = 21;
    }
    public void Action_22()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(630, 1, -10);
        RefScript.MiniGame_22_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame22.enabled = true;

        levelBoardNum = 3;
        checkscroll();
        LevelPlayingNumber = 22;
    }
    public void Action_23()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(660, 1, -10);
        RefScript.MiniGame_23_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame23.enabled = true;

        levelBoardNum = 3;
        checkscroll();
        LevelPlayingNumber = 23;
    }
    public void Action_24()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(690, 1, -10);
        RefScript.MiniGame_24_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame24.enabled = true;

        levelBoardNum = 3;
        checkscroll();
        LevelPlayingNumber = 24;
    }
    public void Action_25()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(720, 1, -10);
        RefScript.MiniGame_25_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame25.enabled = true;

        // Levels 25 to 32 belong to board 4.
        levelBoardNum = 4;
        checkscroll();
        LevelPlayingNumber = 25;
    }
    public void Action_26()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(750, 1, -10);
        RefScript.MiniGame_26_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame26.enabled = true;

        levelBoardNum = 4;
        checkscroll();
        LevelPlayingNumber = 26;
    }
    public void Action_27()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(780, 1, -10);
        RefScript.MiniGame_27_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame27.enabled = true;

        levelBoardNum = 4;
        checkscroll();
        LevelPlayingNumber = 27;
    }
    public void Action_28()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(810, 1, -10);
        RefScript.MiniGame_28_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame28.enabled = true;

        levelBoardNum = 4;
        checkscroll();
        LevelPlayingNumber = 28;
    }
    public void Action_29()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(840, 1, -10);
        RefScript.MiniGame_29_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame29.enabled = true;

        levelBoardNum = 4;
        checkscroll();
        LevelPlayingNumber = 29;
    }
    public void Action_30()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(900, 1, -10);
        RefScript.MiniGame_30_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame30.enabled = true;

        levelBoardNum = 4;
        checkscroll();
        LevelPlayingNumber = 30;
    }
    public void Action_31()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(930, 1, -10);
        RefScript.MiniGame_31_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame31.enabled = true;

        levelBoardNum = 4;
        checkscroll();
        LevelPlayingNumber = 31;
    }
    public void Action_32()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        maincamera.transform.localPosition = new Vector3(960, 1, -10);
        RefScript.MiniGame_32_Child.SetActive(true);
        RefScript.MenuChild.SetActive(false);
        enabled = false;
        RefScript.ScriptOfGame32.enabled = true;

        levelBoardNum = 4;
        checkscroll();
        LevelPlayingNumber = 32;
    }

    /// <summary>
    /// Buys board 2 for 500 coins; with fewer coins only the click sound plays and nothing changes.
    /// </summary>
    public void Action_Unlock2()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        if (ScoreMain.TotalCoin >= 500)
        {
            Transparent2.SetActive(false);
            // Example: 740 coins become 240; the new total is saved and shown before the unlock
            // value is written.
            ScoreMain.TotalCoin -= 500;
            PlayerPrefsX.SetInt("TotalCoinPrefx", ScoreMain.TotalCoin);
            PlayerPrefsX.Save();
            scoreboardcheck();
            // checkUnlockLevels hides the overlay on later visits only when it reads back this
            // exact value.
            PlayerPrefsX.SetInt("Transparent2", 222);
            PlayerPrefsX.Save();
            // Jumps straight to the board just bought.
            levelBoardNum = 2;
            checkscroll();
        }
    }

    /// <summary>
    /// Same as Action_Unlock2 for board 3, saving 333 as the unlock value.
    /// </summary>
    public void Action_Unlock3()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        if (ScoreMain.TotalCoin >= 500)
        {
            Transparent3.SetActive(false);
            ScoreMain.TotalCoin -= 500;
            PlayerPrefsX.SetInt("TotalCoinPrefx", ScoreMain.TotalCoin);
            PlayerPrefsX.Save();
            scoreboardcheck();
            PlayerPrefsX.SetInt("Transparent3", 333);
            PlayerPrefsX.Save();
            levelBoardNum = 3;
            checkscroll();
        }
    }

    /// <summary>
    /// Same as Action_Unlock2 for board 4, saving 444 as the unlock value.
    /// </summary>
    public void Action_Unlock4()
    {
        if (Home_script.SoundCount)
            GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);
        if (ScoreMain.TotalCoin >= 500)
        {
            Transparent4.SetActive(false);
            ScoreMain.TotalCoin -= 500;
            PlayerPrefsX.SetInt("TotalCoinPrefx", ScoreMain.TotalCoin);
            PlayerPrefsX.Save();
            scoreboardcheck();
            PlayerPrefsX.SetInt("Transparent4", 444);
            PlayerPrefsX.Save();
            levelBoardNum = 4;
            checkscroll();
        }
    }

}
