/*
 * Runs a drag minigame. A tap inside the start rectangle stops the blinking ready prompt and
 * starts a timer. The player then drags the mouse piece while three stones push it away when it
 * gets close, and touching five cheeses ends the round. Update tracks the pointer into targetLerp,
 * applies the stone pushes and checks cheese distances, and LateUpdate adds a second push whenever
 * collider bounds overlap. Each cheese is claimed once through its flag and an Activation
 * coroutine; the fifth claim stops the timer and passes the time to the score script. The hint
 * board, menu and replay handlers share InputDisable, boardopen and Back_no, and Back_no also
 * picks what Escape does.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

/// <summary>
/// Drag minigame: the player drags the mouse past three magnetic stones to eat five cheeses while a
/// timer runs; input state, timer and cheese flags are all reset in ResetRound().
/// </summary>
public class Game19_script : MonoBehaviour 
{
	//****************************************************************************transform*************************************************************
	public Camera MainCamera;
	/// <summary>
	/// Holder used to switch this game's scene child, the menu, the score board and their scripts
	/// on and off.
	/// </summary>
	public AllRefrence RefScript;
	public Transform Mouse, Stone1,Stone2,Stone3,circle_animate;
	/// <summary>
	/// Needs at least five entries, because Update and Activation index 0 to 4 directly, while
	/// ResetRound reactivates every entry.
	/// </summary>
	public GameObject[] Cheese;


	//****************************************************************************textmesh**************************************************************
	public string timer_string = "0.000"; 
	/// <summary>
	/// Each text has a shadow copy, and the code writes them in pairs.
	/// </summary>
	public TextMesh _Timer, _Timer_shdw, Ready, Ready_shdw;
	/// <summary>
	/// onceReady ends the Blinker loop and blocks a second start tap; started_the_timer gates the
	/// time accumulation in Update.
	/// </summary>
	public bool onceReady,started_the_timer;
	public float Timer_value = 0;

	//****************************************************************************varaibles*************************************************************
	public Vector3 Intial_mouse_pos;
	/// <summary>
	/// counter counts eaten cheeses from 0 and reaching 5 completes the round.
	/// </summary>
	public int counter=0,general=0;
	/// <summary>
	/// One flag per cheese index, so each cheese starts Activation at most once per round.
	/// </summary>
	public bool Cheese_bool0,Cheese_bool1,Cheese_bool2,Cheese_bool3,Cheese_bool4;
	/// <summary>
	/// Set to radius * radius in OnEnable and used as the push distance from a stone centre; radius
	/// 2 gives 4 units.
	/// </summary>
	private float radiusSquare;
	/// <summary>
	/// Compared in Update against squared distances, so radius 2 reacts when the target is within
	/// about 1.41 units of a stone.
	/// </summary>
	public float radius=2;
	public Rect rm,rs1,rs2,rs3;

	//*************************************************************points and board script****************************************************************
	public GameObject HintBoard;
	/// <summary>
	/// Quad whose screen rectangle R1 is the area the first tap must hit to start the round.
	/// </summary>
	public Transform rectOriginal;
	Rect R1;
	/// <summary>
	/// True while the hint board is shown; it pauses the timer and blocks the start tap.
	/// </summary>
	bool boardopen;
	public PRIDALINAnimationCurve bc;

	//*************************************************************SCORE BOARD CODE BEGINS*****************************************************************
	public AudioClip BtnSound,LevelCompletedSound,RattyEatSound;
	public TextMesh totalcointext,totalstartex;
	//SCORE BOARD CODE ENDS




	//************************************************************
	int Back_no=0;
	/// <summary>
	/// Set while the hint board animates and after completion; the replay, menu, help and close
	/// buttons do nothing while it is true.
	/// </summary>
	public bool InputDisable=false;

	void Start () 
	{
		
	}

	void OnEnable()
	{
		Back_no = 0;
		InputDisable=false;
		// Sets the drag area as a normalized screen rectangle offset 0.1 on the y axis and binds
		// dragging to this game's camera.
		TouchDragManager.Instance.Drag2DRectNormalized = new Rect( 0, 0.1f, 1, 1);
		TouchDragManager.Instance.SetCamera(MainCamera);

		timer_string = Timer_value.ToString ("f3");

		boardopen = false;
		// Recomputed on each enable, so it uses wherever the camera and quad are at that moment.
		R1 = ScreenX.FindRectFromQuad (rectOriginal.transform, MainCamera);
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;
		// Stopping by name first keeps only one blink loop running; this works because it was
		// started by name too.
		StopCoroutine ("Blinker");
		StartCoroutine ("Blinker");
		// Home position that ResetRound puts the mouse back to.
		Intial_mouse_pos = Mouse.position;

		Mouse.AddDragListener();
		// Starting the target at the mouse means the stone checks use its real position before any
		// drag.
		targetLerp = Mouse.position;
		//magnetic pull
		radiusSquare = radius * radius;
		// Added on every enable and removed in OnDisable, so the handlers don't pile up across
		// re-enables.
		MouseCallBack.onMouseDown += onMouseDown ;
		MouseCallBack.onMouseUp += onMouseUp ;

		//************************************************************Score Board SCRIPT BEGINS*******************************************************
		scoreboardcheck();
		//************************************************************Score Board SCRIPT ENDS*********************************************************

	}

	void scoreboardcheck()
	{

		//******************************************TOTAL SCORE COIN STAR***********************************************************

		totalcointext.text = ScoreMain.TotalCoin.ToString();
		totalstartex.text = ScoreMain.TotalStar.ToString();
	}
		 

	/// <summary>
	/// Shows the prompt for 0.1 s and hides it for 0.2 s; the loop test runs only after the hidden
	/// phase, so the prompt always ends hidden.
	/// </summary>
	IEnumerator Blinker()
	{
		while (!onceReady) 
		{
			Ready.GetComponent<Renderer> ().enabled = true;
			Ready_shdw.GetComponent<Renderer> ().enabled = true;
			yield return new WaitForSeconds (0.1f);
			Ready.GetComponent<Renderer> ().enabled = false;
			Ready_shdw.GetComponent<Renderer> ().enabled = false;
			yield return new WaitForSeconds (0.2f);
		}
	}
	//******************************************************************************************************************************


	//DISABLE SCRIPT CODE BEGINS




	void OnDisable()
	{
		MouseCallBack.onMouseDown -= onMouseDown ;
		MouseCallBack.onMouseUp -= onMouseUp ;

		// Resets the round on disable so the next enable starts fresh; this is skipped while
		// InputDisable is true.
		Action_Replay_TouchDown ();

	}

	//DISABLE SCRIPT CODE ENDS

	private bool isDragging = false;
	private Vector3 targetLerp;
	/// <summary>
	/// isDragging comes from the shared mouse events; Update also needs the button held before it
	/// follows the pointer.
	/// </summary>
	void onMouseDown()
	{
		isDragging = true;
	}
	void onMouseUp()
	{
		isDragging = false;
	}

	//****************************************CODE TO INTERSECT MOUSE AND MAGNET BEGINS*****************************************

	void LateUpdate() 
	{

		
		// Runs after Update each frame and tests axis-aligned bounds overlap, then pulls the mouse
		// toward a point radiusSquare units from the stone centre along the stone-to-mouse
		// direction.
		if (Mouse.GetComponent<Collider>().bounds.Intersects (Stone1.GetComponent<Collider>().bounds)) 
		{
			// If the mouse sits exactly on the stone centre, the normalized zero vector stays zero
			// and the target becomes the centre itself.
			Vector3 dir2 = (Mouse.position - Stone1.position).normalized;
			targetLerp = Stone1.position + (dir2 * radiusSquare);
	
			// The factor deltaTime * 10 covers about a sixth of the gap per frame at 60 fps.
			Mouse.position = Vector3.Lerp (Mouse.position, targetLerp, Time.deltaTime*10f);
		}


		// Same push as for Stone1; all three stones can act in one frame.
		if (Mouse.GetComponent<Collider>().bounds.Intersects (Stone2.GetComponent<Collider>().bounds))  
		{
			Vector3 dir2 = (Mouse.position - Stone2.position).normalized;
			targetLerp = Stone2.position + (dir2 * radiusSquare);

			Mouse.position = Vector3.Lerp (Mouse.position, targetLerp, Time.deltaTime*10);
		}


		if (Mouse.GetComponent<Collider>().bounds.Intersects (Stone3.GetComponent<Collider>().bounds))
		{
			Vector3 dir2 = (Mouse.position - Stone3.position).normalized;
			targetLerp = Stone3.position + (dir2 * radiusSquare);

			Mouse.position = Vector3.Lerp (Mouse.position, targetLerp, Time.deltaTime*10);
		}
	}

	//************************************************CODE TO INTERSECT MOUSE AND MAGNET ENDS***********************************
	void Update ()
	{
		this.ProcessInput(MainCamera);
		// Rotates 0.1 degrees per frame rather than per second, so the spin speed follows the
		// frame rate.
		circle_animate.Rotate (0, 0, -0.1f);
		// The round starts only on a fresh press inside R1, while not yet ready and with the board
		// closed.
		if (!onceReady && InputX.GetMouseButtonDown(0) && !boardopen && R1.Contains(InputX.mousePosition))
		{			
			onceReady = true;
			started_the_timer = true;
		}
		// The timer pauses while the hint board is open and stops for good when the fifth cheese
		// is eaten.
		if (started_the_timer && !boardopen) 
		{
			Timer_value = Timer_value + Time.deltaTime;
			timer_string = Timer_value.ToString ("f3");
			_Timer.text = timer_string;
			_Timer_shdw.text = timer_string;

		}
		//**************************************************MOUSE CODE BEGINS***********************************************

		if (isDragging && InputX.GetMouseButton (0)) 
		{
			// Converts the pointer through Camera.main and pins the target to depth -6.
			Vector2 touchPos = InputX.mousePosition;
			var worldPos = Camera.main.ScreenToWorldPoint (touchPos);
			worldPos.z = -6f; 

			targetLerp = worldPos;
		}


		// Squared distances from the dragged target, all taken before any push below changes
		// targetLerp.
		float dist1 = (targetLerp - Stone1.position).sqrMagnitude; 
		float dist2 = (targetLerp - Stone2.position).sqrMagnitude; 
		float dist3 = (targetLerp - Stone3.position).sqrMagnitude; 

		//radius checked from unity inspector
		if (dist1 < radius) {
			// Because dist2 and dist3 were computed earlier, a push here does not change which
			// later stones react this frame; the next stone's push simply overwrites targetLerp.
			Vector3 dir = (Mouse.position - Stone1.position).normalized;
			targetLerp = Stone1.position + (dir * radiusSquare);
			Mouse.position = Vector3.Lerp (Mouse.position, targetLerp, Time.deltaTime*10);
		}
		if (dist2 < radius) {
			Vector3 dir = (Mouse.position - Stone2.position).normalized;
			targetLerp = Stone2.position + (dir * radiusSquare);
			Mouse.position = Vector3.Lerp (Mouse.position, targetLerp, Time.deltaTime*10);
		}
		if (dist3 < radius) {
			Vector3 dir = (Mouse.position - Stone3.position).normalized;
			targetLerp = Stone3.position + (dir * radiusSquare);
			Mouse.position = Vector3.Lerp (Mouse.position, targetLerp, Time.deltaTime*10);
		}


		//**************************************************MOUSE CODE ENDS*************************************************

		float dis_from_mouse_to_cheese = Vector3.Distance (Mouse.position, Cheese [0].transform.position); 
		// Distances use the mouse's actual position, and 0.75 units is the eating range.
		float dis_from_mouse_to_cheese1 = Vector3.Distance (Mouse.position, Cheese [1].transform.position); 
		float dis_from_mouse_to_cheese2 = Vector3.Distance (Mouse.position, Cheese [2].transform.position); 
		float dis_from_mouse_to_cheese3 = Vector3.Distance (Mouse.position, Cheese [3].transform.position); 
		float dis_from_mouse_to_cheese4 = Vector3.Distance (Mouse.position, Cheese [4].transform.position); 

		// The flag is set before the coroutine starts, so the next frames within its 0.15 s delay
		// do not start a second one for the same cheese.
		if (!Cheese_bool0 && dis_from_mouse_to_cheese < 0.75f)
		{
			Cheese_bool0 = true;
			StartCoroutine (Activation (Cheese [0]));

		}

		if (!Cheese_bool1 && dis_from_mouse_to_cheese1 < 0.75f)
		{
			Cheese_bool1 = true;
			StartCoroutine (Activation (Cheese [1]));
		}

		if (!Cheese_bool2 && dis_from_mouse_to_cheese2 < 0.75f)
		{
			Cheese_bool2 = true;
			StartCoroutine (Activation (Cheese [2]));
		}

		if (!Cheese_bool3 && dis_from_mouse_to_cheese3 < 0.75f)
		{
			Cheese_bool3 = true;
			StartCoroutine (Activation (Cheese [3]));
		}


		if (!Cheese_bool4 && dis_from_mouse_to_cheese4 < 0.75f)
		{
			Cheese_bool4 = true;
			StartCoroutine (Activation (Cheese [4]));
		}
		// Back_no picks the Escape action: 0 leaves to the menu, 1 is set once the score board
		// shows, and 2 while the hint board is open.
		if (InputX.GetKeyUp (KeyCode.Escape)) 
		{
			if (Back_no == 0) 
			{
				Action_Menu_TouchDown ();
			} else if (Back_no == 1) 
			{
				Action_MenuMainBtn ();
			} else if (Back_no == 2) 
			{
				Action_Close ();
			}
		}
	}

	//********************************COLOR_CHANGE_CODE***********************************

	public Texture2D[] mouse_change_near_cheese;
	/// <summary>
	/// Switches the mouse to texture 1, waits 0.15 s, hides the cheese and counts it, then restores
	/// texture 0; this needs at least two textures.
	/// </summary>
	IEnumerator Activation(GameObject cheesey)
	{
		Mouse.GetComponent<Renderer> ().material.mainTexture = this.mouse_change_near_cheese[1];
		yield return new WaitForSeconds (0.15f);
		cheesey.SetActive (false);
		counter++;
		if(Home_script.SoundCount)
		{
			GetComponent<AudioSource> ().PlayOneShot (RattyEatSound, 1f);
		}
		// The fifth completed coroutine freezes the timer and removes dragging before handing off
		// to Level_Completed.
		if (counter >=5) 
		{
			started_the_timer = false;
			Mouse.RemoveDragListener ();
			Level_Completed (); 
		}
		// Runs even after completion, so the mouse shows texture 0 on the score screen.
		Mouse.GetComponent<Renderer> ().material.mainTexture = this.mouse_change_near_cheese[0];
	}
	//********************************COLOR_CHANGE_CODE***********************************
	//***********************************************************************************
	//***********************************************************************************

	/// <summary>
	/// ////////////////////////////////////////////////////////BUTTON_CODE//////////////////////////////////////////////////////////////////
	/// </summary>


	public void Action_Replay_TouchDown()
	{
		if(!InputDisable)
		{
			// Also clears started_the_timer, which ResetRound leaves untouched.
			Back_no = 0;
			started_the_timer = false;
			ResetRound ();
		}
	}
	void ResetRound()
	{
		InputDisable = false;
		scoreboardcheck ();
		if(Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot (BtnSound, 1f);
		}
		Timer_value = 0;
		timer_string = "0.000";
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;
		onceReady = false;
		// Re-adds the drag listener that completion removed.
		Mouse.AddDragListener ();
		counter = 0;
		// Reactivates every cheese in the array, not only the first five.
		for (int i = 0; i < Cheese.Length; i++)
		{
			 Cheese[i].SetActive(true);
		}
		Cheese_bool0 = false;
		Cheese_bool1 = false;
		Cheese_bool2 = false;
		Cheese_bool3 = false;
		Cheese_bool4 = false;
		Mouse.position= Intial_mouse_pos;
		StopCoroutine ("Blinker");
		StartCoroutine ("Blinker");
	}
	public void Action_Menu_TouchDown()
	{
		if(!InputDisable)
		{
			// Moves the camera to the same position that Action_MenuMainBtn uses, then swaps this
			// game's child for the menu.
			MainCamera.transform.localPosition = new Vector3(-100f,1f,-10f);
			RefScript.MiniGame_19_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			this.enabled = false;
			RefScript.ScriptOfMenu.enabled = true;
			MenuScript.levelBoardNum = 3;
		}
	}


	/////////hint board script


		public void Action_Help_TouchDown()
	{
		if (!boardopen && !InputDisable) 
		{
			Back_no = 2;
			InputDisable = true;
			if(Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot (BtnSound, 1f);
			}
			boardopen = true;
			// Slides the board to z -3.5 and scales it to 1 over 0.5 s using curve bc.
			PRIDALIN.Animation2D.DoAnimate (HintBoard.transform, new Vector3 (HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, -3.5f), 
				Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f, new Vector3 (1f, 1f, 1f));
			PRIDALIN.Animation2D.DoAnimate (HintBoard.transform, new Vector3 (1f, 1f, 1f), Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f, new Vector3 (1f, 1f, 1f));
			// stopboard runs 0.55 s later, just after the 0.5 s animation, to clear it and unlock
			// input.
			Invoke ("stopboard", 0.55f);
		}
	}

	void stopboard()
	{
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations (HintBoard.transform);
		InputDisable=false;
	}
	public void Action_Close()
	{
		if (boardopen && !InputDisable) 
		{
			Back_no = 0;
			InputDisable = true;
			if(Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot (BtnSound, 1f);
			}
			PRIDALIN.Animation2D.DoAnimate (HintBoard.transform, new Vector3 (HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, 3.5f), 
				Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f, new Vector3 (1f, 1f, 1f));
			PRIDALIN.Animation2D.DoAnimate (HintBoard.transform, new Vector3 (0f, 0f, 0f), Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f, new Vector3 (1f, 1f, 1f));
			Invoke ("stopboard", 0.55f);
			// boardopen clears at once, so the timer resumes while the board is still sliding
			// away.
			boardopen = false;
		}
	}



	//hintboardscript



	void Level_Completed()
	{
		// Locks the round buttons until a score board button clears InputDisable.
		InputDisable = true;
		Invoke ("levelcompletesounds",0.5f);
		RefScript.ScoreChild.SetActive (true);
	}

	void levelcompletesounds()
	{
		Back_no = 1;
		if(Home_script.SoundCount)
		{
			GetComponent<AudioSource> ().PlayOneShot (LevelCompletedSound, 1f);
		}
		MainCamera.transform.localPosition = new Vector3(-300f,1f,-10f);

		// Converts to whole milliseconds: 12.3456 s gives 12345.6, then 12345.
		float the_time = Timer_value*1000;
		the_time = (int)the_time;
		// Passes 18 and this game's preference keys along with the time.
		RefScript.ScriptOfScore.Star(the_time,18,"star_prefs_game19","score_prefs_game19");
	}
	public void Action_MenuMainBtn()
	{
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3(-100f,1f,-10f);
		RefScript.MiniGame_19_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);

		RefScript.MenuChild.SetActive(true);
		RefScript.ScriptOfGame19.enabled = false;
		RefScript.ScriptOfMenu.enabled = true;
		MenuScript.levelBoardNum = 3;


	}

	public void Action_ResetMainBtn()
	{
		// InputDisable must be cleared first, or the guard in Action_Replay_TouchDown would skip
		// the reset.
		InputDisable = false;
		// Returns the camera to (540, 1, -10), hides the score board and replays.
		MainCamera.transform.localPosition = new Vector3(540f,1f,-10f);
		RefScript.ScoreChild.SetActive(false);
		Action_Replay_TouchDown();
	}
}
