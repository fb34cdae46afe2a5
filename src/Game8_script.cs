/*
 * Runs a ten-second true-or-false addition drill. The first tap on the start area shows two
 * operands from 1 to 10 and a proposed sum that is either right or off by 1 to 3. Each True or
 * False press scores the guess and draws a new question. Update handles the start tap, the Escape
 * key, the running timer and the timeout, which locks input and hands the correct-answer count to
 * the score screen. ResetRound returns every field and label to its pre-start state and restarts
 * the Ready blinker.
 */
using UnityEngine;
using System.Collections;
using System;
using PRIDALIN;

public class Game8_script : MonoBehaviour
{
	public Camera MainCamera;
    public AllRefrence RefScript;
	public string timer_string="0.000";
	public Transform circle_animate;
	public TextMesh _Timer;
	public TextMesh Ready;
	public TextMesh Number1;
	public TextMesh Number2;
	public TextMesh Addition_ans;
	public TextMesh Correct_ans;
	public TextMesh _Timer_shdw;
	public TextMesh Ready_shdw;
	public TextMesh Number1_shdw;
	public TextMesh Number2_shdw;
	public TextMesh Addition_ans_shdw;
	public TextMesh Correct_ans_shdw;
	/// <summary>
	/// Set by the first tap of a round and cleared only by ResetRound; while it is false, Blinker
	/// keeps running and Action_True and Action_False return early.
	/// </summary>
	public bool onceReady;
	public bool started_the_timer;
	public bool correct_ans_generated;
	public int random_number_1_int;
	public int random_number_2_int;
	public int random_ans_int;
	/// <summary>
	/// Running score for the round. Decrements stop at 0, and the final value is passed to the
	/// score screen at timeout.
	/// </summary>
	public int correct_ans_counter_inc_dec;
	public int selector;
	public int to_add_or_to_sub;
	public float Timer_value;
	public string number1_string;
	public string number2_string;
	public string ans_string;
	public string no_of_correct_ans_string;
	public Collider True_button;
	public Collider False_button;
	public GameObject HintBoard;
	public Transform rectOriginal;
	/// <summary>
	/// Screen-space rect of rectOriginal as seen by MainCamera, taken once per OnEnable, so it
	/// matches the camera position at that moment.
	/// </summary>
	private Rect R1;
	/// <summary>
	/// True while the hint board is open; it pauses the timer and blocks the start tap.
	/// </summary>
	private bool boardopen;
	public PRIDALINAnimationCurve bc;
	public AudioClip BtnSound;
	public AudioClip Write;
	public AudioClip Wrong;
	public AudioClip LevelCompletedSound;
	/// <summary>
	/// Guards the timeout branch in Update so Level_Completed runs once per round; ResetRound
	/// clears it.
	/// </summary>
	private bool OneTimeCalled;
	public TextMesh totalcointext;
	public TextMesh totalstartex;
	/// <summary>
	/// Set while the hint board animates and from timeout until a score-screen button clears it.
	/// The menu, help, close and replay actions do nothing while it is set.
	/// </summary>
	public bool InputDisable;
	/// <summary>
	/// Chooses what Escape does: 0 leaves to the menu, 1 leaves the score screen through
	/// Action_MenuMainBtn, and 2 closes the hint board.
	/// </summary>
	private int Back_no;
	public FramesAnimation mouse1_frame;
	public FramesAnimation mouse2_frame;
	void OnEnable()
	{
		Back_no=0;
		InputDisable = false;		
		TouchDragManager.Instance.SetCamera(MainCamera);		
		// Shows whatever Timer_value holds at enable, formatted to three decimals, so a value of 0
		// shows as "0.000".
		timer_string = Timer_value.ToString("f3");
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;
		boardopen = false;
		
		R1 = ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);
		
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");
		
		OneTimeCalled=false;
		scoreboardcheck();	
		
