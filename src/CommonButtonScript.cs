/*
 * Sends the player from the running level, one of 32 chosen by the static
 * MenuScript.LevelPlayingNumber, either back to the menu or into a fresh start of the same level.
 * Both public methods read that number. Each one reaches the level's script, its child object and
 * the shared score and menu objects through RefScript, and each one moves MainCamera. The menu
 * path disables the level script, enables the menu script and writes MenuScript.levelBoardNum. The
 * reset path leaves the level script enabled and ends by calling the level's
 * Action_Replay_TouchDown. Whether the menu click plays depends on the static
 * Home_script.SoundCount.
 */
using UnityEngine;

/// <summary>
/// The GameObject this sits on must also carry an AudioSource, because the menu handler looks one
/// up on that same object at each press. Nothing in this class assigns the three fields, so they
/// must be filled before a handler runs, or the first access throws a NullReferenceException.
/// </summary>
public class CommonButtonScript : MonoBehaviour {
	
	/// <summary>
	/// This holds every per-level reference the handlers use: ScriptOfGame1 to ScriptOfGame32, the
	/// MiniGame_n_Child objects (used here for all levels except 31), ScoreChild, MenuChild and
	/// ScriptOfMenu. Adding a level means adding its fields there and a matching branch in each
	/// method below.
	/// </summary>
	public AllRefrence RefScript;

	/// <summary>
	/// Only Action_MenuMainBtn plays this click; the reset handler plays no sound at all.
	/// </summary>
	public AudioClip BtnSound;

	/// <summary>
	/// Both methods write localPosition, which is relative to the camera's parent, so the x values
	/// below are in the parent's space. Every branch that moves the camera keeps y at 1 and z at
	/// -10 and changes only x.
	/// </summary>
	public Camera MainCamera;
	
