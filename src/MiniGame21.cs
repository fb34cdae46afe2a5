/*
 * Runs a timed sorting puzzle: 16 draggable pieces sit in 18 fixed slots, and pieces 0–7 must end
 * at local x below -0.5 while pieces 8–15 must end above 0.5. OnEnable resets the state, and the
 * first tap inside R1 starts the timer and attaches drag listeners. Each piece's
 * Action_MouseN_TouchDown sets DragNo and frees the slot it occupied. Update then waits for the
 * release, checks the boundary, tests for a win and snaps the piece into a free slot through
 * checkblue or checkpink. A win or 100 seconds on the timer ends the round, and the menu, score
 * and hint-board buttons move the camera and switch objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PRIDALIN;
using UnityEngine;


public class MiniGame21 : MonoBehaviour 
{
	public Camera MainCamera;
	
	public AllRefrence RefScript;
	public Transform circle_animate;
	public TextMesh Timer, Timer_shdw;
	public TextMesh Ready, Ready_shdw;
	public TextMesh LevelFailed, LevelFailed_shdw;
	public Transform[] MouseT;
	
 	private string timer_string;
	private float Timer_value;
	private bool onceReady;
	private bool started_the_timer;
	private bool level_failed;
	/// <summary>
	/// One flag per piece, set on each release to whether that piece is on its target side. Blue
	/// pieces (index 0–7) must be at x &lt; -0.5 and pink pieces (index 8–15) at x &gt; 0.5. The
	/// level is complete only when all 16 are true.
	/// </summary>
	private bool Mouse1CrossBoundary,Mouse2CrossBoundary,Mouse3CrossBoundary,Mouse4CrossBoundary
	,Mouse5CrossBoundary,Mouse6CrossBoundary,Mouse7CrossBoundary,Mouse8CrossBoundary
	,Mouse9CrossBoundary,Mouse10CrossBoundary,Mouse11CrossBoundary,Mouse12CrossBoundary
	,Mouse13CrossBoundary,Mouse14CrossBoundary,Mouse15CrossBoundary,Mouse16CrossBoundary;
	/// <summary>
	/// oldpos holds each piece's start position and is used to restore the board. quadcoliderpos
	/// holds the 18 slot positions cached in Start. MouseTempPos holds the slot position each piece
	/// currently sits at, indexed like MouseT.
	/// </summary>
	public Vector3[] oldpos,quadcoliderpos,MouseTempPos;
	public Transform[] quadcolider;
	
	private string s1, s2, s;
	private bool Mouse1Drag,Mouse2Drag,Mouse3Drag,Mouse4Drag
	,Mouse5Drag,Mouse6Drag,Mouse7Drag,Mouse8Drag
	,Mouse9Drag,Mouse10Drag,Mouse11Drag,Mouse12Drag
	,Mouse13Drag,Mouse14Drag,Mouse15Drag,Mouse16Drag;
	/// <summary>
	/// Slot occupancy, parallel to quadcoliderpos: true means the slot is free. Sixteen pieces in
	/// eighteen slots leave two free between drags.
	/// </summary>
	public bool[] PosEmpty;
	
	/// <summary>
	/// Set on the first frame of a grab, so the tap sound and slot freeing in generalCheck happen
	/// once per grab.
	/// </summary>
	private bool pick;
	/// <summary>
	/// One-based number of the piece being held, or 0 for none; it selects the case in Update and
	/// the MouseTempPos entry (DragNo-1) that a snap writes.
	/// </summary>
	private int DragNo;
	/// <summary>
	/// Once true, the piece touch-down handlers ignore input until OnEnable clears it.
	/// </summary>
	private bool GameFinish;
	
//	hint board animation
	public GameObject HintBoard;
	public Transform rectOriginal;
	/// <summary>
	/// Area the first tap must land in to start the round; it is compared against
	/// InputX.mousePosition.
	/// </summary>
	Rect R1;
	
	/// <summary>
	/// While true the timer pauses and the first tap cannot start the round.
	/// </summary>
	bool boardopen;
	
	public PRIDALINAnimationCurve bc;
	
	
	public AudioClip BtnSound;
	public AudioClip LevelCompletedSound;

//	sounds

	public AudioClip RattyTap;
	public AudioClip LevelFailedSound;
	/// <summary>
	/// Makes sure the failure branch in Update runs once per round.
	/// </summary>
	public bool OneTimeCall;
	
	public TextMesh totalcointext;
	public TextMesh totalstartex;
	/// <summary>
	/// Blocks the menu, replay, help and close buttons while the hint board animates or after the
	/// level is completed.
	/// </summary>
	public bool InputDisable;
	
	/// <summary>
	/// Chooses what Escape does: 0 opens the menu, 1 leaves the score screen for the main menu, 2
	/// closes the hint board.
	/// </summary>
	int Back_no; // BACK Number...
	
	/// <summary>
	/// Caches the authored positions once; Replay and OnDisable depend on oldpos to put pieces
	/// back.
	/// </summary>
	void Start () {
		
		// Both arrays start equal, so at first each piece's current slot is its starting position.
		for(int i=0; i<16; i++)
		{
			oldpos[i]=MouseT[i].localPosition;
			MouseTempPos[i] = MouseT[i].localPosition;
		}
		
		// Slot positions are fixed after this point, and generalCheck and the snapping methods
		// compare against these copies, not the live transforms.
		for(int i=0; i<18; i++)
		{
			quadcoliderpos[i]=quadcolider[i].localPosition;
		}
		
	}

	/// <summary>
	/// Resets the round each time the object is enabled; Action_Replay_TouchDown also calls it
	/// directly. Drag listeners are not added here; that waits for the first tap in Update.
	/// </summary>
	void  OnEnable (){
		
		Back_no = 0;
		InputDisable=false;
		
		// Blinker...
	  	StopCoroutine("Blinker");
		// Stopping first keeps a second Blinker from running when OnEnable is called again by
		// Replay.
		StartCoroutine("Blinker");
		
		// Board...
		boardopen = false;
		R1 = ScreenX.FindRectFromQuad(rectOriginal.transform, MainCamera);
		
 		// Clear out variables...
		onceReady = false;
		level_failed = false;
		
		// On screen, game title...
		LevelFailed.GetComponent<Renderer>().enabled = false;
		LevelFailed_shdw.GetComponent<Renderer>().enabled = false;
		
		// Reset timer...
		started_the_timer = false;
		Timer_value = 0.000f;
		TouchDragManager.Instance.SetCamera(MainCamera);
		timer_string = "0.000";
		
		OneTimeCall=false;
		
		DragNo=0;
		
		GameFinish=false;

		Mouse1CrossBoundary = false; Mouse2CrossBoundary = false; Mouse3CrossBoundary = false; Mouse4CrossBoundary = false; 
		Mouse5CrossBoundary = false; Mouse6CrossBoundary = false; Mouse7CrossBoundary = false; Mouse8CrossBoundary = false; 
		Mouse9CrossBoundary = false; Mouse10CrossBoundary = false; Mouse11CrossBoundary = false; Mouse12CrossBoundary = false;
		Mouse13CrossBoundary = false; Mouse14CrossBoundary = false; Mouse15CrossBoundary = false; Mouse16CrossBoundary = false;
		
		// Marks every slot filled and then frees slots 2 and 11, one in each half (0–8 and 9–17),
		// matching the two spare slots left by 16 pieces.
		for(int i=0; i<18; i++)
		{
			PosEmpty[i]=false;
		}
		
		PosEmpty[2]=true;
		PosEmpty[11]=true;
		
		scoreboardcheck();
	}

	void scoreboardcheck()
	{
		totalcointext.text = ScoreMain.TotalCoin.ToString();
		totalstartex.text = ScoreMain.TotalStar.ToString();
		
	}
 

  
  
	// Blinker animation...
	IEnumerator Blinker (){
		// Shows the Ready text for 0.1 s and hides it for 0.2 s until the first tap sets
		// onceReady; the loop exits after a hide, so the text stays hidden.
		do {
			Ready.GetComponent<Renderer>().enabled = true;
			Ready_shdw.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.1f);
			
			// Hide "Ready dashes"...
			Ready.GetComponent<Renderer>().enabled = false;
			Ready_shdw.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.2f);
		} while (!onceReady);
		
	}
  
	void Update () {
		// Runs the input processing for this camera before the tap and release checks below read
		// the mouse state.
		this.ProcessInput(MainCamera);
		
		// Rotating circle...
		circle_animate.Rotate(0.0f,0.0f,0.1f);
		
		// Start the game on the first tap...
		if (!onceReady) {

			// Only a press inside R1 with the hint board closed starts the round. The pieces get
			// drag listeners here, so they cannot be dragged before the start.
			if (InputX.GetMouseButtonDown(0) && boardopen == false && R1.Contains(InputX.mousePosition) == true)
			{
				
				onceReady = true;

				StartCoroutine(countdown());
				
				for(int i=0; i<16; i++)
				{
					MouseT[i].AddDragListener();
				}
			}	
		}
		
		// Update timer...
		if (started_the_timer == true && boardopen == false) {
			// Accumulates real time and shows three decimals, e.g. 12.3456 s becomes "12.346".
			Timer_value += Time.deltaTime;
			timer_string = Timer_value.ToString("f3");
			Timer.text = timer_string;
			Timer_shdw.text = timer_string;
		}
		
		// Check to see if user die...
		if (Timer_value >= 100.0f && OneTimeCall==false) {

			// Timeout at 100 s: stops the timer, shows the failure text, detaches every drag
			// listener and sets GameFinish so no piece can be picked up again.
			started_the_timer = false;
			
			// Set Timer...
			Timer.text = "100.000";
			Timer_shdw.text = "100.000";
			
			// Game title...
			LevelFailed.GetComponent<Renderer>().enabled = true;
			LevelFailed_shdw.GetComponent<Renderer>().enabled = true;
			
			for(int i=0; i<16; i++)
			{
				MouseT[i].RemoveDragListener();
			}
			
			DragNo = 0;
			GameFinish = true;
			OneTimeCall = true;
			
			if (Home_script.SoundCount == true){	GetComponent<AudioSource>().PlayOneShot(LevelFailedSound, 1.0f);	}
		}
		
		else {
			// Rewrites the last formatted value every frame when the timeout branch is not taken.
			Timer.text = timer_string;
			Timer_shdw.text = timer_string;
		}		
		
		// Each case handles one held piece, and all 16 follow the same steps. Blue pieces (cases
		// 1–8) use ChekMousePosBlue and checkblue, and pink pieces (9–16) use the Pink versions.
		switch (DragNo) {
		case 0:
			break;
		  	
		case 1:
				// Runs every frame while the piece is held, so only this piece's collider stays on
				// and the others cannot be grabbed mid-drag.
				colliderOff(0);
				if(InputX.GetMouseButtonUp(0)){
			  	pick = false;
			  	Mouse1Drag = false;
				// The boundary flag is taken from the raw drop position. iflevelcompleted then
				// judges the win on this position, before the piece is snapped into a slot.
				Mouse1CrossBoundary = ChekMousePosBlue(MouseT[0]);
				colliderOn();
				iflevelcompleted();
				// Snaps the piece into a free slot chosen by the side it was dropped on; the flag
				// is then recomputed from the snapped position.
				checkblue(Mouse1CrossBoundary,MouseT[0],MouseTempPos);
				Mouse1CrossBoundary = ChekMousePosBlue(MouseT[0]);
				DragNo = 0;
			  	}				
			break;
		case 2:
				colliderOff(1);
				if(InputX.GetMouseButtonUp(0)){
			  	pick = false;
			  	Mouse2Drag = false;
				Mouse2CrossBoundary = ChekMousePosBlue(MouseT[1]);
				colliderOn();
				iflevelcompleted();
				checkblue(Mouse2CrossBoundary,MouseT[1],MouseTempPos);
				Mouse2CrossBoundary = ChekMousePosBlue(MouseT[1]);
				DragNo = 0;
				}
			break;
		case 3:
				colliderOff(2);
				if(InputX.GetMouseButtonUp(0)){
			  	pick = false;
			  	Mouse3Drag = false;
			 	Mouse3CrossBoundary = ChekMousePosBlue(MouseT[2]);
				colliderOn();
				iflevelcompleted();
				checkblue(Mouse3CrossBoundary,MouseT[2],MouseTempPos);
				Mouse3CrossBoundary = ChekMousePosBlue(MouseT[2]);
				DragNo = 0;
				}
			break;
		case 4:
				colliderOff(3);
				if(InputX.GetMouseButtonUp(0)){
			  	pick = false;
			  	Mouse4Drag = false;
				Mouse4CrossBoundary = ChekMousePosBlue(MouseT[3]);
				colliderOn();
				iflevelcompleted();
				checkblue(Mouse4CrossBoundary,MouseT[3],MouseTempPos);
				Mouse4CrossBoundary = ChekMousePosBlue(MouseT[3]);
				DragNo = 0;
				}
			break;
		case 5:
				colliderOff(4);
				if(InputX.GetMouseButtonUp(0)){
			  	pick = false;
			  	Mouse5Drag = false;
			 	Mouse5CrossBoundary = ChekMousePosBlue(MouseT[4]);
				colliderOn();
				iflevelcompleted();
				checkblue(Mouse5CrossBoundary,MouseT[4],MouseTempPos);
				Mouse5CrossBoundary = ChekMousePosBlue(MouseT[4]);
				DragNo = 0;
				}
			break;
		case 6:
				colliderOff(5);
				if(InputX.GetMouseButtonUp(0)){
			  	pick = false;
			  	Mouse6Drag = false;
				Mouse6CrossBoundary = ChekMousePosBlue(MouseT[5]);
				colliderOn();
				iflevelcompleted();
				checkblue(Mouse6CrossBoundary,MouseT[5],MouseTempPos);
				Mouse6CrossBoundary = ChekMousePosBlue(MouseT[5]);
				DragNo = 0;
				}
			break;
		case 7:
				colliderOff(6);
				if(InputX.GetMouseButtonUp(0)){
			  	pick = false;
			  	Mouse7Drag = false;
			 	Mouse7CrossBoundary = ChekMousePosBlue(MouseT[6]);
				colliderOn();
				iflevelcompleted();
				checkblue(Mouse7CrossBoundary,MouseT[6],MouseTempPos);
				Mouse7CrossBoundary = ChekMousePosBlue(MouseT[6]);
				DragNo = 0;
				}
			break;
		case 8:
				colliderOff(7);
				if(InputX.GetMouseButtonUp(0)){
			  	pick = false;
			  	Mouse8Drag = false;
				Mouse8CrossBoundary = ChekMousePosBlue(MouseT[7]);
				colliderOn();
				iflevelcompleted();
				checkblue(Mouse8CrossBoundary,MouseT[7],MouseTempPos);
				Mouse8CrossBoundary = ChekMousePosBlue(MouseT[7]);
				DragNo = 0;
				}
			break;
		case 9:
				colliderOff(8);
				if(InputX.GetMouseButtonUp(0)){
			  	pick = false;
			  	Mouse9Drag = false;
				// Pink pieces count as crossed when their x is above 0.5, the mirror of the blue
				// test.
				Mouse9CrossBoundary = ChekMousePosPink(MouseT[8]);
				colliderOn();
				iflevelcompleted();
				checkpink(Mouse9CrossBoundary,MouseT[8],MouseTempPos);
				Mouse9CrossBoundary = ChekMousePosPink(MouseT[8]);
				DragNo = 0;
				}
			break;
		case 10:
				colliderOff(9);
				if(InputX.GetMouseButtonUp(0)){
			  	pick = false;
			  	Mouse10Drag = false;
				Mouse10CrossBoundary = ChekMousePosPink(MouseT[9]);
				colliderOn();
				iflevelcompleted();
				checkpink(Mouse10CrossBoundary,MouseT[9],MouseTempPos);
				Mouse10CrossBoundary = ChekMousePosPink(MouseT[9]);
				DragNo = 0;
				}
			break;
		case 11:
				colliderOff(10);
				if(InputX.GetMouseButtonUp(0)){
				pick = false;
			  	Mouse11Drag = false;
			 	Mouse11CrossBoundary = ChekMousePosPink(MouseT[10]);
				colliderOn();
				iflevelcompleted();
				checkpink(Mouse11CrossBoundary,MouseT[10],MouseTempPos);
				Mouse11CrossBoundary = ChekMousePosPink(MouseT[10]);
				DragNo = 0;
				}
			break;
		case 12:
				colliderOff(11);
				if(InputX.GetMouseButtonUp(0)){
			  	pick = false;
			  	Mouse12Drag = false;
				Mouse12CrossBoundary = ChekMousePosPink(MouseT[11]);
				colliderOn();
				iflevelcompleted();
				checkpink(Mouse12CrossBoundary,MouseT[11],MouseTempPos);
				Mouse12CrossBoundary = ChekMousePosPink(MouseT[11]);
				DragNo = 0;
				}
			break;
		case 13:
				colliderOff(12);
				if(InputX.GetMouseButtonUp(0)){
			  	pick = false;
			  	Mouse13Drag = false;
			 	Mouse13CrossBoundary = ChekMousePosPink(MouseT[12]);
				colliderOn();
				iflevelcompleted();
				checkpink(Mouse13CrossBoundary,MouseT[12],MouseTempPos);
				Mouse13CrossBoundary = ChekMousePosPink(MouseT[12]);
				DragNo = 0;
				}
			break;
		case 14:
				colliderOff(13);
				if(InputX.GetMouseButtonUp(0)){
			  	pick = false;
			  	Mouse14Drag = false;
				Mouse14CrossBoundary = ChekMousePosPink(MouseT[13]);
				colliderOn();
				iflevelcompleted();
				checkpink(Mouse14CrossBoundary,MouseT[13],MouseTempPos);
				Mouse14CrossBoundary = ChekMousePosPink(MouseT[13]);
				DragNo = 0;
				}
			break;
		case 15:
				colliderOff(14);
				if(InputX.GetMouseButtonUp(0)){
			  	pick = false;
			  	Mouse15Drag = false;
			 	Mouse15CrossBoundary = ChekMousePosPink(MouseT[14]);
				colliderOn();
				iflevelcompleted();
				checkpink(Mouse15CrossBoundary,MouseT[14],MouseTempPos);
				Mouse15CrossBoundary = ChekMousePosPink(MouseT[14]);
				DragNo = 0;
				}
			break;
		case 16:
				colliderOff(15);
				if(InputX.GetMouseButtonUp(0)){
			  	pick = false;
			  	Mouse16Drag = false;
				Mouse16CrossBoundary = ChekMousePosPink(MouseT[15]);
				colliderOn();
				iflevelcompleted();
				checkpink(Mouse16CrossBoundary,MouseT[15],MouseTempPos);
				Mouse16CrossBoundary = ChekMousePosPink(MouseT[15]);
				DragNo = 0;
				}
			break;
		default:
			break;
		}
	
		// Allow user to press Esc to quit game..
		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			if(Back_no==0)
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
	/// True when a blue piece's local x is below -0.5. For example, -0.5 itself returns false.
	/// </summary>
	bool ChekMousePosBlue(Transform piece)
	{
		if(piece.localPosition.x < -0.50f)
			return true;
		
		return false;
	}
	
	bool ChekMousePosPink(Transform piece)
	{
		if(piece.localPosition.x > 0.50f)
			return true;
		
		return false;
	}

	/// <summary>
	/// Sets the timer running after a zero-length wait, so timing begins after the tapping frame
	/// has run its own checks.
	/// </summary>
	IEnumerator countdown ()
	{
		yield return new WaitForSeconds(0.0f);
		
		level_failed = false;
		started_the_timer = true;	
		

	}
	
	/// <summary>
	/// Resets the round through OnEnable and then puts every piece back at its start and resets its
	/// recorded slot. OnEnable frees only slots 2 and 11, so this works only if oldpos leaves those
	/// two slots empty.
	/// </summary>
	public void Action_Replay_TouchDown()
	{
		if(InputDisable==false)
		{
			Back_no = 0;
			if (Home_script.SoundCount == true){	GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);	}
			
			OnEnable();
			
			for(int i=0; i<16; i++)
			{
				MouseT[i].localPosition=oldpos[i];
				MouseTempPos[i] = oldpos[i];
			}
		}
	}
	
	/// <summary>
	/// Puts pieces back at their start positions when the script is disabled, so a later enable
	/// begins from the original layout.
	/// </summary>
	void OnDisable(){
		
		for(int i=0; i<16; i++)
		{
			MouseT[i].localPosition=oldpos[i];
			MouseTempPos[i] = oldpos[i];
		}
		
	}

	/// <summary>
	/// Touch-down for piece 1; the other fifteen handlers differ only in the number. After
	/// GameFinish it does nothing, otherwise it sets DragNo so Update tracks the release.
	/// </summary>
	public void Action_Mouse1_TouchDown()
	{
		if(GameFinish == false)
		{
			Mouse1Drag = true;
			DragNo = 1;
			
			generalCheck(0);
		}
	}
	
	public void Action_Mouse2_TouchDown()
	{
		if(GameFinish == false)
		{
			Mouse2Drag = true;
			DragNo = 2;
			
			generalCheck(1);
		}
	}
	
	public void Action_Mouse3_TouchDown()
	{
		if(GameFinish == false)
		{
			Mouse3Drag = true;
			DragNo = 3;
			
			generalCheck(2);
		}
	}
	
	public void Action_Mouse4_TouchDown()
	{
		if(GameFinish == false)
		{
			Mouse4Drag = true;
			DragNo = 4;
			
			generalCheck(3);
		}
	}
	
	public void Action_Mouse5_TouchDown()
	{
		if(GameFinish == false)
		{
			Mouse5Drag = true;
			DragNo = 5;
			
			generalCheck(4);
		}
	}
	
	public void Action_Mouse6_TouchDown()
	{
		if(GameFinish == false)
		{
			Mouse6Drag = true;
			DragNo = 6;
			
			generalCheck(5);
		}
	}
	
	public void Action_Mouse7_TouchDown()
	{
		if(GameFinish == false)
		{
			Mouse7Drag = true;
			DragNo = 7;
			
			generalCheck(6);
		}
	}
	
	public void Action_Mouse8_TouchDown()
	{
		if(GameFinish == false)
		{
			Mouse8Drag = true;
			DragNo = 8;
			
			generalCheck(7);
		}
	}
	
	public void Action_Mouse9_TouchDown()
	{
		if(GameFinish == false)
		{
			Mouse9Drag = true;
			DragNo = 9;
			
			generalCheck(8);
		}
	}
	
	public void Action_Mouse10_TouchDown()
	{
		if(GameFinish == false)
		{
			Mouse10Drag = true;
			DragNo = 10;
			
			generalCheck(9);
		}
	}
	
	public void Action_Mouse11_TouchDown()
	{
		if(GameFinish == false)
		{
			Mouse11Drag = true;
			DragNo = 11;
			
			generalCheck(10);
		}
	}
	
	public void Action_Mouse12_TouchDown()
	{
		if(GameFinish == false)
		{
			Mouse12Drag = true;
			DragNo = 12;
			
			generalCheck(11);
		}
	}
	
	public void Action_Mouse13_TouchDown()
	{
		if(GameFinish == false)
		{
			Mouse13Drag = true;
			DragNo = 13;
			
			generalCheck(12);
		}
	}
	
	public void Action_Mouse14_TouchDown()
	{
		if(GameFinish == false)
		{
			Mouse14Drag = true;
			DragNo = 14;
			
			generalCheck(13);
		}
	}
	
	public void Action_Mouse15_TouchDown()
	{
		if(GameFinish == false)
		{
			Mouse15Drag = true;
			DragNo = 15;
			
			generalCheck(14);
		}
	}
	
	public void Action_Mouse16_TouchDown()
	{
		if(GameFinish == false)
		{
			Mouse16Drag = true;
			DragNo = 16;
			
			generalCheck(15);
		}
	}
	
	/// <summary>
	/// On the first touch of a grab, plays the tap sound and marks the slot the piece occupies as
	/// free. The free slot is found by comparing MouseTempPos with the cached slot positions. Later
	/// calls while pick is set do nothing.
	/// </summary>
	void generalCheck(int pieceIndex)
	{
		if(pick == false)
		{
			if (Home_script.SoundCount == true){	GetComponent<AudioSource>().PlayOneShot(RattyTap, 1.0f);	}
			
			pick = true;
			// For example, picking a piece that sits in slot 5 sets PosEmpty[5], so three slots
			// (2, 5, 11) are free until the drop fills one.
			for(int i=0; i<18; i++)
			{
				if(MouseTempPos[pieceIndex]==quadcoliderpos[i])
				{
					PosEmpty[i]=true;
				}
			}
		}
	}
	
	/// <summary>
	/// Places a released blue piece in the first free slot. If it crossed the boundary (Mcb), slots
	/// 9–17 are searched first; otherwise slots 0–8. The other half is used only when the preferred
	/// half is full. The chosen slot is marked filled and recorded in temppos[DragNo-1], so DragNo
	/// must still hold this piece.
	/// </summary>
	void checkblue(bool Mcb, Transform MT, Vector3[] temppos)
	{
		if(Mcb == true)
		{
			// With slots 2, 5 and 11 free, a crossed drop scans 9 and 10, then finds 11 free and
			// takes it, leaving 2 and 5 free.
			for(int j=9; j<18; j++)
			{
				if(PosEmpty[j] == true )
				{
					MT.localPosition = quadcoliderpos[j];
					temppos[DragNo-1]=quadcoliderpos[j];
					PosEmpty[j]=false;
					break;
				}

				// Re-checked on each filled slot in the loop; when the whole preferred half is
				// full, the piece goes to the first free slot of the other half and the method
				// returns.
				if(	PosEmpty[9] == false && 
				    PosEmpty[10] == false && 
				    PosEmpty[11] == false &&
				    PosEmpty[12] == false &&
				    PosEmpty[13] == false &&
				    PosEmpty[14] == false &&
				    PosEmpty[15] == false &&
				    PosEmpty[16] == false &&
				    PosEmpty[17] == false )
				{
					
					for(int jj=0; jj<9; jj++)
					{
						if(PosEmpty[jj] == true )
						{
							MT.localPosition = quadcoliderpos[jj];
							temppos[DragNo-1]=quadcoliderpos[jj];
							PosEmpty[jj]=false;
							return;
						}
					}
					Mcb=false;
				}
			}
		}
		else
		{
			// Uncrossed blue piece: the first free slot in 0–8, e.g. slot 2 when slots 2 and 11
			// are free, even if the piece came from elsewhere.
			for(int k=0; k<9; k++)
			{
				if(PosEmpty[k] == true )
				{
					MT.localPosition = quadcoliderpos[k];
					temppos[DragNo-1] = quadcoliderpos[k];
					PosEmpty[k]=false;
					break;
				}
				
				if(	PosEmpty[0] == false && 
				    PosEmpty[1] == false && 
				    PosEmpty[2] == false &&
				    PosEmpty[3] == false &&
				    PosEmpty[4] == false &&
				    PosEmpty[5] == false &&
				    PosEmpty[6] == false &&
				    PosEmpty[7] == false &&
				    PosEmpty[8] == false )
				{
					
					for(int kk=9; kk<18; kk++)
					{
						if(PosEmpty[kk] == true )
						{
							MT.localPosition = quadcoliderpos[kk];
							temppos[DragNo-1]=quadcoliderpos[kk];
							PosEmpty[kk]=false;
							return;
						}
					}
					Mcb=true;
				}
			}	
		}
		
		
	}

	/// <summary>
	/// Mirror of checkblue for pink pieces: a crossed drop prefers slots 0–8 and an uncrossed drop
	/// prefers 9–17, each falling back to the other half when the preferred half is full.
	/// </summary>
	void checkpink(bool Mcb, Transform MT, Vector3[] temppos)
	{
		if(Mcb == true)
		{
			for(int j=0; j<9; j++)
			{
				if(PosEmpty[j] == true )
				{
					MT.localPosition = quadcoliderpos[j];
					temppos[DragNo-1]=quadcoliderpos[j];
					PosEmpty[j]=false;
					break;
				}
				
				if(	PosEmpty[0] == false && 
				    PosEmpty[1] == false && 
				    PosEmpty[2] == false &&
				    PosEmpty[3] == false &&
				    PosEmpty[4] == false &&
				    PosEmpty[5] == false &&
				    PosEmpty[6] == false &&
				    PosEmpty[7] == false &&
				    PosEmpty[8] == false )
				{
					
					for(int jj=9; jj<18; jj++)
					{
						if(PosEmpty[jj] == true )
						{
							MT.localPosition = quadcoliderpos[jj];
							temppos[DragNo-1]=quadcoliderpos[jj];
							PosEmpty[jj]=false;
							return;
						}
					}
					Mcb=false;
				}
			}
		}
		else
		{
			// Uncrossed pink piece: the first free slot in 9–17, e.g. slot 11 when slots 2 and 11
			// are free.
			for(int k=9; k<18; k++)
			{
				if(PosEmpty[k] == true )
				{
					MT.localPosition = quadcoliderpos[k];
					temppos[DragNo-1] = quadcoliderpos[k];
					PosEmpty[k]=false;
					break;
				}
				
				if(	PosEmpty[9] == false && 
				    PosEmpty[10] == false && 
				    PosEmpty[11] == false &&
				    PosEmpty[12] == false &&
				    PosEmpty[13] == false &&
				    PosEmpty[14] == false &&
				    PosEmpty[15] == false &&
				    PosEmpty[16] == false &&
				    PosEmpty[17] == false )
				{
					
					for(int kk=0; kk<9; kk++)
					{
						if(PosEmpty[kk] == true )
						{
							MT.localPosition = quadcoliderpos[kk];
							temppos[DragNo-1]=quadcoliderpos[kk];
							PosEmpty[kk]=false;
							return;
						}
					}
					Mcb=true;
				}
			}	
		}
		
		
	}
	 
	/// <summary>
	/// Enables the collider of piece p only and disables the other fifteen; colliderOn undoes this
	/// after the release.
	/// </summary>
	void colliderOff(int p)
	{
		for(int i=0; i<16; i++)
		{
			if(i==p)
			{
				MouseT[i].GetComponent<Collider>().enabled=true;
			}
			else
			{
				MouseT[i].GetComponent<Collider>().enabled=false;
			}
		}
	}
	
	void colliderOn()
	{
		for(int i=0; i<16; i++)
		{
			MouseT[i].GetComponent<Collider>().enabled=true;
		}
	}
		
	/// <summary>
	/// When every boundary flag is set, the timer stops, every piece's drag listener is removed,
	/// GameFinish is set and the completion sequence begins.
	/// </summary>
	void iflevelcompleted()
	{
		if(	Mouse1CrossBoundary && Mouse2CrossBoundary && Mouse3CrossBoundary && Mouse4CrossBoundary && 
		   Mouse5CrossBoundary && Mouse6CrossBoundary && Mouse7CrossBoundary && Mouse8CrossBoundary && 
		   Mouse9CrossBoundary && Mouse10CrossBoundary && Mouse11CrossBoundary && Mouse12CrossBoundary && 
		   Mouse13CrossBoundary && Mouse14CrossBoundary && Mouse15CrossBoundary && Mouse16CrossBoundary)
		{
			
			started_the_timer = false;
			
			for(int i=0; i<16; i++)
			{
				MouseT[i].RemoveDragListener();
				GameFinish = true;
			}
			
			Level_Completed();
		}
	}
	
	/// <summary>
	/// Leaves for the menu unless the hint board is animating or the level is completed. It moves
	/// the camera, swaps the active children and disables this script, so Update and the timer
	/// stop.
	/// </summary>
	public void Action_Menu_TouchDown()
	{
		if(InputDisable==false)
		{
			if (Home_script.SoundCount == true){	GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);	}
			MainCamera.transform.localPosition = new Vector3(-100.0f, 1.0f, -10.0f);
			RefScript.MiniGame_21_Child.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			enabled = false;
			RefScript.ScriptOfMenu.enabled=true;
			MenuScript.levelBoardNum = 3;
		}	
	}
	
	/// <summary>
	/// Opens the hint board by animating it to z -3.5 at full scale over 0.5 s with curve bc. Input
	/// stays blocked until stopboard runs at 0.55 s, just after the animation ends. Setting
	/// boardopen also pauses the timer.
	/// </summary>
	public void Action_Help_TouchDown()
	{
		if(boardopen == false && InputDisable==false)
		{
			Back_no = 2;
			InputDisable = true;
			if (Home_script.SoundCount == true){	GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);	}
			
			boardopen = true;
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, 
			                                        HintBoard.transform.localPosition.y, -3.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, bc, 0.5f, new Vector3(1, 1, 1));		
																
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(1, 1, 1), Animation2D.AnimationMode.LocalScale, false, 0.0f, bc, 0.5f, new Vector3(1, 1, 1));
			Invoke("stopboard",0.55f);

		}		
	}

	/// <summary>
	/// Clears the board's animations once they have run and lets button input through again.
	/// </summary>
	void stopboard()
	{
		Animation2D.StopAndRemoveAllAnimations(HintBoard.transform);
		InputDisable = false;
	}

	/// <summary>
	/// Reverses the help animation, to z 3.5 and scale 0. boardopen is cleared at once, so the
	/// timer resumes while the board is still closing, and input stays blocked until stopboard.
	/// </summary>
	public void Action_Close()
	{
		if(boardopen && InputDisable==false)
		{
			Back_no = 0;
			InputDisable = true;
			if (Home_script.SoundCount == true){	GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);	}
			
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(HintBoard.transform.localPosition.x, 
			                                        HintBoard.transform.localPosition.y, 3.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, bc, 0.5f, new Vector3(1, 1, 1));																
			Animation2D.DoAnimate(HintBoard.transform, new Vector3(0, 0, 0), Animation2D.AnimationMode.LocalScale, false, 0.0f, bc, 0.5f, new Vector3(1, 1, 1));
			Invoke("stopboard",0.55f);
			boardopen= false;
		}		
	}

	/// <summary>
	/// Blocks button input, shows the score screen now and schedules the camera move and scoring
	/// 0.5 s later.
	/// </summary>
	void Level_Completed ()
	{

		InputDisable=true;


		Invoke("levelcompletesounds",0.5f);
		RefScript.ScoreChild.SetActive(true);

	}

	void levelcompletesounds()
	{
		// From here Escape leaves the score screen through Action_MenuMainBtn.
		Back_no = 1;
		
		if (Home_script.SoundCount == true){	GetComponent<AudioSource>().PlayOneShot(LevelCompletedSound, 1.0f);	}
		
//		Level Completed Section
		MainCamera.transform.localPosition = new Vector3(-300.0f, 1.0f, -10.0f);
		// Converts the time to whole milliseconds, truncating: 12.3456 s gives 12345.6, stored as
		// 12345. The score script receives the value with 20 and this game's two pref keys.
		float milliseconds = Timer_value*1000;
		milliseconds = (int)milliseconds;
		
		RefScript.ScriptOfScore.Star(milliseconds,20,"star_prefs_game21","score_prefs_game21");

	}
	
	/// <summary>
	/// Leaves the score screen for the menu. It does not check InputDisable, so it works after
	/// Level_Completed has set it, and it clears the flag for the next round.
	/// </summary>
	public void Action_MenuMainBtn()
	{

		
		if (Home_script.SoundCount == true){	GetComponent<AudioSource>().PlayOneShot(BtnSound, 1.0f);	}
		
		InputDisable=false;
		MainCamera.transform.localPosition = new Vector3(-100.0f, 1.0f, -10.0f);
		RefScript.MiniGame_21_Child.SetActive(false);
		RefScript.ScoreChild.SetActive(false);
		RefScript.MenuChild.SetActive(true);
		
		RefScript.ScriptOfGame21.enabled = false;
		RefScript.ScriptOfMenu.enabled=true;
		MenuScript.levelBoardNum = 3;
		
	}
	
	/// <summary>
	/// Clears InputDisable first, because Action_Replay_TouchDown ignores calls while it is set and
	/// Level_Completed leaves it set; it then hides the score screen and restarts the round.
	/// </summary>
	public void Action_ResetMainBtn()
	{
		InputDisable=false;
		MainCamera.transform.localPosition = new Vector3(600.0f, 1.0f, -10.0f);
		RefScript.ScoreChild.SetActive(false);
		Action_Replay_TouchDown();
	}

}
