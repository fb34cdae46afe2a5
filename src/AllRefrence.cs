/*
 * Holds references assigned in the Inspector: one script field for each of the home, menu and
 * score screens and each numbered mini-game, plus one parent GameObject field for each of those
 * screens. It declares no methods, so nothing here fills, checks or reads these fields. Each one
 * stays null until it is set in the Unity Inspector or by other code, so any reader must handle a
 * missing assignment. The script fields and node fields are separate lists, and only their names
 * pair ScriptOfGameN with MiniGame_N_Child.
 */
using UnityEngine;

/// <summary>
/// Being a MonoBehaviour, it must sit on a GameObject in a scene for these serialized fields to be
/// assigned and kept.
/// </summary>
public class AllRefrence : MonoBehaviour {

       
   // Script is Which is associate With the Gameobject
    // --------------------------------------
    public Home_script ScriptOfHome;
    public MenuScript ScriptOfMenu;
    public ScoreMain ScriptOfScore;
    public Game1_Script ScriptOfGame1;
    public Game2_Script ScriptOfGame2;
    public Game3_Script ScriptOfGame3;
    public Game4_Script ScriptOfGame4;
    public Game5_script ScriptOfGame5;
    public Game6_script ScriptOfGame6;
    public Game7_script ScriptOfGame7;
    public Game8_script ScriptOfGame8;
    public Game9_script ScriptOfGame9;
    public Game10_script ScriptOfGame10;
    public Game11_script ScriptOfGame11;
    public Game12_script ScriptOfGame12;
    public Game13_script ScriptOfGame13;
    public Game14_script ScriptOfGame14;
    public Game15_script ScriptOfGame15;
    public Game16_Script ScriptOfGame16;

    public Game17_Script ScriptOfGame17;
    public MiniGame18 ScriptOfGame18;
    public Game19_script ScriptOfGame19;
    public Game20_script ScriptOfGame20;
    public MiniGame21 ScriptOfGame21;
    public MiniGame22 ScriptOfGame22;
    public MiniGame23 ScriptOfGame23;
    public MiniGame24 ScriptOfGame24;
    public MiniGame25 ScriptOfGame25;
    public MiniGame26 ScriptOfGame26;
    public MiniGame27 ScriptOfGame27;
    public MiniGame28 ScriptOfGame28;
    /// <summary>
    /// The two pump fields sit between the game 28 and game 29 entries and have no matching
    /// parent-node field below.
    /// </summary>
    public DragPumpOne ScriptOfPump1;
    public DragPumpTwo ScriptOfPump2;
    public MiniGame29 ScriptOfGame29;
    public MiniGame30 ScriptOfGame30;
    public MiniGame31 ScriptOfGame31;
    public MiniGame32 ScriptOfGame32;

    // Parnet Nodes
    // -------------------------------------
    public GameObject HomeChild;
    public GameObject MenuChild;
    public GameObject ScoreChild;
	public GameObject MiniGame_1_Child;
	public GameObject MiniGame_2_Child;
	public GameObject MiniGame_3_Child;
	public GameObject MiniGame_4_Child;
    public GameObject MiniGame_5_Child;
    public GameObject MiniGame_6_Child;
    public GameObject MiniGame_7_Child;
    public GameObject MiniGame_8_Child;
    public GameObject MiniGame_9_Child;
    public GameObject MiniGame_10_Child;
    public GameObject MiniGame_11_Child;
    public GameObject MiniGame_12_Child;
    public GameObject MiniGame_13_Child;
    public GameObject MiniGame_14_Child;
    public GameObject MiniGame_15_Child;
    public GameObject MiniGame_16_Child;
	
    public  GameObject MiniGame_17_Child;
	public  GameObject MiniGame_18_Child;
	public  GameObject MiniGame_19_Child;
	public  GameObject MiniGame_20_Child;
	public  GameObject MiniGame_21_Child;
	public  GameObject MiniGame_22_Child;
	public  GameObject MiniGame_23_Child;
	public  GameObject MiniGame_24_Child;
	public  GameObject MiniGame_25_Child;
	public  GameObject MiniGame_26_Child;
	public  GameObject MiniGame_27_Child;
	public  GameObject MiniGame_28_Child;
	public  GameObject MiniGame_29_Child;
	public  GameObject MiniGame_30_Child;

	public  GameObject MiniGame_31_Child;
	public  GameObject MiniGame_32_Child;

}