	/// <summary>
	/// At most one branch runs, the one matching LevelPlayingNumber. A value outside 1..32 matches
	/// none, so only the click plays and nothing else changes. In the common branch the level's
	/// input flag is cleared, the camera moves to x -100, the level's child and the score panel are
	/// hidden, the menu is shown, the level script is turned off and the menu script on, and then
	/// the board number is written.
	/// </summary>
	public void Action_MenuMainBtn()
	{
		// This is a static flag owned by Home_script. When it is false the press is silent, but
		// the navigation below still runs.
		if(Home_script.SoundCount)
		{
			// GetComponent is called on every press instead of being stored. PlayOneShot at volume
			// 1 plays the clip at full scale without stopping other clips already playing on the
			// same source.
			gameObject.GetComponent<AudioSource>().PlayOneShot(BtnSound, 1);
		}
		
		
		// In every branch except 31, the levelBoardNum written follows (n - 1) / 8 + 1 with
		// integer division. Level 8 gives 7 / 8 + 1 = 1, level 9 gives 8 / 8 + 1 = 2, level 24
		// gives 23 / 8 + 1 = 3 and level 32 gives 31 / 8 + 1 = 4. Levels are therefore grouped
		// eight to a board, and a new branch should write the value that keeps this grouping.
		if(MenuScript.LevelPlayingNumber == 1)
		{
			// The flag is cleared before the script is switched off, so it stays false while the
			// component sits disabled.
			RefScript.ScriptOfGame1.InputDisable = false;
			// Every menu branch except level 31 sends the camera to x -100. The reset handler uses
			// x 0 and above instead.
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			// Only the current level's child is deactivated here. The reset handler never touches
			// this object.
			RefScript.MiniGame_1_Child.SetActive(false);
			// ScoreChild is one object shared by all levels. It is hidden in every branch of both
			// methods, including level 31.
			RefScript.ScoreChild.SetActive(false);

			RefScript.MenuChild.SetActive(true);

            // Setting enabled to false stops Unity from calling this component's Update-style
            // callbacks, and ScriptOfMenu starts receiving them. Every branch that reaches the
            // menu in this method flips the two together.
            RefScript.ScriptOfGame1.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            // Levels 1 to 8 all write 1, as the grouping above gives.
            MenuScript.levelBoardNum = 1;
		}

		else if(MenuScript.LevelPlayingNumber == 2)
		{
			// Levels 2 to 8 repeat level 1's steps with their own script and child. Only the index
			// changes.
			RefScript.ScriptOfGame2.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_2_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame2.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 1;
		}

		else if(MenuScript.LevelPlayingNumber == 3)
		{
			RefScript.ScriptOfGame3.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_3_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame3.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 1;
		}
		
		else if(MenuScript.LevelPlayingNumber == 4)
		{
			RefScript.ScriptOfGame4.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_4_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame4.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 1;
		}
		
		else if(MenuScript.LevelPlayingNumber == 5)
		{
			RefScript.ScriptOfGame5.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_5_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame5.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 1;
		}
		
		else if(MenuScript.LevelPlayingNumber == 6)
		{
			RefScript.ScriptOfGame6.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_6_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame6.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 1;
		}
		
		else if(MenuScript.LevelPlayingNumber == 7)
		{
			RefScript.ScriptOfGame7.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_7_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame7.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 1;
		}
		
		else if(MenuScript.LevelPlayingNumber == 8)
		{
			RefScript.ScriptOfGame8.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_8_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame8.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 1;
		}
		
		else if(MenuScript.LevelPlayingNumber == 9)
		{
			RefScript.ScriptOfGame9.InputDisable = false;
			// Level 9 is the only level whose Action_Replay_TouchDown runs on the way to the menu.
			// The call comes after InputDisable is cleared and before the script is disabled, so
			// it runs while the component is still enabled.
			RefScript.ScriptOfGame9.Action_Replay_TouchDown();
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_9_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame9.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            // From level 9 the board becomes 2: (9 - 1) / 8 + 1 = 2.
            MenuScript.levelBoardNum = 2;
		}
		
		else if(MenuScript.LevelPlayingNumber == 10)
		{
			RefScript.ScriptOfGame10.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_10_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame10.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 2;
		}
		
		else if(MenuScript.LevelPlayingNumber == 11)
		{
			RefScript.ScriptOfGame11.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_11_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame11.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 2;
		}
		
		else if(MenuScript.LevelPlayingNumber == 12)
		{
			RefScript.ScriptOfGame12.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_12_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame12.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 2;
		}
		
		else if(MenuScript.LevelPlayingNumber == 13)
		{
			RefScript.ScriptOfGame13.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_13_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame13.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 2;
		}
		
		else if(MenuScript.LevelPlayingNumber == 14)
		{
			RefScript.ScriptOfGame14.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_14_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame14.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 2;
		}
		
		else if(MenuScript.LevelPlayingNumber == 15)
		{
			RefScript.ScriptOfGame15.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_15_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame15.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 2;
		}
		
		else if(MenuScript.LevelPlayingNumber == 16)
		{
			RefScript.ScriptOfGame16.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_16_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame16.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 2;
		}
		
		else if(MenuScript.LevelPlayingNumber == 17)
		{
			RefScript.ScriptOfGame17.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_17_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame17.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            // Level 17 opens board 3: 16 / 8 + 1 = 3. That value holds through level 24.
            MenuScript.levelBoardNum = 3;
		}
		
		else if(MenuScript.LevelPlayingNumber == 18)
		{
			RefScript.ScriptOfGame18.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_18_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame18.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 3;
		}
		
		else if(MenuScript.LevelPlayingNumber == 19)
		{
			RefScript.ScriptOfGame19.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_19_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame19.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 3;
		}
		
		else if(MenuScript.LevelPlayingNumber == 20)
		{
			RefScript.ScriptOfGame20.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_20_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame20.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 3;
		}
		
		else if(MenuScript.LevelPlayingNumber == 21)
		{
			RefScript.ScriptOfGame21.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_21_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame21.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 3;
		}
		
		else if(MenuScript.LevelPlayingNumber == 22)
		{
			RefScript.ScriptOfGame22.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_22_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame22.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 3;
		}
		
		else if(MenuScript.LevelPlayingNumber == 23)
		{
			RefScript.ScriptOfGame23.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_23_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame23.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 3;
		}
		
		else if(MenuScript.LevelPlayingNumber == 24)
		{
			RefScript.ScriptOfGame24.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_24_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame24.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 3;
		}
		
		else if(MenuScript.LevelPlayingNumber == 25)
		{
			RefScript.ScriptOfGame25.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_25_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame25.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            // Level 25 opens board 4: 24 / 8 + 1 = 4. That value holds for the remaining branches
            // that write a board.
            MenuScript.levelBoardNum = 4;
		}
		
		else if(MenuScript.LevelPlayingNumber == 26)
		{
			RefScript.ScriptOfGame26.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_26_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame26.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 4;
		}
		
		else if(MenuScript.LevelPlayingNumber == 27)
		{
			RefScript.ScriptOfGame27.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_27_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame27.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 4;
		}
		
		else if(MenuScript.LevelPlayingNumber == 28)
		{
			RefScript.ScriptOfGame28.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_28_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame28.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 4;
		}
		
		else if(MenuScript.LevelPlayingNumber == 29)
		{
			RefScript.ScriptOfGame29.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_29_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame29.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 4;
		}
		
		else if(MenuScript.LevelPlayingNumber == 30)
		{
			RefScript.ScriptOfGame30.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_30_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame30.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            MenuScript.levelBoardNum = 4;
		}
		
		else if(MenuScript.LevelPlayingNumber == 31)
		{
			// Level 31 takes its own route. After clearing the input flag it calls the level's
			// Action_Menu_TouchDown and only hides the score panel here. This branch does not move
			// the camera, toggle MenuChild or the level child, switch the enabled flags, or write
			// levelBoardNum, so none of those steps happen in this method for level 31.
			RefScript.ScriptOfGame31.InputDisable = false;
			RefScript.ScriptOfGame31.Action_Menu_TouchDown();
			RefScript.ScoreChild.SetActive(false);
		}
		
		else if(MenuScript.LevelPlayingNumber == 32)
		{
			RefScript.ScriptOfGame32.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(-100f , 1, -10);
			
			RefScript.MiniGame_32_Child.SetActive(false);
			RefScript.ScoreChild.SetActive(false);
			RefScript.MenuChild.SetActive(true);
			
			RefScript.ScriptOfGame32.enabled = false;
            RefScript.ScriptOfMenu.enabled = true;

            // Level 32 returns to the common steps and writes 4, since (32 - 1) / 8 + 1 = 4.
            MenuScript.levelBoardNum = 4;
		}
	}
	
