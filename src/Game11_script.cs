/*
 * Runs an ordering minigame: the first tap inside R1 draws eight different numbers from 1 to 99,
 * shows them on the mice and starts a timer, and the mice must be tapped from the smallest number
 * up. Each mouse handler passes its slot's number to GlobalChecker, which compares it with the
 * next value of the sorted array_stored. Eight correct taps end the round through Level_Completed
 * and levelcompletesounds, which score the elapsed milliseconds. A wrong tap stops the timer,
 * marks the expected number red and disables every mouse. ResetRound restores the start state, and
 * disabling the script runs it through Action_Replay_TouchDown.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using PRIDALIN;

public class Game11_script : MonoBehaviour {
	public Camera MainCamera;
	public AllRefrence RefScript;
	
	public Transform circle_animate;
	public TextMesh _Timer;
	public string timer_string = "0.000";
	
	public TextMesh _Timer_shdw;
	
	public TextMesh Ready;
	public TextMesh Ready_shdw;

	public TextMesh lvl_failed;
	public TextMesh lvl_failed_shdw;
	
	public bool onceReady = false;
	public bool started_the_timer = false;
	
	/// <summary>
	/// mouses[i], Numbers_TextMeshes[i] and Unsorted_array[i] describe the same slot; the handlers
	/// and the uniqueness check assume eight slots.
	/// </summary>
	public GameObject[] mouses;
	/// <summary>
	/// The drawn numbers sorted ascending; GlobalChecker expects array_stored[counter] next and
	/// zeroes each matched entry.
	/// </summary>
	public int[] array_stored;
	/// <summary>
	/// The drawn numbers in slot order, so a slot's number can be found from its mouse and back.
	/// </summary>
	public int[] Unsorted_array;
	public TextMesh[] Numbers_TextMeshes;
	public TextMesh[] Numbers_TextMeshes_Shdw;
	public string[] Number_strings;
	
	public float Timer_value;
	
	/// <summary>
	/// Correct taps so far, which is also the index of the next expected value in array_stored.
	/// </summary>
	public int counter = 0;
	public int random_generator = 0;
	/// <summary>
	/// Slot whose number turns red after a wrong tap.
	/// </summary>
	public int Imp_index = 0;
	
	public ParticleSystem firework;
	
	public GameObject HintBoard;
	public Transform rectOriginal;
	private Rect R1;

	private bool boardopen = false;

	public PRIDALINAnimationCurve bc;
	
	public AudioClip BtnSound;
	public AudioClip LevelCompletedSound;
	public AudioClip RattyTap;
	public AudioClip LevelFailedSound;
	public AudioClip Incorrect;
	
	public TextMesh totalcointext;
	public TextMesh totalstartex;
	private int Back_no = 0;


	public bool InputDisable = false;
	void Start () {
	
	}
	void OnEnable () {
		InputDisable = false;
		Back_no = 0;
		TouchDragManager.Instance.SetCamera(MainCamera);
		scoreboardcheck();
		// Three decimals, e.g. 1.5 is shown as 1.500.
		timer_string = Timer_value.ToString("f3");
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");
		boardopen = false;
		R1 = ScreenX.FindRectFromQuad( rectOriginal.transform , MainCamera);
	}

	void scoreboardcheck() {
		totalcointext.text = ScoreMain.TotalCoin.ToString();
		totalstartex.text = ScoreMain.TotalStar.ToString();
	}
	
	/// <summary>
	/// Same flashing prompt as in the other minigame, ending with both texts hidden once onceReady
	/// is set.
	/// </summary>
	IEnumerator Blinker () {
		while (!onceReady) {
			
			Ready.GetComponent<Renderer>().enabled = true;
			Ready_shdw.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.1f);
			Ready.GetComponent<Renderer>().enabled = false;
			Ready_shdw.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.2f);
		}
	}

	void Update () {
		this.ProcessInput(MainCamera);
		// Turns circle_animate 0.1 degree each frame, so its speed follows the frame rate.
		circle_animate.Rotate(0,0,0.1f);
			
		if (!onceReady) {
			if(InputX.GetMouseButtonDown(0) && !boardopen && R1.Contains(InputX.mousePosition)) {
				// Each slot redraws until its number differs from all eight entries of
				// array_stored, which hold this pass's earlier draws and whatever later slots
				// still hold (zeros after ResetRound); Random.Range(1, 100) gives only 1 to 99.
				for (int i = 0; i < array_stored.Length; i++) {
					while (true) {
						Random.seed = (int) System.DateTime.Now.Ticks;
						random_generator = Random.Range(1,100);
						if (random_generator != array_stored[0] &&
						    random_generator != array_stored[1] &&
						    random_generator != array_stored[2] &&
						    random_generator != array_stored[3] &&
						    random_generator != array_stored[4] &&
						    random_generator != array_stored[5] &&
						    random_generator != array_stored[6] &&
						    random_generator != array_stored[7]) {
							
							array_stored[i] = random_generator;
							random_generator++;
							Number_strings[i] = array_stored[i].ToString();
							Numbers_TextMeshes[i].text = Number_strings[i];
							Numbers_TextMeshes_Shdw[i].text = Number_strings[i];
							Unsorted_array[i] = array_stored[i];
							break;
						}
					}
				}
					onceReady = true;
					started_the_timer = true;
					// Sorting after the draw turns array_stored into the tap order, e.g. draws 42,
					// 7, 63 give 7, 42, 63, while Unsorted_array keeps them by slot.
					System.Array.Sort(array_stored);
				}
		}
		
		
		// The timer runs only while the board is closed, so reading the hint doesn't add to the
		// time.
		if (started_the_timer && !boardopen) {
			Timer_value = Timer_value + Time.deltaTime;
			timer_string = Timer_value.ToString("f3");
			_Timer.text = timer_string;
			_Timer_shdw.text = timer_string;
		}
		if(InputX.GetKeyUp(KeyCode.Escape)) {
			if(Back_no == 0) {
				Action_Menu_TouchDown();
			}
			else if (Back_no == 1) {
				Action_MenuMainBtn();
			}
			else if (Back_no == 2) {
				Action_Close();
			}
		}
		
	}
	
	/// <summary>
	/// Slot i always passes Unsorted_array[i] and mouses[i].
	/// </summary>
	public void Action_Mouse_1_TouchDown() {
		    GlobalChecker(Unsorted_array[0],mouses[0]);
	}
	public void Action_Mouse_2_TouchDown() {
			GlobalChecker(Unsorted_array[1],mouses[1]);
	}
	public void Action_Mouse_3_TouchDown() {
			GlobalChecker(Unsorted_array[2],mouses[2]);
	}
	public void Action_Mouse_4_TouchDown() {
			GlobalChecker(Unsorted_array[3],mouses[3]);
	}
	public void Action_Mouse_5_TouchDown() {
			GlobalChecker(Unsorted_array[4],mouses[4]);
	}
	public void Action_Mouse_6_TouchDown() {
			GlobalChecker(Unsorted_array[5],mouses[5]);
	}
	public void Action_Mouse_7_TouchDown() {
			GlobalChecker(Unsorted_array[6],mouses[6]);
	}
	public void Action_Mouse_8_TouchDown() {
			GlobalChecker(Unsorted_array[7],mouses[7]);
	}

    private void GlobalChecker(int recieved_number, GameObject hideMouses)
    {
        // A tap before the numbers are drawn does nothing: the cleared zeros would match.
        if (!onceReady) return;
        if (array_stored[counter] == recieved_number)
        {

            if(Home_script.SoundCount) GetComponent<AudioSource>().PlayOneShot(RattyTap, 1.0f);
            // Zeroing marks the value used; the failure path finds the next expected number as the
            // first nonzero entry.
            array_stored[counter] = 0;
            counter = counter + 1;
            hideMouses.SetActive(false);
            firework.transform.position = hideMouses.transform.position;
            firework.Play();

            // The timer stops before Level_Completed, so the score reads the final time.
            if (counter == 8)
            {

                started_the_timer = false;
                Level_Completed();
            }
        }
        else
        {
            if(Home_script.SoundCount) GetComponent<AudioSource>().PlayOneShot(Incorrect, 1.0f);
            started_the_timer = false;
            lvl_failed.GetComponent<Renderer>().enabled = true;
            lvl_failed_shdw.GetComponent<Renderer>().enabled = true;

            // The first nonzero sorted entry is the number that should have been tapped; e.g.
            // expecting 42 stored in Unsorted_array[5] sets Imp_index to 5.
            for (int i = 0; i < array_stored.Length; i++)
            {
                if (array_stored[i] != 0)
                {
                    Find_Indexer(array_stored[i]);
                    break;
                }
            }


            // The mice take no taps until ResetRound turns their colliders back on.
            for (int i = 0; i < mouses.Length; i++)
            {
                mouses[i].GetComponent<Collider>().enabled = false;
            }

            Numbers_TextMeshes[Imp_index].color = Color.red;

            if(Home_script.SoundCount) GetComponent<AudioSource>().PlayOneShot(LevelFailedSound, 1.0f);
        }
    }

    /// <summary>
    /// Keeps the last matching slot; the drawn numbers differ, so at most one matches, and
    /// Imp_index is unchanged if none does.
    /// </summary>
    private void Find_Indexer(int x)
    {
        for (int i = 0; i < Unsorted_array.Length; i++)
        {
            if (Unsorted_array[i] == x)
            {
                Imp_index = i;
            }

        }


    }
	
	/// <summary>
	/// Ignored while InputDisable is set; the timer stops before ResetRound clears it.
	/// </summary>
	public void Action_Replay_TouchDown() {
		if (!InputDisable) {
			Back_no = 0;
			started_the_timer = false;
			ResetRound();
		}
	}
	/// <summary>
	/// Clears both arrays, counters and timer, shows every mouse with a white "?" label, hides the
	/// failure text and restarts the prompt; the cleared arrays are what the draw and the guard in
	/// GlobalChecker rely on.
	/// </summary>
	void ResetRound(){
		InputDisable = false;
		firework.Stop();
		scoreboardcheck();
		if(Home_script.SoundCount) GetComponent<AudioSource>().PlayOneShot(BtnSound,1.0f);
		Timer_value = 0;
		timer_string = "0.000";
		_Timer.text = timer_string;
		_Timer_shdw.text = timer_string;
		
		lvl_failed.GetComponent<Renderer>().enabled = false;
		lvl_failed_shdw.GetComponent<Renderer>().enabled = false;

		System.Array.Clear (array_stored,0,array_stored.Length);
		System.Array.Clear (Unsorted_array,0,Unsorted_array.Length);


		for (int i = 0; i < mouses.Length; i++) {
			mouses[i].GetComponent<Collider>().enabled = true;
			mouses[i].SetActive(true);
			Number_strings[i] = "?";
			Numbers_TextMeshes[i].color = Color.white;
			Numbers_TextMeshes[i].text = Number_strings[i];
			Numbers_TextMeshes_Shdw[i].text = Number_strings[i];
			
		}
		// Must be false before Blinker restarts below, or its loop would end at once.
		onceReady = false;
		counter = 0;
		random_generator = 0;
		Imp_index = 0;
		StopCoroutine("Blinker");
		StartCoroutine("Blinker");
	}
	/// <summary>
	/// Resets the round only when InputDisable is clear.
	/// </summary>
	void OnDisable () {
		Action_Replay_TouchDown();
	}
	/// <summary>
	/// Moves the camera to the menu position and hands control to the menu; setting enabled to
	/// false runs OnDisable, which resets the round.
	/// </summary>
	public void Action_Menu_TouchDown() {
		if (!InputDisable) {
			MainCamera.transform.localPosition = new Vector3(-100,1,-10);
			RefScript.MiniGame_11_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			enabled = false;
			RefScript.ScriptOfMenu.enabled = true;
			MenuScript.levelBoardNum = 2;
		}
	}
	
	/// <summary>
	/// Opens the hint board by animating it to local z -3.5 and scale 1 over 0.5 s, with buttons
	/// locked until stopboard runs at 0.55 s.
	/// </summary>
	public void Action_Help_TouchDown() {
		
		if (!boardopen && !InputDisable ) {
			Back_no = 2;
			InputDisable = true;
			if(Home_script.SoundCount) GetComponent<AudioSource>().PlayOneShot(BtnSound,1.0f);
			boardopen = true;
			Animation2D.DoAnimate(HintBoard.transform,new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,-3.5f),Animation2D.AnimationMode.LocalPosition,false,0,bc,0.5f,new Vector3(1,1,1));
			Animation2D.DoAnimate(HintBoard.transform,new Vector3(1,1,1),Animation2D.AnimationMode.LocalScale,false,0,bc,0.5f,new Vector3(1,1,1));
			Invoke("stopboard",0.55f);
		}
	}
	
	void stopboard() {
		Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
		InputDisable = false;
	}
	
	/// <summary>
	/// Shrinks the board to z 3.5 and scale 0; boardopen clears at once, so the timer resumes and
	/// the first-tap test works while it shrinks.
	/// </summary>
	public void Action_Close() {
		if (boardopen && !InputDisable) {
			Back_no = 0;
			InputDisable = true;
			if(Home_script.SoundCount) GetComponent<AudioSource>().PlayOneShot(BtnSound,1.0f);

			Animation2D.DoAnimate(HintBoard.transform,new Vector3(HintBoard.transform.localPosition.x,HintBoard.transform.localPosition.y,3.5f),Animation2D.AnimationMode.LocalPosition,false,0,bc,0.5f,new Vector3(1,1,1));
			Animation2D.DoAnimate(HintBoard.transform,new Vector3(0,0,0),Animation2D.AnimationMode.LocalScale,false,0,bc,0.5f,new Vector3(1,1,1));
			
			Invoke("stopboard",0.55f);
			
			boardopen = false;
		}
	}
	
	/// <summary>
	/// Locks the buttons, shows the score child and runs levelcompletesounds half a second later.
	/// </summary>
	void Level_Completed () {
		InputDisable = true;
		Invoke("levelcompletesounds",0.5f);
		
		
		RefScript.ScoreChild.SetActive(true);
	}
	
	void levelcompletesounds() {
		
		Back_no = 1;
		
		if(Home_script.SoundCount) GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound,1.0f);
		
		MainCamera.transform.localPosition = new Vector3(-300,1,-10);
		
		// Score is whole milliseconds, e.g. 12.3456 s gives 12345.6, truncated to 12345, passed
		// with 10 and both preference keys to Star.
		float sscore =  Timer_value * 1000;
		sscore = (int)sscore;
		RefScript.ScriptOfScore.Star(sscore,10,"star_prefs_game11","score_prefs_game11");
	}
	
	/// <summary>
	/// Clears InputDisable, left set by Level_Completed, and switches from the score screen to the
	/// menu.
	/// </summary>
	public void Action_MenuMainBtn()
	{
		InputDisable = false;
		MainCamera.transform.localPosition = new Vector3(-100,1,-10);

		RefScript.MiniGame_11_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		RefScript.ScriptOfGame11.enabled = false;
		RefScript.ScriptOfMenu.enabled = true;
		MenuScript.levelBoardNum = 2;
	}
	
	public void Action_ResetMainBtn()
	{
		InputDisable = false;
		// Returns the camera to local (300, 1, -10) and clears the lock first, since
		// Action_Replay_TouchDown does nothing while it is set.
		MainCamera.transform.localPosition = new Vector3(300,1,-10);
		RefScript.ScoreChild.SetActive(false);

		Action_Replay_TouchDown();
		return;
	}

}
