/*
 * Shows a mini game's result. Star or Star2 turns a score into zero to five stars using that
 * game's five thresholds, and Star_prefs with Score_prefs or Score_prefs2 keeps the best stars and
 * best score in player prefs. The static totals TotalCoin and TotalStar are loaded in Awake and
 * saved after every change. When stars are earned, the Anim coroutine lights big stars one by one
 * and flies one coin per star to CoinTarget, with input disabled. Small stars show the best star
 * count ever reached for that game.
 */
using UnityEngine;
using System.Collections;

public class ScoreMain : MonoBehaviour {
	
	public AllRefrence all;
	public PRIDALIN.PRIDALINAnimationCurve cc;
	public TextMesh Your_score_displayer_textmesh;
	public TextMesh  Best_score_displayer_textmesh;	
	public TextMesh total_Coin_displayer;
	public TextMesh total_star_displayer;
	public Transform[] StarPosition;
	public GameObject[] Coins;
	public Transform CoinTarget;
	public ParticleSystem coinparticle;
	/// <summary>
	/// This is static, so all instances share the total. Awake loads it, and each change is written
	/// back at once.
	/// </summary>
	public static int TotalCoin;
	public static int TotalStar;
	public GameObject[] bigstar;
	public GameObject[] smallstar;
	/// <summary>
	/// This is the gap between the new star count and the stored best. Only the gap is added to
	/// TotalStar, so replaying a game never counts the same star twice.
	/// </summary>
	private int StarToAdd;
	private int SmallStarToDisplay;
	private int BigStarToDisplay;
	public Texture2D smallstarimg;
	public Texture2D bigstarimg;
	public Texture2D smallstarimg2;
	public Texture2D bigstarimg2;
	public AudioClip StarSound;
	public int no_of_star;
	
	[System.Serializable]
	public class Timer{
		public float[] Timer_array;
	}
	/// <summary>
	/// Indexed by the game number passed to Star and Star2. Each Timer_array needs at least five
	/// thresholds, with index 0 the easiest and index 4 the hardest.
	/// </summary>
	public Timer[] GameNo;
	public TextMesh[] TextBelowStar;
	
	void Awake() {
		PRIDALIN.PlayerPrefsX.Init();
		PRIDALIN.Animation2D.CacheAnimation2D( 10 );	//để khởi tạo DoAnimate nếu có sự dụng.
		
		// A missing key is created with 0 and saved, so later reads find a value.
		if(PlayerPrefs.HasKey("TotalStarPrefx") ){
			int TotalStar_2;
			PRIDALIN.PlayerPrefsX.GetInt( "TotalStarPrefx", out TotalStar_2);
			TotalStar = TotalStar_2;
		}
		else{
			TotalStar =0;
			PRIDALIN.PlayerPrefsX.SetInt( "TotalStarPrefx", TotalStar);
			PRIDALIN.PlayerPrefsX.Save();
		}
		
		if(PlayerPrefs.HasKey("TotalCoinPrefx") ){
			int TotalCoin_1;
			PRIDALIN.PlayerPrefsX.GetInt( "TotalCoinPrefx", out TotalCoin_1);
			TotalCoin = TotalCoin_1;
		}
		else{
			TotalCoin = 0;
			PRIDALIN.PlayerPrefsX.SetInt( "TotalCoinPrefx", TotalCoin);
			PRIDALIN.PlayerPrefsX.Save();
		}
	
	}

	/// <summary>
	/// Stops coin animations left over from an earlier result, then puts the five coins back at
	/// fixed start spots. Coins needs at least five entries.
	/// </summary>
	void coinResetPosition() {
		for ( int i=0; i<5; i++ ) {
			PRIDALIN.Animation2D.StopAndRemoveAllAnimations( Coins[i].transform );
		}

		Coins[0].transform.localPosition = new Vector3(-1.161835f, -3.173436f, 2.757824f);
		Coins[1].transform.localPosition = new Vector3(-0.06863403f, -3.173436f, 2.757824f);
		Coins[2].transform.localPosition = new Vector3(0.8934021f, -3.173436f, 2.757824f);
		Coins[3].transform.localPosition = new Vector3(1.89917f, -3.173436f, 2.757824f);
		Coins[4].transform.localPosition = new Vector3(2.948669f, -3.173436f, 2.757824f);
	}