		// Each animation loops with its own random pause, 2 to 3 seconds for the first and 4 to 5
		// seconds for the second, so the two loops drift out of step.
		mouse1_frame.delayBetweenLoop=UnityEngine.Random.Range(2.0f,3.0f);		
		mouse1_frame.StartAnimation();
        mouse2_frame.delayBetweenLoop = UnityEngine.Random.Range(4.0f, 5.0f);
        mouse2_frame.StartAnimation();
		}
	
	void scoreboardcheck()
	  {
		totalcointext.text = ScoreMain.TotalCoin.ToString();
		totalstartex.text = ScoreMain.TotalStar.ToString();
	   }
	
	/// <summary>
	/// Flashes the Ready label on for 0.1 s and off for 0.2 s until the first tap sets onceReady.
	/// Once started, the loop exits on the next check, which is what lets ResetRound() start it again
	/// for a new round.
	/// </summary>
	IEnumerator Blinker()
	{
		while (onceReady == false)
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
		circle_animate.Rotate(0f, 0f, 0.1f);
		// A round starts only on the first tap inside the start quad's screen rect, and only while
		// the hint board is closed. After that, onceReady blocks this branch until ResetRound() resets
		// it.
		if(onceReady==false&&(InputX.GetMouseButtonDown(0) ) && boardopen==false && R1.Contains(InputX.mousePosition))
		{
			onceReady=true;		
			started_the_timer = true;			
			// The generator is reseeded from the clock before each draw; the later reseeds add the
			// clock to the last seed, so draws within one clock tick still differ. Range(1, 11) uses
			// an exclusive upper bound for ints, so each operand is 1 to 10 and the true sum is 2 to
			// 20.
			UnityEngine.Random.seed = (int)System.DateTime.Now.Ticks;			
			random_number_1_int = UnityEngine.Random.Range(1, 11);	
			number1_string =random_number_1_int.ToString();
			Number1.text = number1_string;
			Number1_shdw.text = number1_string;			
			UnityEngine.Random.seed += (int)System.DateTime.Now.Ticks;			
			random_number_2_int = UnityEngine.Random.Range(1, 11);	
			number2_string =random_number_2_int.ToString();
			Number2.text = number2_string;
			Number2_shdw.text = number2_string;			
			UnityEngine.Random.seed += (int)System.DateTime.Now.Ticks;			
			selector = UnityEngine.Random.Range(0, Int32.MaxValue);			
            // The true sum is shown only for an even selector, which is about half the draws; an
            // odd selector shows a wrong sum.
            if (selector % 2 == 0)
			{
				correct_generator();
			}
			else
			{
				Incorrect_generator();
			}
			
		}
		
		
		if (InputX.GetKeyUp (KeyCode.Escape)) 
			{
			if(Back_no==0)
				{
				Action_Menu_TouchDown ();
				}
			else if(Back_no==1)
				{
				Action_MenuMainBtn();
				}
			else if(Back_no==2)
				{
				Action_Close();
				}
			
			}
		
		// Opening the hint board sets boardopen, so the clock pauses for as long as the board
		// stays open.
		if (started_the_timer == true && boardopen==false)
		{
			Timer_value += Time.deltaTime;
			timer_string = Timer_value.ToString("f3");
			_Timer.text = timer_string;
			_Timer_shdw.text = timer_string;
		}
		// The label is forced to exactly 10.000 because the last frame's delta can overshoot; for
		// example, 9.99 plus 0.02 gives 10.01.
		if (Timer_value >= 10.000f && OneTimeCalled==false)
		{	
			OneTimeCalled=true;
			started_the_timer=false;
			_Timer.text="10.000";
			_Timer_shdw.text="10.000";
			_Timer.color=Color.red;
			True_button.enabled = false;
			False_button.enabled = false;
			Level_Completed();
		}
	}
	
	void correct_generator()
	{		
		
		correct_ans_generated=true;
		random_ans_int = random_number_1_int + random_number_2_int;
		ans_string = random_ans_int.ToString();
		Addition_ans.text=ans_string;		
		Addition_ans_shdw.text=ans_string;		
		
	}
	
	void Incorrect_generator()
	{
		
		to_add_or_to_sub = UnityEngine.Random.Range(0, Int32.MaxValue);	
		int shift = UnityEngine.Random.Range(1, 4);
		
		correct_ans_generated=false;
		// Worked example: operands 4 and 7 with shift 2 give 13 on an even draw and 9 on an odd
		// one. The shown value is never the true sum, and operands 1 and 1 with shift 3 give -1.
		if (to_add_or_to_sub % 2 == 0)
		{
			random_ans_int = random_number_1_int + random_number_2_int + shift;
		}
		else
		{
			random_ans_int = random_number_1_int + random_number_2_int - shift;
		}
		
		ans_string = random_ans_int.ToString();
		Addition_ans.text=ans_string;	
		Addition_ans_shdw.text=ans_string;
			
			
	}
	
	public void Action_True() 
	{
		// Presses before the start tap are ignored, so the score stays at 0 and no question is
		// drawn.
		if(onceReady==false) return;
		if(correct_ans_generated==true)
		{
			correct_ans_counter_inc_dec++;
			no_of_correct_ans_string=correct_ans_counter_inc_dec.ToString();
			Correct_ans.text=no_of_correct_ans_string;
			Correct_ans_shdw.text=no_of_correct_ans_string;
			
			if (Home_script.SoundCount)
            {
				GetComponent<AudioSource>().PlayOneShot(Write, 1);
            }
			
		}
		else if(correct_ans_generated==false)
		{		
			// The score is clamped at 0: a wrong press at 0 still plays the sound but leaves the
			// count unchanged.
			if(correct_ans_counter_inc_dec>0)
			{
			correct_ans_counter_inc_dec--;
			no_of_correct_ans_string=correct_ans_counter_inc_dec.ToString();
			Correct_ans.text=no_of_correct_ans_string;	
			Correct_ans_shdw.text=no_of_correct_ans_string;	
			}
			if (Home_script.SoundCount)
            {
				GetComponent<AudioSource>().PlayOneShot(Wrong, 1);
            }		
		}

		// Every press, right or wrong, draws a fresh question using the same steps as the start
		// tap in Update.
		UnityEngine.Random.seed = (int)System.DateTime.Now.Ticks;
		random_number_1_int = UnityEngine.Random.Range(1, 11);
		number1_string =random_number_1_int.ToString();
		Number1.text = number1_string;
		Number1_shdw.text = number1_string;			
		UnityEngine.Random.seed += (int)System.DateTime.Now.Ticks;			
		random_number_2_int = UnityEngine.Random.Range(1, 11);	
		number2_string =random_number_2_int.ToString();
		Number2.text = number2_string;
		Number2_shdw.text = number2_string;
		UnityEngine.Random.seed += (int)System.DateTime.Now.Ticks;			
		selector = UnityEngine.Random.Range(0, Int32.MaxValue);			
		if (selector % 2 == 0)
		{
			correct_generator();
		}
		else
		{
			Incorrect_generator();
		}
		
		

	}
	
	public void Action_False() 
	{		
		if(onceReady==false) return;
		// Mirrors Action_True: pressing False scores when the shown sum was wrong and costs a
		// point when it was right.
		if(correct_ans_generated==true)
		{			
			if(correct_ans_counter_inc_dec>0)
			{
			correct_ans_counter_inc_dec--;
			no_of_correct_ans_string=correct_ans_counter_inc_dec.ToString();
			Correct_ans.text=no_of_correct_ans_string;	
			Correct_ans_shdw.text=no_of_correct_ans_string;	
			}
			
			if (Home_script.SoundCount)
            {
				GetComponent<AudioSource>().PlayOneShot(Wrong, 1);
            }
			
		}
		else if(correct_ans_generated==false)
		{
			correct_ans_counter_inc_dec++;
			no_of_correct_ans_string=correct_ans_counter_inc_dec.ToString();
			Correct_ans.text=no_of_correct_ans_string;	
			Correct_ans_shdw.text=no_of_correct_ans_string;	
			
			if (Home_script.SoundCount)
            {
				GetComponent<AudioSource>().PlayOneShot(Write, 1);
            }
		}
		
		

		UnityEngine.Random.seed = (int)System.DateTime.Now.Ticks;
		random_number_1_int = UnityEngine.Random.Range(1, 11);
		number1_string =random_number_1_int.ToString();
		Number1.text = number1_string;
		Number1_shdw.text = number1_string;			
		UnityEngine.Random.seed += (int)System.DateTime.Now.Ticks;			
		random_number_2_int = UnityEngine.Random.Range(1, 11);	
		number2_string =random_number_2_int.ToString();
		Number2.text = number2_string;
		Number2_shdw.text = number2_string;
		UnityEngine.Random.seed += (int)System.DateTime.Now.Ticks;			
		selector = UnityEngine.Random.Range(0, Int32.MaxValue);			
		if (selector % 2 == 0)
		{
			correct_generator();
		}
		else
		{
			Incorrect_generator();
		}
	}
	
	public void Action_Replay_TouchDown()
	{
	
		// Skipped while InputDisable is set, so a replay cannot interrupt the hint-board animation
		// or the timeout lock.
		if(InputDisable==false)
		{
		Back_no=0;
		started_the_timer=false;
		ResetRound();
		}
		
	}
	
	void ResetRound()
	{
		InputDisable = false;
		scoreboardcheck();

		OneTimeCalled=false;
	
		if (Home_script.SoundCount)
        {
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
        }
		Timer_value = 0;
		timer_string = "0.000";
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;
		_Timer.color=Color.black;
		// Must be cleared before Blinker is restarted below; otherwise the new coroutine would
		// exit on its first check.
		onceReady=false;		
		started_the_timer = false;
		number1_string ="?";
		Number1.text = number1_string;
		Number1_shdw.text = number1_string;
		number2_string ="?";
		Number2.text = number2_string;
		Number2_shdw.text = number2_string;
		ans_string ="?";
		Addition_ans.text=ans_string;		
		Addition_ans_shdw.text=ans_string;
		correct_ans_counter_inc_dec = 0;
		correct_ans_generated=false;
		no_of_correct_ans_string="0";
		Correct_ans.text=no_of_correct_ans_string;
		Correct_ans_shdw.text=no_of_correct_ans_string;
		
		// Restores the colliders that the timeout branch in Update disabled.
		True_button.enabled = true;
		False_button.enabled = true;			
		random_number_1_int = 0;
		random_number_2_int = 0;
		random_ans_int= 0;
		selector= 0;
		correct_ans_counter_inc_dec=0;
		to_add_or_to_sub=0;	
		// Stopping the coroutine by name first ensures only one blinker runs, even if one was
		// already active.
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");	
	}
	
	void OnDisable()
	{
	// Resets the round whenever the script is disabled, provided InputDisable is clear at that
	// moment.
	Action_Replay_TouchDown();
	mouse1_frame.StopAnimation();
	mouse2_frame.StopAnimation();
	}
	
	public void Action_Menu_TouchDown()
	{
	
	if(InputDisable==false)
		{
        MainCamera.transform.localPosition= new Vector3(-100,1,-10);
	 	RefScript.MiniGame_8_Child.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		this.enabled=false;
		RefScript.ScriptOfMenu.enabled=true;
		MenuScript.levelBoardNum=1;
		}
	}
	
	public void Action_Help_TouchDown()
	{
		// Opens the board only when it is closed and no animation or timeout lock is active.
		if(boardopen==false && InputDisable==false)
		{
		Back_no=2;
		InputDisable=true;
		if (Home_script.SoundCount)
		    {
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
		    }
		
		boardopen=true;
		// Moves the board to z -3.5 and grows it to full scale over 0.5 s. stopboard runs at 0.55
		// s, after both animations finish, and releases the input lock.
		Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y,-3.5f), 
        Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f, new Vector3(1, 1, 1));
		
		Animation2D.DoAnimate(HintBoard.transform, new Vector3(1f, 1f, 1f), 
        Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f, new Vector3(1, 1, 1));
		
		Invoke("stopboard",0.55f);
		}
	}
	
	void stopboard()
	{
		// Clears the finished animations and unlocks input; both the help and close actions rely
		// on this delayed call.
		Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
		InputDisable=false;
	}
	
	public void Action_Close()
	{	
		// Runs only while the board is open and idle, so a double tap during the slide is ignored.
		if(boardopen==true&& InputDisable==false)
		{
		Back_no=0;
		InputDisable=true;
		if (Home_script.SoundCount)
        {
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
        }
		Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y, 3.5f), 
        Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f, new Vector3(1, 1, 1));
		
		Animation2D.DoAnimate(HintBoard.transform, new Vector3(0f, 0f, 0f), 
        Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f, new Vector3(1, 1, 1));
		
		Invoke("stopboard",0.55f);
		
		// Cleared at the start of the close animation, so the timer resumes while the board is
		// still shrinking.
		boardopen=false;
		}
	}
	
	void Level_Completed()
	{
	InputDisable=true;
	// A board stop still pending from a close just before 10 s would clear the lock above.
	CancelInvoke("stopboard");
	// The score child is shown at once, while the sound, camera move and star scoring wait 0.5 s.
	Invoke("levelcompletesounds",0.5f);
	
	RefScript.ScoreChild.SetActive(true);

    }

	void levelcompletesounds()
	{		
            // From here on, Escape calls Action_MenuMainBtn instead of the menu action.
            Back_no=1;
            if (Home_script.SoundCount)
            {
            	GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1);
            }
            MainCamera.transform.localPosition= new Vector3(-300,1,-10);
            // Hands the final correct count to the score script along with this game's star and
            // score preference keys.
            RefScript.ScriptOfScore.Star2(correct_ans_counter_inc_dec, 7, "star_prefs_game8", "score_prefs_game8");
	}
    

	
	public void Action_MenuMainBtn()
	{			
		// InputDisable is cleared before this script is disabled below, so the reset in OnDisable
		// is not skipped.
		InputDisable=false;		
		MainCamera.transform.localPosition= new Vector3(-100,1,-10);
		RefScript.MiniGame_8_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
        
		RefScript.ScriptOfGame8.enabled=false;
		RefScript.ScriptOfMenu.enabled=true;
	    MenuScript.levelBoardNum=1;
		
     }
     
     public void Action_ResetMainBtn()
	 {
		// Clears the timeout lock first; otherwise Action_Replay_TouchDown would skip the reset.
		InputDisable=false;		
		MainCamera.transform.localPosition= new Vector3(210,1,-10);		
		RefScript.ScoreChild.SetActive(false);		
		
		Action_Replay_TouchDown();
    }
	
	
}
