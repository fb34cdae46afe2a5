/*
 * Runs a timed tap minigame: a tap inside a screen rectangle starts a five-second timer, and
 * during it each tap on a mouse object hides that mouse, plays a firework there and adds one to a
 * pop count. Update advances the timer and ends the round at 5 s by disabling the mouse colliders
 * and handing the count to a score screen. It also maps the Escape key to a back action chosen by
 * Back_no. OnEnable and ResetRound both randomise every mouse's body texture and eye animation.
 * OnDisable runs ResetRound through the replay handler, so the next enable starts from a clean
 * round. InputDisable and boardopen act as shared locks that keep buttons from acting while the
 * hint board animates or after the round has ended.
 */
using UnityEngine;
using PRIDALIN;
using System.Collections;

public class Game7_script : MonoBehaviour {

	public Camera MainCamera;
	public AllRefrence RefScript;

	public Transform circle_animate;
	public TextMesh _Timer;
	public TextMesh Ready;
	public TextMesh _Timer_shdw;
	public TextMesh Ready_shdw;
	/// <summary>
	/// Set by the first valid start tap and cleared only by ResetRound. While it is false, the
	/// mouse handlers ignore taps and the Blinker loop keeps running.
	/// </summary>
	public bool onceReady;
	public bool started_the_timer;
	/// <summary>
	/// Elapsed round time in seconds. It grows only while started_the_timer is set and the hint
	/// board is closed.
	/// </summary>
	public float Timer_value;
	public string timer_string = "0.000";
	public Texture[] Mouse_color_changer;
	public GameObject[] Mouses;
	public Renderer[] to_change_color;
	public GameObject HintBoard;
	public Transform rectOriginal;
	/// <summary>
	/// Screen-space rectangle of the rectOriginal quad, computed in OnEnable. A start tap must land
	/// inside it.
	/// </summary>
	private Rect R1;
	/// <summary>
	/// True from the start of Action_Help_TouchDown until Action_Close begins. The timer and the
	/// start tap are both held while it is set.
	/// </summary>
	private bool boardopen;
	public PRIDALIN.PRIDALINAnimationCurve bc;
	/// <summary>
	/// Number of mice popped this round. It is reset to 0 in OnEnable and in ResetRound.
	/// </summary>
	public int poped;
	public ParticleSystem firework;
	public AudioClip BtnSound;
	public AudioClip RattyTap;
	public AudioClip LevelCompletedSound;
	/// <summary>
	/// Latch that lets the 5-second end-of-round block run only once per round.
	/// </summary>
	private bool OneTimeCalled;
	public TextMesh totalcointext;
	public TextMesh totalstartex;
	/// <summary>
	/// Blocks replay, menu, help and close while set. Help and close set it for the 0.55 s board
	/// animation, and Level_Completed sets it until a score-screen button clears it.
	/// </summary>
	public bool InputDisable;

	
	//mouse ---------------
	public PRIDALIN.FramesAnimation[] mouse_eye_anime;
	
	public Texture2D[] blue;
	public Texture2D[] cyan;
	public Texture2D[] red;
	public Texture2D[] green;
	public Texture2D[] yellow;
	//mouse_frames ---------------
	
	public Material[] mat_frame;
	/// <summary>
	/// Selects what Escape does. 0 goes to the menu, 1 takes the score screen's main-menu path, and
	/// 2 closes the hint board.
	/// </summary>
	private int Back_no;
	void Start () 
	{
		
	}


	/// <summary>
	/// Shows the current Timer_value instead of zeroing it. This relies on the reset that OnDisable
	/// performed the last time the component was turned off. onceReady is also not reset here.
	/// </summary>
	void OnEnable()
	{
		Back_no = 0;
		InputDisable=false;
		OneTimeCalled=false;
		PRIDALIN.TouchDragManager.Instance.SetCamera(MainCamera);
		timer_string = Timer_value.ToString("f3");
		poped=0;
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;
		
		boardopen = false;
		// Computed once per enable, so the rectangle follows the camera as it is when the script
		// is enabled.
		R1 = PRIDALIN.ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);

		// Stopping by name before starting keeps only one Blinker loop running if one is already
		// active.
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");

		scoreboardcheck();
	