	void Start () {
	
		
	}
	
	/// <summary>
	/// Called only from the no-star branch of Star and Star2, where no_of_star is 0. It saves and
	/// shows the current total.
	/// </summary>
	void displayCoinTex() {
		TotalCoin+= no_of_star;				
		PRIDALIN.PlayerPrefsX.SetInt( "TotalCoinPrefx", TotalCoin);
		PRIDALIN.PlayerPrefsX.Save();						
		total_Coin_displayer.text = TotalCoin.ToString();
	}

	void displayStarTex() {
		TotalStar+= StarToAdd;				
		PRIDALIN.PlayerPrefsX.SetInt( "TotalStarPrefx", TotalStar);
		PRIDALIN.PlayerPrefsX.Save();						
		total_star_displayer.text = TotalStar.ToString();		
	}
	
	/// <summary>
	/// Lights the first SmallStarToDisplay small stars. clearStarSystem runs first and resets all
	/// five.
	/// </summary>
	void StarSystem1() {
		int i;
		for ( i=0; i<SmallStarToDisplay; i++) {
			smallstar[i].GetComponent<Renderer>().material.mainTexture = smallstarimg2;
		}		
	}
	
	void StarSystem2() {		
		StartCoroutine(Anim());
	}	
	
	/// <summary>
	/// Input is off for the whole run: a 0.5 s lead-in, 0.45 s per earned star, then 1.5 s. With 3
	/// stars that is 0.5 + 1.35 + 1.5 = 3.35 s.
	/// </summary>
	IEnumerator Anim() {			 
		 PRIDALIN.InputX.enabled = false;
		yield return new WaitForSeconds(0.5f);
		int i=0;
		while ( i<BigStarToDisplay )  {	
			bigstar[i].GetComponent<Renderer>().material.mainTexture = bigstarimg2;
			// The particle moves only along x to the current star and keeps its own y and z.
			coinparticle.transform.position = new Vector3(StarPosition[i].position.x, coinparticle.transform.position.y, coinparticle.transform.position.z);
			coinparticle.Play();
			PRIDALIN.Animation2D.DoAnimate( Coins[i].transform, CoinTarget.localPosition, PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0f, cc, 0.5f, new Vector3(1f, 1f, 1f) );
			yield return new WaitForSeconds(0.45f);
			coinparticle.Stop();
			
			if (Home_script.SoundCount == true)
			{
				GetComponent<AudioSource>().PlayOneShot(StarSound, 1.0f);
			}
			
			// Adds one coin per earned star and saves each step, so coins already shown stay saved
			// even if the coroutine stops early.
			TotalCoin ++;			
			PRIDALIN.PlayerPrefsX.SetInt( "TotalCoinPrefx", TotalCoin );
			PRIDALIN.PlayerPrefsX.Save();			
			total_Coin_displayer.text = TotalCoin.ToString();
			i++;				
		}
		yield return new WaitForSeconds(1.5f);
		PRIDALIN.InputX.enabled = true;
	}
	
	void clearStarSystem() {		
		int i;
		for ( i=0; i<5; i++) {
			smallstar[i].GetComponent<Renderer>().material.mainTexture = smallstarimg;
		}
		for ( i=0; i<5; i++) {
			bigstar[i].GetComponent<Renderer>().material.mainTexture = bigstarimg;
		}
	}
	
	
	