	/// <summary>
	/// Picks the branch the same way as the menu handler, and a value outside 1..32 does nothing.
	/// Unlike the menu handler it plays no click and leaves MenuChild, the level child, both
	/// enabled flags and levelBoardNum untouched. Each branch clears the input flag, places the
	/// camera, hides the score panel and then calls the level's Action_Replay_TouchDown last. That
	/// call therefore runs with input already re-enabled and the camera already at the level.
	/// </summary>
	public void Action_ResetMainBtn()
	{
		// Camera x per level is a literal, not one formula. The value 30 * (n - 1) gives level 1 =
		// 0, level 4 = 90, level 10 = 270 and level 29 = 840. Level 9 uses 227, and levels 30, 31
		// and 32 use 30 * n (900, 930, 960). A new level needs its own x typed into its branch.
		if(MenuScript.LevelPlayingNumber == 1)
		{
			RefScript.ScriptOfGame1.InputDisable = false;
			// -0f compares equal to 0, so level 1 sits at x 0.
			MainCamera.transform.localPosition = new Vector3(-0f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame1.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 2)
		{
			RefScript.ScriptOfGame2.InputDisable = false;
			// Levels 2 to 8 step x by 30: level 2 is at 30 and level 8 at 30 * 7 = 210.
			MainCamera.transform.localPosition = new Vector3(30f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame2.Action_Replay_TouchDown();
			
		}

		else if(MenuScript.LevelPlayingNumber == 3)
		{
			RefScript.ScriptOfGame3.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(60f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame3.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 4)
		{
			RefScript.ScriptOfGame4.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(90f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame4.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 5)
		{
			RefScript.ScriptOfGame5.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(120f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame5.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 6)
		{
			RefScript.ScriptOfGame6.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(150f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame6.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 7)
		{
			RefScript.ScriptOfGame7.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(180f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame7.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 8)
		{
			RefScript.ScriptOfGame8.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(210f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame8.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 9)
		{
			RefScript.ScriptOfGame9.InputDisable = false;
			// Level 9's 227 differs from 30 * 8 = 240. It must stay literal if this table is ever
			// turned into a computed value.
			MainCamera.transform.localPosition = new Vector3(227f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame9.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 10)
		{
			RefScript.ScriptOfGame10.InputDisable = false;
			// From level 10 the 30-step values resume: 30 * 9 = 270.
			MainCamera.transform.localPosition = new Vector3(270f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame10.Action_Replay_TouchDown();
			
		}

		else if(MenuScript.LevelPlayingNumber == 11)
		{
			RefScript.ScriptOfGame11.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(300f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame11.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 12)
		{
			RefScript.ScriptOfGame12.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(330f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame12.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 13)
		{
			RefScript.ScriptOfGame13.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(360f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame13.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 14)
		{
			RefScript.ScriptOfGame14.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(390f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame14.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 15)
		{
			RefScript.ScriptOfGame15.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(420f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame15.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 16)
		{
			RefScript.ScriptOfGame16.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(450f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame16.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 17)
		{
			RefScript.ScriptOfGame17.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(480f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame17.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 18)
		{
			RefScript.ScriptOfGame18.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(510f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame18.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 19)
		{
			RefScript.ScriptOfGame19.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(540f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame19.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 20)
		{
			RefScript.ScriptOfGame20.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(570f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame20.Action_Replay_TouchDown();
			
		}

		else if(MenuScript.LevelPlayingNumber == 21)
		{
			RefScript.ScriptOfGame21.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(600f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame21.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 22)
		{
			RefScript.ScriptOfGame22.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(630f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame22.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 23)
		{
			RefScript.ScriptOfGame23.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(660f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame23.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 24)
		{
			RefScript.ScriptOfGame24.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(690f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame24.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 25)
		{
			RefScript.ScriptOfGame25.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(720f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame25.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 26)
		{
			RefScript.ScriptOfGame26.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(750f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame26.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 27)
		{
			RefScript.ScriptOfGame27.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(780f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame27.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 28)
		{
			RefScript.ScriptOfGame28.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(810f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame28.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 29)
		{
			RefScript.ScriptOfGame29.InputDisable = false;
			MainCamera.transform.localPosition = new Vector3(840f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame29.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 30)
		{
			RefScript.ScriptOfGame30.InputDisable = false;
			// Level 30 uses 900 = 30 * 30, which is 30 more than the 30 * (n - 1) step. The two
			// branches after it keep that same offset.
			MainCamera.transform.localPosition = new Vector3(900f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame30.Action_Replay_TouchDown();
			
		}
		
		else if(MenuScript.LevelPlayingNumber == 31)
		{
			RefScript.ScriptOfGame31.InputDisable = false;
			// For level 31 the reset runs the common path, placing the camera at x 930 and calling
			// Action_Replay_TouchDown rather than Action_Menu_TouchDown.
			MainCamera.transform.localPosition = new Vector3(930f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame31.Action_Replay_TouchDown();	
		}
		
		else if(MenuScript.LevelPlayingNumber == 32)
		{
			RefScript.ScriptOfGame32.InputDisable = false;
			// Level 32 ends the table at x 960 = 30 * 32. LevelPlayingNumber values above 32 match
			// no branch and leave the camera and the score panel as they were.
			MainCamera.transform.localPosition = new Vector3(960f , 1, -10);
			RefScript.ScoreChild.SetActive(false);
			RefScript.ScriptOfGame32.Action_Replay_TouchDown();
			
		}
	}
}
