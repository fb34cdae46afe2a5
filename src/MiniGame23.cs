/*
 * Runs a timed fruit-picking round. After a tap inside the start area, a random fruit name appears
 * as the hint and the player must tap the matching fruit object before the clock reaches 50
 * seconds. Taps are routed by collider name to the Button_ handlers. Each handler accepts only the
 * fruit whose number equals op, hides it, plays the tongue effect and draws the next fruit until
 * all seven are gone. OnEnable resets the round both on entry and on replay. Completion hands the
 * elapsed time in milliseconds to the score script.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using PRIDALIN;

public class MiniGame23 : MonoBehaviour 
{
	
	public Camera MainCamera;
	public AllRefrence RefScript;
    public PRIDALINAnimationCurve ac;
    public Transform circle_animate;

    public TextMesh _Timer;
    public TextMesh _Timer_shdw;
    public TextMesh Ready;
    public TextMesh Ready_shdw;
    public TextMesh Lvl_failed_textmesh;
    public TextMesh Lvl_failed_textmesh_shdw;
    public TextMesh Hint;
    public TextMesh Hint_shdw;
	string timer_string;
	float Timer_value;
	bool onceReady;
	bool started_the_timer;
	bool level_failed;

	/// <summary>
	/// Number, 1 to 7, of the fruit currently asked for, and FruitName[op - 1] is its hint text.
	/// After a reset it is 0, which matches no Button_ handler until the first fruit is drawn.
	/// </summary>
	int op;
	/// <summary>
	/// Next free slot in Stack; each GetFruitRandom call fills one slot and advances it.
	/// </summary>
	int temp;
	/// <summary>
	/// Fruits eaten this round; reaching 7 ends the round as completed.
	/// </summary>
	int GameCounter;
	/// <summary>
	/// Fruit numbers already asked for this round. ClearArray sets the first seven entries to 0,
	/// which is outside the 1 to 7 range drawn, so cleared slots never block a draw; the array
	/// needs at least seven elements.
	/// </summary>
	public int[] Stack;
	string s1;
	string s2;
	string s;

	public Transform FruitAnimationSource;
	public Transform FruitAnimationTarget;
	
    public GameObject AppleGo;
    public GameObject BananaGo;
    public GameObject CherryGo;
    public GameObject KiwiGo;
    public GameObject OrangeGo;
    public GameObject PlumGo;
    public GameObject WatermelonGo;
	/// <summary>
	/// The order fixes the numbering used by op and the Button_ handlers: 1 Watermelon, 2 Apple, 3
	/// Kiwi, 4 Cherry, 5 Plum, 6 Orange, 7 Banana.
	/// </summary>
	private string[] FruitName={"Watermelon", "Apple","Kiwi","Cherry","Plum","Orange","Banana"};
    public GameObject LineStart;
    public LineRenderer beam;
	bool GameFinish;
	
	public GameObject HintBoard;
	public Transform rectOriginal;
    /// <summary>
    /// Screen-space rectangle of the rectOriginal quad, computed in OnEnable; the round starts only
    /// on a tap inside it.
    /// </summary>
    private Rect R1;
	bool boardopen;
	public PRIDALINAnimationCurve bc;

	public AudioClip BtnSound;
    public AudioClip LevelCompletedSound;
    public AudioClip LevelFailedSound;
    public AudioClip RattyEat;
	bool OneTimeCall;
	public TextMesh totalcointext;
    public TextMesh totalstartex;
    public bool InputDisable;
	public Material mouse;
    public Texture2D[] mouth_texture;
	/// <summary>
	/// Chooses what Escape does in Update: 0 leaves to the menu, 1 (set once the score screen is
	/// reached) takes the main-menu button path, and 2 (help board open) closes the board.
	/// </summary>
	int Back_no;
	
	void Start()
	{
		// Animates FruitAnimationSource toward FruitAnimationTarget's local position along curve
		// ac over one second.
		PRIDALIN.Animation2D.CacheAnimation2D(1);
		PRIDALIN.Animation2D.DoAnimate(FruitAnimationSource,FruitAnimationTarget.localPosition, PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, 0, ac, 1.0f, new Vector3 (1, 1, 1));
	}
	void OnEnable()
	{
		// Resets all round state. Action_Replay_TouchDown calls this directly to restart, so a
		// replay starts from the same state as a fresh enable.
		InputDisable=false;
		Back_no=0;
		started_the_timer=false;
		ActiveFruit();
		ClearArray();
		temp=0;
		op=0;
		GameCounter = 0;
		onceReady = false;
		boardopen=false;
		// Recomputed on every enable and replay from the quad and MainCamera.
		R1 = PRIDALIN.ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);
		level_failed = false;
		Lvl_failed_textmesh.GetComponent<Renderer>().enabled = false;
		Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = false;
		Hint.GetComponent<Renderer>().enabled = false;
		Hint_shdw.GetComponent<Renderer>().enabled = false;
		OneTimeCall=false;
		Timer_value = 0.0f;
		timer_string = "0.000";
		GameFinish = false;
		// Stopping by name first keeps a replay from running two blink loops at once; the string
		// form matters because stopping by name only affects coroutines started by name.
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");

		beam = GetComponent<LineRenderer>();
        // Two vertices: the tongue beam from LineStart to the fruit being eaten.
        beam.SetVertexCount(2);
		scoreboardcheck();
	}
	void scoreboardcheck()
	{
		totalcointext.text = ScoreMain.TotalCoin.ToString();
		totalstartex.text = ScoreMain.TotalStar.ToString();

	}
    /// <summary>
    /// Flashes the Ready text, 0.1 seconds on and 0.2 seconds off, until the first tap sets
    /// onceReady. The flag is read only at the end of a cycle, so the text is always left hidden
    /// when the loop stops.
    /// </summary>
    IEnumerator Blinker()
	{
		do 
		{
			Ready.GetComponent<Renderer>().enabled = true;
            Ready_shdw.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.1f);
			Ready.GetComponent<Renderer>().enabled = false;
            Ready_shdw.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.2f);
			
		} while(onceReady==false);
		
	}
	
	/// <summary>
	/// Fruit taps are handled here, called from Update. The hit object's name is joined to "Button_" and
	/// invoked by reflection, so a collider named "apple" reaches Button_apple. Renaming a fruit
	/// object or a method breaks the link without any error.
	/// </summary>
	void ReadTap()
	{
		if (InputX.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			hit = new RaycastHit();
			
            Ray ray = Camera.main.ScreenPointToRay(InputX.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				s1 = "Button_";
				s2 = hit.collider.gameObject.name;
				s = s1 + s2;
				Invoke(s, 0);		
			}
		}
	}
	
	void Update()
	{	
		ReadTap();
		this.ProcessInput(MainCamera);
		circle_animate.Rotate(0,0,0.1f);
		
		// Starting needs the first click of the round, the help board closed and the pointer
		// inside R1; it then shows the hint and draws the first fruit.
		if (!onceReady && InputX.GetMouseButtonDown(0) && boardopen == false && R1.Contains(InputX.mousePosition))
		{
			onceReady = true;
			level_failed = false;
			started_the_timer = true;
			Hint.GetComponent<Renderer>().enabled = true;
            Hint_shdw.GetComponent<Renderer>().enabled = true;
			GetFruitRandom();
		}
		
		// The clock pauses while the help board is open.
		if (started_the_timer == true && !boardopen)
		{
			Timer_value += Time.deltaTime;
			timer_string = Timer_value.ToString ("f3"); 
			_Timer.text = timer_string;
            _Timer_shdw.text = timer_string;
		}
		
		// At 50 seconds the round fails once: OneTimeCall stops the sound and label from
		// repeating, and GameFinish makes every fruit handler ignore further taps.
		if (Timer_value >= 50 && OneTimeCall==false)
		{
			started_the_timer = false; 
			_Timer.text = "50.000"; 
            _Timer_shdw.text = "50.000";
			Lvl_failed_textmesh.GetComponent<Renderer>().enabled = true;
            Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = true;
			GameFinish = true;
			OneTimeCall=true;
			if (Home_script.SoundCount)
			GetComponent<AudioSource>().PlayOneShot(LevelFailedSound, 1);
		}
		// Skipped once the clock passes 50, so the fixed 50.000 label is not overwritten.
		if(Timer_value < 50)
		{	
			_Timer.text = timer_string;
            _Timer_shdw.text = timer_string;
		}
		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			if(Back_no==0)
			{
				Action_Menu_TouchDown();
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
	}
		
	void OnDisable()
	{
	}
	/// <summary>
	/// Ignored while InputDisable is set, which covers help-board animations and the completed
	/// state; Action_ResetMainBtn clears it first for that reason.
	/// </summary>
	public void Action_Replay_TouchDown()
	{
		if(!InputDisable)
		{
			Back_no=0;
			if (Home_script.SoundCount)
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
			OnEnable();
		}
	}
	
	void ClearArray()
	{
		// The fixed count of seven matches the seven fruits and the seven checks in
		// GetFruitRandom.
		for(int i=0;i<7;i++)
		{
			Stack[i]=0;
		}
	}
	/// <summary>
	/// Shows all seven fruits again, undoing the SetActive(false) done as each one is eaten.
	/// </summary>
	void ActiveFruit()
	{
		AppleGo.SetActive(true);
		BananaGo.SetActive(true);
		CherryGo.SetActive(true);
		KiwiGo.SetActive(true);
		OrangeGo.SetActive(true);
		PlumGo.SetActive(true);
		WatermelonGo.SetActive(true);
	}

	/// <summary>
	/// The coroutine runs up to its first yield as soon as StartCoroutine is called, so the beam
	/// end is read from the fruit before the handler deactivates it. It belongs to this component,
	/// so hiding the fruit does not stop it. It swaps the mouth texture and shows the beam for 0.2
	/// seconds, then restores texture 0.
	/// </summary>
	IEnumerator toungAnimation(GameObject targets) 
	{
        mouse.mainTexture = mouth_texture[1];
        if (Home_script.SoundCount)
        GetComponent<AudioSource>().PlayOneShot(RattyEat, 1);
        beam.enabled = true;

        beam.SetPosition(0, LineStart.transform.localPosition);
        beam.SetPosition(1, targets.transform.localPosition);

        yield return new WaitForSeconds(0.2f);
        beam.enabled = false;
        mouse.mainTexture = mouth_texture[0];
	}
	
	/// <summary>
	/// The seven handlers share one pattern, each with its own op number; apple is 2. Tapping any
	/// fruit other than the current one is ignored, with no penalty.
	/// </summary>
	void Button_apple()
	{
		if(op==2 && !GameFinish)
		{
            StartCoroutine(toungAnimation(AppleGo));
            AppleGo.SetActive(false); 
			GameCounter++;
			// Skipping the draw on the seventh fruit matters: with all seven numbers in Stack,
			// GetFruitRandom would find no free value and never leave its loop.
			if(GameCounter!=7)
			{
				GetFruitRandom();
			}
			if(GameCounter == 7)
			{
				started_the_timer = false; 
				Hint.GetComponent<Renderer>().enabled = false;
                Hint_shdw.GetComponent<Renderer>().enabled = false;
				GameFinish = true;
				Level_Completed();
			}
		}
	}
	/// <summary>
	/// Same flow as Button_apple for banana, op 7.
	/// </summary>
	void Button_banana()
	{
		if(op==7 && !GameFinish)
		{	
            StartCoroutine(toungAnimation(BananaGo));
            BananaGo.SetActive(false); 
			GameCounter++;
			if(GameCounter!=7)
			{
				GetFruitRandom();
			}
			if(GameCounter == 7)
			{
				started_the_timer = false; 
				Hint.GetComponent<Renderer>().enabled = false;
                Hint_shdw.GetComponent<Renderer>().enabled = false;
				GameFinish = true;
				Level_Completed();
			}
		}
	}
	/// <summary>
	/// Same flow for cherry, op 4.
	/// </summary>
	void Button_cherry()
	{
		if(op==4 && !GameFinish)
		{	
            StartCoroutine(toungAnimation(CherryGo));
            CherryGo.SetActive(false);
			GameCounter++;
			if(GameCounter!=7)
			{
				GetFruitRandom();
			}
			if(GameCounter == 7)
			{
				started_the_timer = false; 
				Hint.GetComponent<Renderer>().enabled = false;
                Hint_shdw.GetComponent<Renderer>().enabled = false;
				GameFinish = true;
				Level_Completed();
			}
		}
	}
	/// <summary>
	/// Same flow for kiwi, op 3.
	/// </summary>
	void Button_kiwi()
	{
		if(op==3 && !GameFinish)
		{
            StartCoroutine(toungAnimation(KiwiGo));
            KiwiGo.SetActive(false);
			GameCounter++;
			if(GameCounter!=7)
			{
				GetFruitRandom();
			}
			if(GameCounter == 7)
			{
				started_the_timer = false; 
				Hint.GetComponent<Renderer>().enabled = false;
                Hint_shdw.GetComponent<Renderer>().enabled = false;
				GameFinish = true;
				Level_Completed();
			}
		}
	}
	/// <summary>
	/// Same flow for orange, op 6.
	/// </summary>
	void Button_orange()
	{
		if(op==6 && !GameFinish)
		{	
            StartCoroutine(toungAnimation(OrangeGo));
            OrangeGo.SetActive(false);
			GameCounter++;
			if(GameCounter!=7)
			{
				GetFruitRandom();
			}
			if(GameCounter == 7)
			{
				started_the_timer = false; 
				Hint.GetComponent<Renderer>().enabled = false;
                Hint_shdw.GetComponent<Renderer>().enabled = false;
				GameFinish = true;
				Level_Completed();
			}
		}
	}
	/// <summary>
	/// Same flow for plum, op 5.
	/// </summary>
	void Button_plum()
	{
		if(op==5 && !GameFinish)
		{	
            StartCoroutine(toungAnimation(PlumGo));
            PlumGo.SetActive(false);
			GameCounter++;	
			if(GameCounter!=7)
			{
				GetFruitRandom();
			}
			if(GameCounter == 7)
			{
				started_the_timer = false; 
				Hint.GetComponent<Renderer>().enabled = false;
                Hint_shdw.GetComponent<Renderer>().enabled = false;
				GameFinish = true;
				Level_Completed();
			}
		}
	}
	/// <summary>
	/// Same flow for watermelon, op 1.
	/// </summary>
	void Button_watermelon()
	{
		if(op==1 && !GameFinish)
		{
            StartCoroutine(toungAnimation(WatermelonGo));
            WatermelonGo.SetActive(false);
			GameCounter++;
			if(GameCounter!=7)
			{
				GetFruitRandom();
			}
			if(GameCounter == 7)
			{
				started_the_timer = false; 
				Hint.GetComponent<Renderer>().enabled = false;
                Hint_shdw.GetComponent<Renderer>().enabled = false;
				GameFinish = true;
				Level_Completed();
			}
		}
	}
	/// <summary>
	/// Draws numbers until one not yet in Stack comes up, stores it at Stack[temp] and shows its
	/// name, passed through TranslateIfAvailable, as the hint. Example: with Stack holding 2 and 5,
	/// a draw of 5 repeats the loop, while a draw of 3 stores 3 in Stack[2] and shows Kiwi.
	/// </summary>
	void GetFruitRandom()
	{
		while(true)
		{
		// Reseeded from the current clock ticks on every pass of the loop.
		UnityEngine.Random.seed=(int)System.DateTime.Now.Ticks;
		// The int overload of Range excludes its upper bound, so op is 1 to 7.
		op=UnityEngine.Random.Range(1,8);
		if(op!=Stack[0] && op!=Stack[1] && op!=Stack[2] && op!=Stack[3] && op!=Stack[4] && op!=Stack[5] && op!=Stack[6])
		{
			Stack[temp]=op;
			temp++;
			Hint.text = FruitName[op-1].TranslateIfAvailable();
            Hint_shdw.text = FruitName[op - 1].TranslateIfAvailable();
			break;
		}
		}

	}
	/// <summary>
	/// Leaves for the menu: moves the camera, swaps the active child objects, disables this script
	/// and enables the menu script, setting MenuScript.levelBoardNum to 3.
	/// </summary>
	public void Action_Menu_TouchDown()
	{
		if(!InputDisable)
		{
			if (Home_script.SoundCount)
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
			MainCamera.transform.localPosition=new Vector3(-100.0f, 1.0f, -10.0f);
			RefScript.MiniGame_23_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			enabled=false;
			RefScript.ScriptOfMenu.enabled=true;
			MenuScript.levelBoardNum=3;
		}
	}
	
	/// <summary>
	/// Opens the help board by animating it to z -3.5 and full scale over 0.5 seconds. Input stays
	/// blocked until stopboard runs 0.55 seconds later, just after both animations end, and the
	/// clock pauses while boardopen is set.
	/// </summary>
	public void Action_Help_TouchDown()
	{
		if(boardopen==false && !InputDisable)
		{
			Back_no=2;
			InputDisable = true;
			if (Home_script.SoundCount)
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
			boardopen=true;
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,-3.5f), Animation2D.AnimationMode.LocalPosition, false, 0, bc, 0.5f, new Vector3 (1, 1, 1));
			Animation2D.DoAnimate(HintBoard.transform, new Vector3 (1f, 1f, 1f), Animation2D.AnimationMode.LocalScale, false, 0, bc, 0.5f, new Vector3 (1, 1, 1));
			Invoke("stopboard",0.55f);
		}
	}
	
	/// <summary>
	/// Shared end step for opening and closing: removes the board's animations and lets the buttons
	/// work again.
	/// </summary>
	void stopboard()
	{
		Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
		InputDisable=false;
	}
	
	/// <summary>
	/// Reverses Action_Help_TouchDown, animating back to z 3.5 and zero scale. boardopen is cleared
	/// at once, so the clock resumes while the board is still shrinking.
	/// </summary>
	public void Action_Close()
	{
		if(boardopen==true && !InputDisable)
		{
			Back_no=0;
			InputDisable = true;
			if (Home_script.SoundCount)
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,3.5f), Animation2D.AnimationMode.LocalPosition, false, 0, bc, 0.5f, new Vector3 (1, 1, 1));
			Animation2D.DoAnimate(HintBoard.transform, new Vector3 (0f, 0f, 0f), Animation2D.AnimationMode.LocalScale, false, 0, bc, 0.5f, new Vector3 (1, 1, 1));
			Invoke("stopboard",0.55f);
			boardopen=false;
		}
	}
	
	/// <summary>
	/// Blocks input and shows the score child at once; the sound, camera move and score hand-off
	/// follow 0.5 seconds later.
	/// </summary>
	void Level_Completed()
	{
		InputDisable=true;
		Invoke ("levelcompletesounds",0.5f);
		RefScript.ScoreChild.SetActive(true);
	}
	
	void levelcompletesounds()
	{
		// From here Escape goes through Action_MenuMainBtn.
		Back_no=1;
		if (Home_script.SoundCount)
		GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1);
		MainCamera.transform.localPosition=new Vector3(-300.0f, 1.0f, -10.0f);
		// Level Complete here
		
		float LastScore=(Timer_value*1000); 
		LastScore = (int)LastScore;
	
	RefScript.ScriptOfScore.Star(LastScore,22,"star_prefs_game23","score_prefs_game23");//called from game to push score in the recent high	
	}
	
	/// <summary>
	/// Leave path from the score screen. Unlike Action_Menu_TouchDown it has no InputDisable check,
	/// since Level_Completed left it set, and it also hides the score child.
	/// </summary>
	public void Action_MenuMainBtn()
	{
		if (Home_script.SoundCount)
		GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
		InputDisable=false;
		MainCamera.transform.localPosition=new Vector3(-100.0f, 1.0f, -10.0f);
		RefScript.MiniGame_23_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		RefScript.ScriptOfGame23.enabled=false;
		RefScript.ScriptOfMenu.enabled=true;
		MenuScript.levelBoardNum=3;
	}
	/// <summary>
	/// Clears InputDisable before calling Action_Replay_TouchDown, which would otherwise ignore the
	/// call after Level_Completed.
	/// </summary>
	public void Action_ResetMainBtn()
	{
		InputDisable=false;
		MainCamera.transform.localPosition=new Vector3(660.0f, 1.0f, -10.0f);
		RefScript.ScoreChild.SetActive(false);
		Action_Replay_TouchDown();
	}
}