	/// <summary>
	/// Scoring where a lower timer is better. The "0 ms" format rounds to whole numbers, so 123.6
	/// shows as "124 ms".
	/// </summary>
	public void Star ( float timer, int from_where_it_came, string star_string_from_game, string score_string_from_game) {		
		
		int  storedCoins;
		// Reloads the stored coin total so the display starts from the saved value before Anim
		// adds to it.
		PRIDALIN.PlayerPrefsX.GetInt( "TotalCoinPrefx", out storedCoins);
		TotalCoin = storedCoins;					
		total_Coin_displayer.text = TotalCoin.ToString();

		coinResetPosition();
		clearStarSystem();		
		
		Your_score_displayer_textmesh.text = timer.ToString("0 ms");
		
		for(int k=0;k<5;k++)
		{
			TextBelowStar[k].text = GameNo[from_where_it_came].Timer_array[k].ToString();
		}
		
		// Example with thresholds {50, 40, 30, 20, 10}: a timer of 25 fails the ≤10 and 10–20
		// checks and falls in 20–30, giving 3 stars. Anything above 50 gives 0.
		if (timer <= GameNo[from_where_it_came].Timer_array[4]) {
			no_of_star =5;
			BigStarToDisplay = no_of_star;  
			StarSystem2();
		}
		else if (timer >= GameNo[from_where_it_came].Timer_array[4] && timer <= GameNo[from_where_it_came].Timer_array[3]) {
			no_of_star =4;
			BigStarToDisplay = no_of_star;
			StarSystem2();
		} 
		else if (timer >= GameNo[from_where_it_came].Timer_array[3] && timer <= GameNo[from_where_it_came].Timer_array[2]) {
			no_of_star =3;
			BigStarToDisplay = no_of_star;
			StarSystem2();
		}
		else if (timer >= GameNo[from_where_it_came].Timer_array[2] && timer <= GameNo[from_where_it_came].Timer_array[1]) {
			no_of_star =2;
			BigStarToDisplay = no_of_star;
			StarSystem2();
		}
		 else if (timer >= GameNo[from_where_it_came].Timer_array[1] && timer <= GameNo[from_where_it_came].Timer_array[0]) {
			no_of_star =1;
			BigStarToDisplay = no_of_star;
			StarSystem2();			
		} else {
			no_of_star =0;
			displayCoinTex();
		}
		Star_prefs(star_string_from_game, no_of_star);		
		Score_prefs ( score_string_from_game, timer );
	}
	
	/// <summary>
	/// Same flow as Star, but a higher timer is better: 5 stars at or above Timer_array[4]. The
	/// score prints with default formatting.
	/// </summary>
	public void Star2 ( float timer, int  from_where_it_came, string star_string_from_game, string score_string_from_game) {		
		
		int storedCoins;
		PRIDALIN.PlayerPrefsX.GetInt( "TotalCoinPrefx", out storedCoins);
		TotalCoin = storedCoins;
				
		total_Coin_displayer.text = TotalCoin.ToString();

		coinResetPosition();
		clearStarSystem();		
		
		Your_score_displayer_textmesh.text = timer.ToString();
		
		for( int k=0; k<5; k++)
		{
			TextBelowStar[k].text = GameNo[from_where_it_came].Timer_array[k].ToString();
		}
		
		// With thresholds {10, 20, 30, 40, 50}, a score of 35 fails the ≥50 and 40–50 checks and
		// lands in 30–40, giving 3 stars. Below 10 gives 0.
		if (timer >= GameNo[from_where_it_came].Timer_array[4]) {
			no_of_star =5;
			BigStarToDisplay = no_of_star; 
			StarSystem2();
		}
		else if (timer <= GameNo[from_where_it_came].Timer_array[4] && timer >= GameNo[from_where_it_came].Timer_array[3]) {
			no_of_star =4;
			BigStarToDisplay = no_of_star;
			StarSystem2();
		} 
		else if (timer <= GameNo[from_where_it_came].Timer_array[3] && timer >= GameNo[from_where_it_came].Timer_array[2]) {
			no_of_star =3;
			BigStarToDisplay = no_of_star;
			StarSystem2();
		}
		else if (timer <= GameNo[from_where_it_came].Timer_array[2] && timer >= GameNo[from_where_it_came].Timer_array[1]) {
			no_of_star =2;
			BigStarToDisplay = no_of_star;
			StarSystem2();
		}
		 else if (timer <= GameNo[from_where_it_came].Timer_array[1] && timer >= GameNo[from_where_it_came].Timer_array[0]) {
			no_of_star =1;
			BigStarToDisplay = no_of_star;
			StarSystem2();	
		}
		else {
			no_of_star =0;
			displayCoinTex();
		}		
		Star_prefs(star_string_from_game, no_of_star);
		Score_prefs2 ( score_string_from_game, timer );
	}
	
