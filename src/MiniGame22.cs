/*
 * Runs a timed drag puzzle with five cheese pieces and a rat. The game waits for a first tap
 * inside a screen rectangle, which starts the timer. Each tap on a piece is turned into a call to
 * a "Button_" method named after the tapped collider. Update then watches for release: a piece
 * dropped past x = ±3 flies to a side target and the rat and the remaining lower-index pieces step
 * down. The rat falling below -2.18 completes the level, and 50 seconds on the timer fails it.
 */
using System.Collections;
using PRIDALIN;
using UnityEngine;

public class MiniGame22 : MonoBehaviour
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
	/// <summary>
	/// Last formatted timer text; Update copies it to both timer meshes every frame while the timer
	/// is under 50.
	/// </summary>
	private string timer_string;
	/// <summary>
	/// Seconds since the timer started; it only grows while started_the_timer is set and the hint
	/// board is closed.
	/// </summary>
	private float Timer_value;
	/// <summary>
	/// Set by the first tap inside R1. It ends the Blinker loop and is required by every
	/// Button_Cheese handler.
	/// </summary>
	private bool onceReady;
	private bool started_the_timer;
	private bool level_failed;
	/// <summary>
	/// Indexed 0 to 4 throughout; Cheese, oldposCheese and NewPosCheese must each hold at least
	/// five elements.
	/// </summary>
	public Transform[] Cheese;
	public Transform Rat;
	public Transform TargetRight;
	public Transform TargetLeft;
	private string s1;
	private string s2;
	private string s;
	/// <summary>
	/// The drag flags are set on tap and cleared on release; in this file they are only written.
	/// </summary>
	public static bool Cheese1Drag;
	public static bool Cheese2Drag;
	public static bool Cheese3Drag;
	public static bool Cheese4Drag;
	public static bool Cheese5Drag;
	/// <summary>
	/// Once an exit flag is set, that piece ignores taps and is no longer shifted down when a
	/// higher-index piece leaves.
	/// </summary>
	private bool Cheese1Exit;
	private bool Cheese2Exit;
	private bool Cheese3Exit;
	private bool Cheese4Exit;
	private bool Cheese5Exit;
	/// <summary>
	/// 0 means no piece is held; 1 to 5 selects which case in Update watches for the mouse release.
	/// </summary>
	private int DragNo;
	/// <summary>
	/// Layout captured once in Start; OnDisable restores it for replays and exits.
	/// </summary>
	public Vector3[] oldposCheese;
	/// <summary>
	/// Snapshot taken after every settled move; a piece released short of the exit line returns
	/// here.
	/// </summary>
	public Vector3[] NewPosCheese;
	private Vector3 RatOldPos;
	private bool GameFinisih;
	public GameObject HintBoard;
	public Transform rectOriginal;
	/// <summary>
	/// Screen-space rectangle of rectOriginal, recomputed on every OnEnable; the start tap must
	/// land inside it.
	/// </summary>
	private Rect R1;
	/// <summary>
	/// While the hint board is open, the timer stops counting and the start tap is ignored.
	/// </summary>
	private bool boardopen;
	public PRIDALINAnimationCurve bc;
	public AudioClip BtnSound;
	public AudioClip LevelCompletedSound;
	public AudioClip LevelFailedSound;
	public AudioClip RattyTap;
	/// <summary>
	/// Guards completion and failure so that only the first of them is handled in a run.
	/// </summary>
	private bool OneTimeCall;
	public TextMesh totalcointext;
	public TextMesh totalstartex;
	/// <summary>
	/// Blocks the button actions while the hint board animates and after level completion.
	/// </summary>
	public bool InputDisable;
	/// <summary>
	/// Selects what Escape does: 0 goes to the menu, 1 leaves the score screen, 2 closes the hint
	/// board.
	/// </summary>
	private int Back_no;
	/// <summary>
	/// Runs only once, so the positions it records stay as the reset layout for every later replay.
	/// </summary>
	private void Start()
	{
		for (int i = 0; i < 5; i++)
		{
			oldposCheese[i] = Cheese[i].localPosition;
		}
		RatOldPos = Rat.localPosition;
		Animation2D.CacheAnimation2D(500);
	}
	/// <summary>
	/// Resets all per-run state. Unity calls it on activation, and Waitjust calls it directly for a
	/// replay.
	/// </summary>
	private void OnEnable()
	{
		Back_no = 0;
		InputDisable = false;
		onceReady = false;
		level_failed = false;
		started_the_timer = false;
		Lvl_failed_textmesh.GetComponent<Renderer>().enabled = false;
		Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = false;
		boardopen = false;
		// Recomputed here in case the camera or quad moved while the game was inactive.
		R1 = ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);
		GameFinisih = false;
		OneTimeCall = false;
		Animation2D.CacheAnimation2D(1000);
		// During a replay, OnDisable has already put the pieces back, so this snapshot is the
		// start layout.
		TempPos();
		Cheese1Exit = false;
		Cheese2Exit = false;
		Cheese3Exit = false;
		Cheese4Exit = false;
		Cheese5Exit = false;
		Timer_value = 0f;
		timer_string = "0.000";
		// Stopping by name first keeps a second blinker from running when OnEnable is called
		// again.
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");
		scoreboardcheck();
	}
	private void scoreboardcheck()
	{
		totalcointext.text = ScoreMain.TotalCoin.ToString();
		totalstartex.text = ScoreMain.TotalStar.ToString();
	}
	/// <summary>
	/// Shows Ready for 0.1 s and hides it for 0.2 s. The condition is tested after each cycle, so
	/// it flashes at least once and stops with the text hidden.
	/// </summary>
	private IEnumerator Blinker()
	{
		do
		{
			Ready.GetComponent<Renderer>().enabled = true;
			Ready_shdw.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.1f);
			Ready.GetComponent<Renderer>().enabled = false;
			Ready_shdw.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.2f);
		}
		while (!onceReady);
	}
	/// <summary>
	/// The ray comes from Camera.main, not MainCamera. For example, hitting a collider named
	/// Cheese3 invokes Button_Cheese3 at once.
	/// </summary>
	private void ReadTap()
	{
		if (InputX.GetMouseButtonDown(0))
		{
			RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(Camera.main.ScreenPointToRay(InputX.mousePosition), out hit))
			{
				s1 = "Button_";
				s2 = hit.collider.gameObject.name;
				s = s1 + s2;
				Invoke(s, 0f);
			}
		}
	}
	private void TempPos()
	{
		for (int i = 0; i < 5; i++)
		{
			NewPosCheese[i] = Cheese[i].localPosition;
		}
	}
	/// <summary>
	/// Per frame: dispatch taps, check completion, check the start tap, advance the timer, check
	/// failure, handle a held piece's release, then Escape.
	/// </summary>
	private void Update()
	{
		ReadTap();
		this.ProcessInput(MainCamera);
		circle_animate.Rotate(0f, 0f, 0.1f);
		// Each exit lowers the rat by 0.689156, so after k exits its y is the start y minus k ×
		// 0.689156. Completion fires the first frame it drops below -2.18.
		if (Rat.localPosition.y < -2.18f && !OneTimeCall)
		{
			started_the_timer = false;
			GameFinisih = true;
			OneTimeCall = true;
			Level_Completed();
		}
		if (!onceReady && InputX.GetMouseButtonDown(0) && !boardopen && R1.Contains(InputX.mousePosition))
		{
			onceReady = true;
			StartCoroutine(countdown());
		}
		if (started_the_timer && !boardopen)
		{
			// "f3" keeps three decimals, so 12.3456 shows as "12.346".
			Timer_value += Time.deltaTime;
			timer_string = Timer_value.ToString("f3");
			_Timer.text = timer_string;
			_Timer_shdw.text = timer_string;
		}
		// Failure pins the text to "50.000", shows the fail message and sets GameFinisih so pieces
		// ignore taps. Level_Completed is not called on this path.
		if (Timer_value >= 50f && !OneTimeCall)
		{
			started_the_timer = false;
			_Timer.text = "50.000";
			_Timer_shdw.text = "50.000";
			Lvl_failed_textmesh.GetComponent<Renderer>().enabled = true;
			Lvl_failed_textmesh_shdw.GetComponent<Renderer>().enabled = true;
			GameFinisih = true;
			OneTimeCall = true;
		}
		// Skipped once the timer reaches 50, so the pinned "50.000" is not overwritten.
		if (Timer_value < 50f)
		{
			_Timer.text = timer_string;
			_Timer_shdw.text = timer_string;
		}
		// Only the piece selected by the last accepted tap is checked. Its collider is disabled
		// while the release is handled and re-enabled at the end.
		switch (DragNo)
		{
		case 0:
			break;
		case 1:
			if (InputX.GetMouseButtonUp(0))
			{
				Cheese1Drag = false;
				Cheese[0].GetComponent<Collider>().enabled = false;
				// A release at x = 3.4 goes right, one at -3.2 goes left, and one at 2.9 returns
				// to NewPosCheese.
				if (Cheese[0].localPosition.x > 3f || Cheese[0].localPosition.x < -3f)
				{
					if (Cheese[0].localPosition.x > 3f)
					{
						Animation2D.StopAndRemoveAllAnimations(Cheese[0]);
						Animation2D.DoAnimate(Cheese[0], TargetRight.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f);
					}
					else
					{
						Animation2D.StopAndRemoveAllAnimations(Cheese[0]);
						Animation2D.DoAnimate(Cheese[0], TargetLeft.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f);
					}
					// Piece 1 has no lower-index pieces, so only the rat steps down.
					Rat.localPosition -= new Vector3(0f, 0.689156f, 0f);
					Cheese1Exit = true;
					TempPos();
					DragNo = 0;
					Cheese[0].GetComponent<Collider>().enabled = true;
				}
				else
				{
					// The animation is removed straight away and the piece is placed at its
					// snapshot position in the same frame.
					Animation2D.StopAndRemoveAllAnimations(Cheese[0]);
					Animation2D.DoAnimate(Cheese[0], NewPosCheese[0], Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f);
					Animation2D.StopAndRemoveAllAnimations(Cheese[0]);
					Cheese[0].localPosition = NewPosCheese[0];
					TempPos();
					DragNo = 0;
					Cheese[0].GetComponent<Collider>().enabled = true;
				}
			}
			break;
		case 2:
			if (InputX.GetMouseButtonUp(0))
			{
				Cheese2Drag = false;
				Cheese[1].GetComponent<Collider>().enabled = false;
				if (Cheese[1].localPosition.x > 3f || Cheese[1].localPosition.x < -3f)
				{
					Cheese2Exit = true;
					if (Cheese[1].localPosition.x > 3f)
					{
						Animation2D.StopAndRemoveAllAnimations(Cheese[1]);
						Animation2D.DoAnimate(Cheese[1], TargetRight.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f);
					}
					else
					{
						Animation2D.StopAndRemoveAllAnimations(Cheese[1]);
						Animation2D.DoAnimate(Cheese[1], TargetLeft.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f);
					}
					DragNo = 0;
					// Only lower-index pieces still in play drop by the same step as the rat.
					// Pieces already gone are skipped so they stay at their side targets.
					if (!Cheese1Exit)
					{
						Cheese[0].localPosition -= new Vector3(0f, 0.689156f, 0f);
					}
					Rat.localPosition -= new Vector3(0f, 0.689156f, 0f);
					TempPos();
					Cheese[1].GetComponent<Collider>().enabled = true;
				}
				else
				{
					Animation2D.StopAndRemoveAllAnimations(Cheese[1]);
					Animation2D.DoAnimate(Cheese[1], NewPosCheese[1], Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f);
					DragNo = 0;
					Animation2D.StopAndRemoveAllAnimations(Cheese[1]);
					Cheese[1].localPosition = NewPosCheese[1];
					TempPos();
					Cheese[1].GetComponent<Collider>().enabled = true;
				}
			}
			break;
		case 3:
			if (InputX.GetMouseButtonUp(0))
			{
				Cheese3Drag = false;
				Cheese[2].GetComponent<Collider>().enabled = false;
				if (Cheese[2].localPosition.x > 3f || Cheese[2].localPosition.x < -3f)
				{
					Cheese3Exit = true;
					if (Cheese[2].localPosition.x > 3f)
					{
						Animation2D.StopAndRemoveAllAnimations(Cheese[2]);
						Animation2D.DoAnimate(Cheese[2], TargetRight.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f);
					}
					else
					{
						Animation2D.StopAndRemoveAllAnimations(Cheese[2]);
						Animation2D.DoAnimate(Cheese[2], TargetLeft.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f);
					}
					DragNo = 0;
					if (!Cheese2Exit)
					{
						Cheese[1].localPosition -= new Vector3(0f, 0.689156f, 0f);
					}
					if (!Cheese1Exit)
					{
						Cheese[0].localPosition -= new Vector3(0f, 0.689156f, 0f);
					}
					Rat.localPosition -= new Vector3(0f, 0.689156f, 0f);
					TempPos();
					Cheese[2].GetComponent<Collider>().enabled = true;
				}
				else
				{
					Animation2D.StopAndRemoveAllAnimations(Cheese[2]);
					Animation2D.DoAnimate(Cheese[2], NewPosCheese[2], Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f);
					DragNo = 0;
					Animation2D.StopAndRemoveAllAnimations(Cheese[2]);
					Cheese[2].localPosition = NewPosCheese[2];
					TempPos();
					Cheese[2].GetComponent<Collider>().enabled = true;
				}
			}
			break;
		case 4:
			if (InputX.GetMouseButtonUp(0))
			{
				Cheese4Drag = false;
				Cheese[3].GetComponent<Collider>().enabled = false;
				if (Cheese[3].localPosition.x > 3f || Cheese[3].localPosition.x < -3f)
				{
					Cheese4Exit = true;
					if (Cheese[3].localPosition.x > 3f)
					{
						Animation2D.StopAndRemoveAllAnimations(Cheese[3]);
						Animation2D.DoAnimate(Cheese[3], TargetRight.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f);
					}
					else
					{
						Animation2D.StopAndRemoveAllAnimations(Cheese[3]);
						Animation2D.DoAnimate(Cheese[3], TargetLeft.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f);
					}
					DragNo = 0;
					if (!Cheese3Exit)
					{
						Cheese[2].localPosition -= new Vector3(0f, 0.689156f, 0f);
					}
					if (!Cheese2Exit)
					{
						Cheese[1].localPosition -= new Vector3(0f, 0.689156f, 0f);
					}
					if (!Cheese1Exit)
					{
						Cheese[0].localPosition -= new Vector3(0f, 0.689156f, 0f);
					}
					Rat.localPosition -= new Vector3(0f, 0.689156f, 0f);
					TempPos();
					Cheese[3].GetComponent<Collider>().enabled = true;
				}
				else
				{
					Animation2D.StopAndRemoveAllAnimations(Cheese[3]);
					Animation2D.DoAnimate(Cheese[3], NewPosCheese[3], Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f);
					DragNo = 0;
					Animation2D.StopAndRemoveAllAnimations(Cheese[3]);
					Cheese[3].localPosition = NewPosCheese[3];
					TempPos();
					Cheese[3].GetComponent<Collider>().enabled = true;
				}
			}
			break;
		case 5:
			if (InputX.GetMouseButtonUp(0))
			{
				Cheese5Drag = false;
				Cheese[4].GetComponent<Collider>().enabled = false;
				if (Cheese[4].localPosition.x > 3f || Cheese[4].localPosition.x < -3f)
				{
					Cheese5Exit = true;
					if (Cheese[4].localPosition.x > 3f)
					{
						Animation2D.StopAndRemoveAllAnimations(Cheese[4]);
						Animation2D.DoAnimate(Cheese[4], TargetRight.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f);
					}
					else
					{
						Animation2D.StopAndRemoveAllAnimations(Cheese[4]);
						Animation2D.DoAnimate(Cheese[4], TargetLeft.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f);
					}
					DragNo = 0;
					// The fifth piece is the last index, so up to four pieces are shifted, each
					// only if it has not exited.
					if (!Cheese4Exit)
					{
						Cheese[3].localPosition -= new Vector3(0f, 0.689156f, 0f);
					}
					if (!Cheese3Exit)
					{
						Cheese[2].localPosition -= new Vector3(0f, 0.689156f, 0f);
					}
					if (!Cheese2Exit)
					{
						Cheese[1].localPosition -= new Vector3(0f, 0.689156f, 0f);
					}
					if (!Cheese1Exit)
					{
						Cheese[0].localPosition -= new Vector3(0f, 0.689156f, 0f);
					}
					Rat.localPosition -= new Vector3(0f, 0.689156f, 0f);
					TempPos();
					Cheese[4].GetComponent<Collider>().enabled = true;
				}
				else
				{
					Animation2D.StopAndRemoveAllAnimations(Cheese[4]);
					Animation2D.DoAnimate(Cheese[4], NewPosCheese[4], Animation2D.AnimationMode.LocalPosition, false, 0f, ac, 0.5f);
					DragNo = 0;
					Animation2D.StopAndRemoveAllAnimations(Cheese[4]);
					Cheese[4].localPosition = NewPosCheese[4];
					TempPos();
					Cheese[4].GetComponent<Collider>().enabled = true;
				}
			}
			break;
		}
		// Escape reuses the button actions, so their InputDisable and boardopen guards still
		// apply.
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
	/// <summary>
	/// The zero-second wait defers the timer start to a later frame, so the tap that started the
	/// game is not counted in the elapsed time.
	/// </summary>
	private IEnumerator countdown()
	{
		yield return new WaitForSeconds(0f);
		level_failed = false;
		started_the_timer = true;
	}
	/// <summary>
	/// Reached only through Invoke in ReadTap. Taps before the start tap, after the game ends or on
	/// a piece that has exited are ignored.
	/// </summary>
	private void Button_Cheese1()
	{
		if (onceReady && !GameFinisih && !Cheese1Exit)
		{
			Cheese1Drag = true;
			DragNo = 1;
			if (Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
			}
		}
	}
	private void Button_Cheese2()
	{
		if (onceReady && !GameFinisih && !Cheese2Exit)
		{
			Cheese2Drag = true;
			DragNo = 2;
			if (Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
			}
		}
	}
	private void Button_Cheese3()
	{
		if (onceReady && !GameFinisih && !Cheese3Exit)
		{
			Cheese3Drag = true;
			DragNo = 3;
			if (Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
			}
		}
	}
	private void Button_Cheese4()
	{
		if (onceReady && !GameFinisih && !Cheese4Exit)
		{
			Cheese4Drag = true;
			DragNo = 4;
			if (Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
			}
		}
	}
	private void Button_Cheese5()
	{
		if (onceReady && !GameFinisih && !Cheese5Exit)
		{
			Cheese5Drag = true;
			DragNo = 5;
			if (Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
			}
		}
	}
	/// <summary>
	/// Stops the timer at once, then Waitjust rebuilds the run without deactivating the object.
	/// </summary>
	public void Action_Replay_TouchDown()
	{
		if (!InputDisable)
		{
			Back_no = 0;
			if (Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
			}
			started_the_timer = false;
			StartCoroutine(Waitjust());
		}
	}
	/// <summary>
	/// Calls the lifecycle methods as plain methods: the layout is restored now, and all state
	/// resets after 0.1 s.
	/// </summary>
	private IEnumerator Waitjust()
	{
		OnDisable();
		yield return new WaitForSeconds(0.1f);
		OnEnable();
	}
	/// <summary>
	/// Also runs when the component is disabled, so leaving for the menu puts every piece and the
	/// rat back as well.
	/// </summary>
	private void OnDisable()
	{
		for (int i = 0; i < 5; i++)
		{
			Animation2D.StopAndRemoveAllAnimations(Cheese[i].transform);
			Cheese[i].localPosition = oldposCheese[i];
		}
		Rat.localPosition = RatOldPos;
	}
	/// <summary>
	/// Moves the camera to the menu view and swaps the active roots. Disabling this script triggers
	/// OnDisable.
	/// </summary>
	public void Action_Menu_TouchDown()
	{
		if (!InputDisable)
		{
			if (Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
			}
			MainCamera.transform.localPosition = new Vector3(-100f, 1f, -10f);
			RefScript.MiniGame_22_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			enabled = false;
			RefScript.ScriptOfMenu.enabled = true;
			MenuScript.levelBoardNum = 3;
		}
	}
	/// <summary>
	/// The board slides to z = -3.5 and scales to 1 over 0.5 s. Input stays blocked until stopboard
	/// runs 0.55 s later, just after the animation ends.
	/// </summary>
	public void Action_Help_TouchDown()
	{
		if (!boardopen && !InputDisable)
		{
			Back_no = 2;
			InputDisable = true;
			if (Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
			}
			boardopen = true;
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, -3.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f);
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(1f, 1f, 1f), Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f);
			Invoke("stopboard", 0.55f);
		}
	}
	/// <summary>
	/// Clears any leftover board animation and releases the input lock set by the open or close
	/// action.
	/// </summary>
	private void stopboard()
	{
		Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
		InputDisable = false;
	}
	/// <summary>
	/// Reverses the open animation to z = 3.5 and scale 0. boardopen is cleared at once, so the
	/// timer resumes while the board is still closing.
	/// </summary>
	public void Action_Close()
	{
		if (boardopen && !InputDisable)
		{
			Back_no = 0;
			InputDisable = true;
			if (Home_script.SoundCount)
			{
				GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
			}
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, HintBoard.transform.localPosition.y, 3.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, bc, 0.5f);
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(0f, 0f, 0f), Animation2D.AnimationMode.LocalScale, false, 0f, bc, 0.5f);
			Invoke("stopboard", 0.55f);
			boardopen = false;
		}
	}
	/// <summary>
	/// The score panel turns on immediately, while the sound, camera move and scoring wait 0.5 s.
	/// </summary>
	private void Level_Completed()
	{
		InputDisable = true;
		Invoke("levelcompletesounds", 0.5f);
		RefScript.ScoreChild.SetActive(true);
	}
	private void levelcompletesounds()
	{
		Back_no = 1;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1f);
		}
		MainCamera.transform.localPosition = new Vector3(-300f, 1f, -10f);
		// Converts to whole milliseconds: 12.3456 s gives 12345.
		float num = (int)(Timer_value * 1000f);
		RefScript.ScriptOfScore.Star(num, 21, "star_prefs_game22", "score_prefs_game22");
	}
	/// <summary>
	/// Has no InputDisable check, because InputDisable is still set after completion when this is
	/// reached from the score screen or from Escape with Back_no 1.
	/// </summary>
	public void Action_MenuMainBtn()
	{
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
		}
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3(-100f, 1f, -10f);
		RefScript.MiniGame_22_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		RefScript.ScriptOfGame22.enabled = false;
		RefScript.ScriptOfMenu.enabled = true;
		MenuScript.levelBoardNum = 3;
	}
	/// <summary>
	/// Clears InputDisable first, because Action_Replay_TouchDown does nothing while it is set.
	/// </summary>
	public void Action_ResetMainBtn()
	{
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3(630f, 1f, -10f);
		RefScript.ScoreChild.SetActive(false);
		Action_Replay_TouchDown();
	}
}