		// The tick count is cast to int, which keeps its low 32 bits, so every enable gets a
		// different colour layout.
		Random.seed = (int)System.DateTime.Now.Ticks;
		for(int i=0; i< to_change_color.Length; i++)
		{
			
			// The integer overload excludes the upper bound, so select_it is 0 to 4.
			// Mouse_color_changer and mat_frame each need at least five entries. mouse_eye_anime
			// must be at least as long as to_change_color.
			int select_it = Random.Range(0,5);
			to_change_color[i].material.mainTexture = Mouse_color_changer[select_it];
			// The same index selects the body texture, the eye material and the matching eye frame
			// set, so body and eyes stay the same colour. For example, 2 picks
			// Mouse_color_changer[2], mat_frame[2] and the red frames.
			switch(select_it)
			{
				case 0://blue
					mouse_eye_anime[i].GetComponent<Renderer>().material = mat_frame[select_it];
					mouse_eye_anime[i].textureArray = blue;
				break;
				
				case 1://green
					mouse_eye_anime[i].GetComponent<Renderer>().material = mat_frame[select_it];
					mouse_eye_anime[i].textureArray = green;
				break;
				
				case 2://red
					mouse_eye_anime[i].GetComponent<Renderer>().material = mat_frame[select_it];
					mouse_eye_anime[i].textureArray = red;
				break;
				
				case 3://cyan
					mouse_eye_anime[i].GetComponent<Renderer>().material = mat_frame[select_it];
					mouse_eye_anime[i].textureArray = cyan;
				break;
				
				case 4://yellow
					mouse_eye_anime[i].GetComponent<Renderer>().material = mat_frame[select_it];
					mouse_eye_anime[i].textureArray = yellow;
				break;
				
			}
			// Each mouse gets its own pause of 2.5 to 5.5 s between eye loops, so the mice do not
			// animate in step.
			mouse_eye_anime[i].delayBetweenLoop = Random.Range(2.5f,5.5f); 
			mouse_eye_anime[i].StartAnimation(); //if you want start with begining
		}
	}
	/// <summary>
	/// Copies the stored coin and star totals into the header texts. It is called on enable and on
	/// every reset.
	/// </summary>
	private void scoreboardcheck()
	{
		totalcointext.text = ScoreMain.TotalCoin.ToString();
		totalstartex.text = ScoreMain.TotalStar.ToString();
	}
	/// <summary>
	/// Flashes both Ready texts on for 0.1 s and off for 0.2 s until onceReady is set. The loop
	/// condition is checked only after the off phase, so the texts always end hidden.
	/// </summary>
	IEnumerator Blinker()
	{
		while(!onceReady){
		Ready.GetComponent<Renderer>().enabled = true;
		Ready_shdw.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(0.1f);
		Ready.GetComponent<Renderer>().enabled = false;
		Ready_shdw.GetComponent<Renderer>().enabled = false;
		yield return new WaitForSeconds(0.2f);
		}
	}

	void Update () 
	{
		// Feeds this frame's touch input to the PRIDALIN handling for MainCamera. That handling
		// presumably dispatches the Action_ methods below.
		this.ProcessInput(MainCamera);

		// Rotates by 0.1 degrees around z on every frame, so the spin speed depends on the frame
		// rate.
		circle_animate.Rotate(0,0,0.1f);

		// Only one start tap counts per round, because onceReady then stays true. A tap while the
		// hint board is open or outside R1 does nothing.
		if(!onceReady && PRIDALIN.InputX.GetMouseButtonDown(0) && !boardopen && R1.Contains(PRIDALIN.InputX.mousePosition))
		{
			onceReady = true;
			started_the_timer = true;
		}
		
		// Opening the help board pauses the count without clearing started_the_timer, so the timer
		// resumes as soon as Action_Close clears boardopen.
		if(started_the_timer && !boardopen)
		{
			Timer_value += Time.deltaTime; 
			timer_string = Timer_value.ToString("f3");
			_Timer.text = timer_string;
			_Timer_shdw.text = timer_string;
		}

		// Timer_value keeps counting past 5 until the next frame checks it, so the text is pinned
		// to "5.000". OneTimeCalled keeps Level_Completed from firing every frame after that;
		// ResetRound() clears it for a replay.
		if(Timer_value >= 5 && !OneTimeCalled)
		{
			OneTimeCalled = true;
			for(int i=0;i< Mouses.Length;i++)
			{
				Mouses[i].GetComponent<Collider>().enabled = false;
			}
			started_the_timer =false;
			_Timer.text="5.000";
			_Timer_shdw.text = "5.000";
			_Timer.color = Color.red;
			Level_Completed();
		}
		
		
		
		// Back --------------------------------
		if (PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
		{
			// Level_Completed sets InputDisable, so during the first 0.5 s after the round ends
			// Back_no is still 0 and Escape does nothing. After levelcompletesounds sets it to 1,
			// Escape runs Action_MenuMainBtn.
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
	/// Each handler pops one fixed mouse index (handler N uses Mouses[N-1]). Hiding the object
	/// prevents a second tap on the same mouse. A tap before the start tap does nothing, and the
	/// colliders are switched off at 5 s, so a pop counts only within the round.
	/// </summary>
	public void Action_Mouse1_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[0].SetActive(false);
		// One particle system is shared by all mice. It is moved to the popped mouse's position
		// before it plays.
		firework.transform.position = Mouses[0].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse2_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[1].SetActive(false);
		Mouses[1].SetActive(false);
		firework.transform.position = Mouses[1].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse3_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[2].SetActive(false);
		Mouses[2].SetActive(false);
		firework.transform.position = Mouses[2].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse4_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[3].SetActive(false);
		Mouses[3].SetActive(false);
		firework.transform.position = Mouses[3].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse5_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[4].SetActive(false);
		Mouses[4].SetActive(false);
		firework.transform.position = Mouses[4].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse6_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[5].SetActive(false);
		Mouses[5].SetActive(false);
		firework.transform.position = Mouses[5].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse7_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[6].SetActive(false);
		Mouses[6].SetActive(false);
		firework.transform.position = Mouses[6].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse8_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[7].SetActive(false);
		Mouses[7].SetActive(false);
		firework.transform.position = Mouses[7].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse9_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}

		Mouses[8].SetActive(false);
		Mouses[8].SetActive(false);
		firework.transform.position = Mouses[8].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse10_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}

		Mouses[9].SetActive(false);
		Mouses[9].SetActive(false);
		firework.transform.position = Mouses[9].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse11_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[10].SetActive(false);
		Mouses[10].SetActive(false);
		firework.transform.position = Mouses[10].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse12_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[11].SetActive(false);
		Mouses[11].SetActive(false);
		firework.transform.position = Mouses[11].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse13_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[12].SetActive(false);
		Mouses[12].SetActive(false);
		firework.transform.position = Mouses[12].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse14_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[13].SetActive(false);
		Mouses[13].SetActive(false);
		firework.transform.position = Mouses[13].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse15_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[14].SetActive(false);
		Mouses[14].SetActive(false);
		firework.transform.position = Mouses[14].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse16_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[15].SetActive(false);
		Mouses[15].SetActive(false);
		firework.transform.position = Mouses[15].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse17_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[16].SetActive(false);
		Mouses[16].SetActive(false);
		firework.transform.position = Mouses[16].transform.position;
		firework.Play();
		poped++;
	}

	public void Action_Mouse18_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[17].SetActive(false);
		Mouses[17].SetActive(false);
		firework.transform.position = Mouses[17].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse19_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[18].SetActive(false);
		Mouses[18].SetActive(false);
		firework.transform.position = Mouses[18].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse20_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[19].SetActive(false);
		Mouses[19].SetActive(false);
		firework.transform.position = Mouses[19].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse21_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[20].SetActive(false);
		Mouses[20].SetActive(false);
		firework.transform.position = Mouses[20].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse22_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[21].SetActive(false);
		Mouses[21].SetActive(false);
		firework.transform.position = Mouses[21].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse23_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[22].SetActive(false);
		Mouses[22].SetActive(false);
		firework.transform.position = Mouses[22].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse24_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[23].SetActive(false);
		Mouses[23].SetActive(false);
		firework.transform.position = Mouses[23].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse25_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[24].SetActive(false);
		Mouses[24].SetActive(false);
		firework.transform.position = Mouses[24].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse26_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[25].SetActive(false);
		Mouses[25].SetActive(false);
		firework.transform.position = Mouses[25].transform.position;
		firework.Play();
		poped++;
	}
	public void Action_Mouse27_TouchDown()
	{
		if(!onceReady) return;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(RattyTap, 1f);
		}
		
		Mouses[26].SetActive(false);
		Mouses[26].SetActive(false);
		firework.transform.position = Mouses[26].transform.position;
		firework.Play();
		poped++;
	}
	
	/// <summary>
	/// Ignored while InputDisable is set. OnDisable and Action_ResetMainBtn both reach ResetRound
	/// through this method.
	/// </summary>
	public void Action_Replay_TouchDown()
	{
		if(!InputDisable)
		{
			Back_no = 0;
			// ResetRound does not clear started_the_timer, so it is cleared here. Otherwise the
			// timer would resume from 0 before any start tap.
			started_the_timer =false;
			ResetRound();
		}
	}
	
	/// <summary>
	/// Restores every piece of round state: timer, colour, pop count, ready flag, fresh random
	/// colours, and all mice active with colliders on.
	/// </summary>
	void ResetRound()
	{
		InputDisable = false;
		firework.Stop();
		
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
		}
		
		OneTimeCalled=false;
		scoreboardcheck();
		// Timer_value must drop below 5 here, together with the OneTimeCalled reset above.
		// Otherwise Update would end the new round on its first frame.
		Timer_value = 0;
		timer_string = "0.000";
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;
		_Timer.color = Color.black;
		poped =0;
		onceReady = false;
	
		Random.seed = (int)System.DateTime.Now.Ticks;
		for(int i=0; i< to_change_color.Length; i++)
		{
			
			int select_it = Random.Range(0,5);
			to_change_color[i].material.mainTexture = Mouse_color_changer[select_it];
			switch(select_it)
			{
				case 0://blue
					mouse_eye_anime[i].GetComponent<Renderer>().material = mat_frame[select_it];
					mouse_eye_anime[i].textureArray = blue;
				break;
				
				case 1://green
					mouse_eye_anime[i].GetComponent<Renderer>().material = mat_frame[select_it];
					mouse_eye_anime[i].textureArray = green;
				break;
				
				case 2://red
					mouse_eye_anime[i].GetComponent<Renderer>().material = mat_frame[select_it];
					mouse_eye_anime[i].textureArray = red;
				break;
				
				case 3://cyan
					mouse_eye_anime[i].GetComponent<Renderer>().material = mat_frame[select_it];
					mouse_eye_anime[i].textureArray = cyan;
				break;
				
				case 4://yellow
					mouse_eye_anime[i].GetComponent<Renderer>().material = mat_frame[select_it];
					mouse_eye_anime[i].textureArray = yellow;
				break;
			}
			
			mouse_eye_anime[i].delayBetweenLoop = Random.Range(2.5f,5.5f); 
			mouse_eye_anime[i].StartAnimation(); 	//if you want start with begining
		}
		
		// Brings back every mouse hidden by a pop and turns its collider on again after
		// Level_Completed disabled them.
		for(int i=0;i< Mouses.Length;i++)
		{
			Mouses[i].SetActive(true);
			Mouses[i].GetComponent<Collider>().enabled = true;
		}
		// onceReady was set to false above, so the restarted Blinker flashes the Ready text again
		// until the next start tap.
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");
	}
	
	/// <summary>
	/// Resets the round whenever the component is turned off, including from the menu buttons. This
	/// happens only if InputDisable is clear at that moment. It also stops every eye animation that
	/// OnEnable or ResetRound started.
	/// </summary>
	void OnDisable ()
	{
		Action_Replay_TouchDown ();
		for (int i = 0; i < to_change_color.Length; i++) 
		{
			mouse_eye_anime [i].StopAnimation ();
		}
	}
	
	public void Action_Menu_TouchDown()
	{
		if(!InputDisable)
		{
			MainCamera.transform.localPosition = new Vector3(-100,1,-10);
			RefScript.MiniGame_7_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			// Disabling this component runs OnDisable. Because InputDisable was checked as false
			// above, the round is reset there.
			enabled = false;
			RefScript.ScriptOfMenu.enabled = true;
			MenuScript.levelBoardNum = 1;
		}
	}
	
	/// <summary>
	/// Opens only when the board is closed and no other animation or end-of-round lock is active.
	/// Setting Back_no to 2 makes Escape close the board.
	/// </summary>
	public void Action_Help_TouchDown()
	{
		if(!boardopen && !InputDisable)
		{
			Back_no = 2;
			InputDisable = true;
		
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
		}
		boardopen =true;
		// Slides the board to local z -3.5 and scales it to 1 over 0.5 s along curve bc. The close
		// path moves it to z 3.5 and scale 0.
		PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,-3.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition,false, 0, bc, 0.5f,new Vector3(1,1,1));		
		PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(1,1,1), PRIDALIN.Animation2D.AnimationMode.LocalScale,false, 0, bc, 0.5f,new Vector3(1,1,1));
         // The 0.55 s delay is just longer than the 0.5 s animation, so stopboard removes the
         // animations after they finish and only then unlocks input.
         Invoke("stopboard",0.55f);
		}
	}
	
	/// <summary>
	/// Called only through Invoke after a help or close animation. It clears the animations on the
	/// board and releases the InputDisable lock.
	/// </summary>
	void stopboard()
	{
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
		InputDisable = false;
	}
	
	public void Action_Close()
	{
		if(boardopen && !InputDisable)
		{
			Back_no = 0;
			InputDisable = true;
		
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(BtnSound, 1f);
		}
		PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,3.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition,false, 0, bc, 0.5f,new Vector3(1,1,1));
		PRIDALIN.Animation2D.DoAnimate(HintBoard.transform, new Vector3(0,0,0), PRIDALIN.Animation2D.AnimationMode.LocalScale,false, 0, bc, 0.5f,new Vector3(1,1,1));
		Invoke("stopboard",0.55f);
		// boardopen is cleared as the close animation starts, not when it ends, so the timer and
		// start tap become live again straight away.
		boardopen = false;
		}
	}

	/// <summary>
	/// Runs once per round, from Update when Timer_value reaches 5. It locks input and shows the
	/// score child at once; the sound and camera move follow 0.5 s later.
	/// </summary>
	private void Level_Completed()
	{
		
		InputDisable=true;
		// A board stop still pending from a close just before 5 s would clear the lock above.
		CancelInvoke("stopboard");
		// The delayed call also sets Back_no to 1, so Escape changes to the score-screen behaviour
		// only after this delay.
		Invoke("levelcompletesounds",0.5f);
		RefScript.ScoreChild.SetActive(true);
	
	}
	
	/// <summary>
	/// Moves the camera to the score view at x -300 and passes the round's pop count to the score
	/// script's Star2. It does not clear InputDisable; only the two score-screen buttons below do
	/// that.
	/// </summary>
	private void levelcompletesounds()
	{
		Back_no = 1;
		if (Home_script.SoundCount)
		{
			GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1f);
		}
		MainCamera.transform.localPosition = new Vector3(-300,1,-10);
		// The pop count is passed to Star2 as a float together with 6; for example, 4 pops gives
		// 4f.
		RefScript.ScriptOfScore.Star2(poped,6,"star_prefs_game7","score_prefs_game7");
	}
	public void Action_MenuMainBtn()
	{
		// Must be cleared before the component is disabled below. Action_Replay_TouchDown, which
		// OnDisable calls, does nothing while InputDisable is set.
		InputDisable=false;
		MainCamera.transform.localPosition = new Vector3(-100,1,-10);
		RefScript.MiniGame_7_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		RefScript.ScriptOfGame7.enabled = false;
		RefScript.ScriptOfMenu.enabled = true;
		MenuScript.levelBoardNum = 1;
	}
	
	/// <summary>
	/// Score-screen replay button. It hides the score child and moves the camera to x 180, then
	/// starts a fresh round.
	/// </summary>
	public void Action_ResetMainBtn()
	{
		// Clearing the lock first lets Action_Replay_TouchDown pass its guard and call ResetRound.
		InputDisable=false;
		MainCamera.transform.localPosition = new Vector3(180,1,-10);
		RefScript.ScoreChild.SetActive(false);
		Action_Replay_TouchDown();
	}
}