	/// <summary>
	/// Keeps the best star count per key. With a stored best of 2 and a new 4, the key becomes 4,
	/// StarToAdd is 2 and four small stars light. With a new 1, it keeps 2, adds nothing and lights
	/// two.
	/// </summary>
	public void Star_prefs ( string star_prefs_string, int no_of_star) {
		
		if(PlayerPrefs.HasKey(star_prefs_string) ){			
			int  bestStars;
			PRIDALIN.PlayerPrefsX.GetInt( star_prefs_string, out bestStars);
			
			if(no_of_star >= bestStars){
				
				PRIDALIN.PlayerPrefsX.SetInt( star_prefs_string, no_of_star);
				PRIDALIN.PlayerPrefsX.Save();
				
				StarToAdd = no_of_star-bestStars;
				SmallStarToDisplay = no_of_star;
				StarSystem1();
				displayStarTex();					
			}
			else{
				StarToAdd = 0;
				SmallStarToDisplay = bestStars;
				StarSystem1();
				displayStarTex();				
			}			
		}
		else {			
			// This is the first result for this key, so every earned star counts toward TotalStar.
			StarToAdd = no_of_star;
			SmallStarToDisplay = no_of_star;
			StarSystem1();
			PRIDALIN.PlayerPrefsX.SetInt( star_prefs_string, no_of_star);
			PRIDALIN.PlayerPrefsX.Save();
			displayStarTex();			
		}
	}
	
	/// <summary>
	/// Keeps the lowest timer as the best score. A tie also overwrites it.
	/// </summary>
	public void Score_prefs ( string score_prefs_string, float calc_timer ) {		
		if(PlayerPrefs.HasKey(score_prefs_string) ){
			
			float  bestTime3;
			PRIDALIN.PlayerPrefsX.GetFloat( score_prefs_string, out bestTime3);
			
			if(calc_timer <= bestTime3){
				PRIDALIN.PlayerPrefsX.SetFloat( score_prefs_string, calc_timer);
				PRIDALIN.PlayerPrefsX.Save();				
				Best_score_displayer_textmesh.text = calc_timer.ToString("0 ms");
			}
			else{
				Best_score_displayer_textmesh.text = bestTime3.ToString("0 ms");
			}
		}
		else {
			PRIDALIN.PlayerPrefsX.SetFloat( score_prefs_string, calc_timer);
			PRIDALIN.PlayerPrefsX.Save();			
			Best_score_displayer_textmesh.text = calc_timer.ToString("0 ms");
		}
	}	
	
	/// <summary>
	/// Works like Score_prefs but keeps the highest value, printed with default formatting.
	/// </summary>
	public void Score_prefs2 ( string score_prefs_string, float calc_timer ) {		
		if(PlayerPrefs.HasKey(score_prefs_string) ){
			
			float  bestTime4;
			PRIDALIN.PlayerPrefsX.GetFloat( score_prefs_string, out bestTime4);
			
			if(calc_timer >= bestTime4){
				PRIDALIN.PlayerPrefsX.SetFloat( score_prefs_string, calc_timer);
				PRIDALIN.PlayerPrefsX.Save();	
				Best_score_displayer_textmesh.text = calc_timer.ToString();
			}
			else{
				Best_score_displayer_textmesh.text = bestTime4.ToString();
			}
		}
		else {
			PRIDALIN.PlayerPrefsX.SetFloat( score_prefs_string, calc_timer);
			PRIDALIN.PlayerPrefsX.Save();			
			Best_score_displayer_textmesh.text = calc_timer.ToString();
		}
	}
}
