/*
 * Keeps game-wide state in static fields that survive scene loads and restores it from PlayerPrefs
 * in Start, writing default values first on a first run. Public handlers buy food, charge for
 * restarts, clear per-round flags and switch scenes through MadLevelManager. Because statics keep
 * their values across loads, every restart path clears the round flags before or instead of
 * reloading. Each physics step copies the food value into a slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class main: MonoBehaviour {
	
	public static int count;
	public static bool show_loading_ads;
	public static int score;
	public static int score_tmp;
	public static bool woody;
	public static bool sqr_inside;
	public static bool Fighting_phase;
	public static bool in_battle;
	public static bool nomorecanary;
	public static int total_score;
	public static int hscore;
	public static int total_birds;
	public static int dimond;
	public static int eggs;
	public static int lvlscore;
	public static int diamond;
	public Slider toaomSlider;
	public GameObject getFoodCash;
	public GameObject NoFoodCash;
	/// <summary>
	/// load_next_level compares cur_lvl_num with this value, and at 11 or above it loads
	/// "comming_soon" instead of the next level.
	/// </summary>
	public static int Max_lvl_num = 11;
	public static int Ads_cnt=-3;
	public static int defecult=1;
	public static bool feehh_toom = true;
	
	public static int cashy = 3000;
	public static int Hero_Exp = 0;
	public static int Hero_MnExp = 0;
	public static bool first_time = true;
	public static int Hero_level = 1;
	public static int Hero_Mony = 3000;
	public static int Hero_MxExp = 26;
	public static int Hero_mp = 100;
	public static int Hero_Mxmp = 100 ;
	public static string Hero_Name = "Rakan";
	public static int cur_lvl_num;
	/// <summary>
	/// Food amount shown by the slider; a purchase sets it to 100 and a full reset sets it to 0.
	/// </summary>
	public static float toaom;
	public static bool droped;
	public static bool count_done;
	public static bool isup = true;
	
	
	void Start () {
		// GetInt returns 0 for a missing key, so on a fresh install, or for any stored value other
		// than 1, the else branch runs and writes the defaults.
		int test_play_it = PlayerPrefs.GetInt ("First time");
		
		if(test_play_it==1){
			first_time= false;
			
		}else{ 
			first_time = true;
			toaom =0;
			cashy= 3000;
			Hero_Mony = cashy;
			PlayerPrefs.SetInt("First time",1);
			PlayerPrefs.SetInt ("cashy", 3000);
			PlayerPrefs.SetInt ("Hero_Mony", 3000);
			PlayerPrefs.SetInt("diamond",3);
			PlayerPrefs.SetInt("Hero_level",1);
			PlayerPrefs.SetFloat("toaom",toaom);
			PlayerPrefs.SetString("Hero_Name","Rakan");
			PlayerPrefs.SetInt("Hero_MxExp",26);
			
			
			
			PlayerPrefs.SetInt("gift_fb_like",0);
			PlayerPrefs.SetInt("gift_fb_follow",0);
			PlayerPrefs.SetInt("gift_twt_follow",0);
			PlayerPrefs.SetInt ("Hero_mp", 100);
			PlayerPrefs.SetInt ("Hero_Mxmp", 100);
			Hero_Name = PlayerPrefs.GetString ("Hero_Name");
			PlayerPrefs.Save();
			
		}

		// Per-round flags are cleared here because static values from an earlier scene would
		// otherwise carry over.
		in_battle = false;
		isup= true;
		Fighting_phase =false;
		nomorecanary = false;
		sqr_inside= false;
		woody =false;
		// These reads come after the first-run block, so the defaults it just wrote are what get
		// loaded.
		hscore = PlayerPrefs.GetInt ("High Score");
		cashy = PlayerPrefs.GetInt ("cashy");
		toaom = PlayerPrefs.GetFloat("toaom");
		total_birds = PlayerPrefs.GetInt("total_birds");
		total_score = PlayerPrefs.GetInt("total_score");
		diamond = PlayerPrefs.GetInt("diamond");
		// The first-run block never writes this key, so it reads 0 until some value is stored.
		defecult = PlayerPrefs.GetInt("defecult");
		
		
		cur_lvl_num = 0;
		Hero_Name = PlayerPrefs.GetString ("Hero_Name");
		Hero_level = PlayerPrefs.GetInt ("Hero_level");
		Hero_Exp = PlayerPrefs.GetInt ("Hero_Exp");
		Hero_Mony = PlayerPrefs.GetInt ("Hero_Mony");
		Hero_MxExp = PlayerPrefs.GetInt ("Hero_MxExp");
		Hero_MnExp = PlayerPrefs.GetInt ("Hero_MnExp");
		Hero_Mxmp = PlayerPrefs.GetInt ("Hero_Mxmp");
		// The saved Hero_Mony wins over the saved cashy: cashy is overwritten with it and saved
		// again, so a differing "cashy" value is discarded.
		cashy = Hero_Mony;
		PlayerPrefs.SetInt ("cashy", Hero_Mony);
		// Clamps a level of 0, for example from a missing key, up to 1.
		if (Hero_level < 1) {
			Hero_level=1;
		}
		
		// Maps the scene name to a number. Any name outside "lvl 1" to "lvl 18" leaves cur_lvl_num
		// at 0.
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 1") {
			
			cur_lvl_num = 1;
			
		}
		
		
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 2") {
			
			cur_lvl_num = 2;
			
		}
		
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 3") {
			
			cur_lvl_num = 3;
			
		}
		
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 4") {
			
			cur_lvl_num = 4;
			
		}
		
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 5") {
			
			cur_lvl_num = 5;
			
		}
		
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 6") {
			
			cur_lvl_num = 6;
			
		}
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 7") {
			
			cur_lvl_num = 7;
			
		}
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 8") {
			
			cur_lvl_num = 8;
			
		}
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 9") {
			
			cur_lvl_num = 9;
			
		}
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 10") {
			
			cur_lvl_num = 10;
			
		}
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 11") {
			
			cur_lvl_num = 11;
			
		}
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 12") {
			
			cur_lvl_num = 12;
			
		}
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 13") {
			
			cur_lvl_num = 13;
			
		}
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 14") {
			
			cur_lvl_num = 14;
			
		}
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 15") {
			
			cur_lvl_num = 15;
			
		}
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 16") {
			
			cur_lvl_num = 16;
			
		}
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 17") {
			
			cur_lvl_num = 17;
			
		}
		if (MadLevelManager.MadLevel.currentLevelName == "lvl 18") {
			
			cur_lvl_num = 18;
			
		}
		
		
		// toaomSlider must be assigned in the inspector, or this line and FixedUpdate will throw.
		toaomSlider.value = toaom;		
		droped=false;
	
	}
	 
	void  FixedUpdate() {
		
		// Keeps the slider in step with food changes made by other code, once per physics step.
		toaomSlider.value = toaom;
	}
	
	public void  toom_full(){
		// A refill costs 500. With 700, food becomes 100 and cashy becomes 200, and both are
		// saved. Below 500, nothing is spent and the NoFoodCash object is shown.
		if (cashy >= 500) {
			toaom = 100;
			cashy -= 500;Hero_Mony = cashy;
			PlayerPrefs.SetInt ("cashy", cashy);
			PlayerPrefs.SetInt ("Hero_Mony", cashy);
			PlayerPrefs.SetFloat ("toaom", toaom);
			getFoodCash.SetActive(true);
			// Needs an object named "Canvas" that carries an AudioSource.
			GameObject.Find ("Canvas").GetComponent<AudioSource> ().Play ();
		}else{
			
			NoFoodCash.SetActive(true);
		}
		
		
		
	}
	
	/// <summary>
	/// Clears the round flags and reloads difficulty, without charging money or loading a scene.
	/// </summary>
	public void init_count(){
		count_done =false;
		droped=false;
		sqr_inside=false;
		in_battle = false;
		Fighting_phase = false;
		defecult = PlayerPrefs.GetInt("defecult");
	}
	
	public static void  play_again(){
		// Each restart takes 10 from both money counters and saves them, then reloads the current
		// scene by name.
		cashy -= 10;Hero_Mony -= 10;
		PlayerPrefs.SetInt("cashy",cashy );PlayerPrefs.SetInt("Hero_Mony", Hero_Mony);
		nomorecanary = false;
		count_done =false;
		feehh_toom = true;
		// Turns the spawner flags back on so the reloaded scene starts spawning again.
		SpawnBad.spwan =true;
		SpawnGold.spwan = true;
		sqr_inside = false;
		droped=false;
		woody =false;
		isup= true;
		Fighting_phase = false;
		in_battle = false;
		defecult = PlayerPrefs.GetInt("defecult");
		MadLevelManager.MadLevel.LoadLevelByName (MadLevelManager.MadLevel.currentLevelName);
	} 
	
	/// <summary>
	/// Instance copy of play_again, so it can be bound where an object method is required, such as
	/// a button event.
	/// </summary>
	public void  play_again_no_static(){
		cashy -= 10;Hero_Mony -= 10;
		PlayerPrefs.SetInt("cashy",cashy );PlayerPrefs.SetInt("Hero_Mony", Hero_Mony);
		Fighting_phase = false;
		nomorecanary=false;
		count_done =false;
		feehh_toom = true;
		SpawnBad.spwan =true;
		SpawnGold.spwan = true;
		sqr_inside = false;
		droped=false;
		woody =false;
		isup= true;
		in_battle = false;
		defecult = PlayerPrefs.GetInt("defecult");
		MadLevelManager.MadLevel.LoadLevelByName (MadLevelManager.MadLevel.currentLevelName);
	} 
	
	
	/// <summary>
	/// Charges and resets like play_again but stays in the current scene; do_init_level is the
	/// static twin.
	/// </summary>
	public void  init_level(){
		cashy -= 10;Hero_Mony -= 10;
		PlayerPrefs.SetInt("cashy",cashy );PlayerPrefs.SetInt("Hero_Mony", Hero_Mony);
		Fighting_phase = false;
		nomorecanary=false;
		count_done =false;
		feehh_toom = true;
		SpawnBad.spwan =true;
		SpawnGold.spwan = true;
		sqr_inside = false;
		droped=false;
		woody =false;
		isup= true;
		in_battle = false;
		defecult = PlayerPrefs.GetInt("defecult");
	} 
	
	public static void  do_init_level(){
		cashy -= 10;Hero_Mony -= 10;
		PlayerPrefs.SetInt("cashy",cashy );PlayerPrefs.SetInt("Hero_Mony", Hero_Mony);
		Fighting_phase = false;
		nomorecanary=false;
		count_done =false;
		feehh_toom = true;
		SpawnBad.spwan =true;
		SpawnGold.spwan = true;
		sqr_inside = false;
		droped=false;
		woody =false;
		isup= true;
		in_battle = false;
		defecult = PlayerPrefs.GetInt("defecult");
	} 
	
	
	
	public void  Load_level_select(){
		count_done = false;
		defecult = PlayerPrefs.GetInt("defecult");
		MadLevelManager.MadLevel.LoadLevelByName("lvl_select_multi");
		in_battle=false;
	}
	public void  Load_Start_Scene(){
		count_done = false;
		MadLevelManager.MadLevel.LoadLevelByName("main");
		in_battle=false;
	}
	public void  Load_Options(){
		
		MadLevelManager.MadLevel.LoadLevelByName("options");
		
	}
	
	public void  Load_Tutorial(){
		
		MadLevelManager.MadLevel.LoadLevelByName("Tutorial");
		
	}
	
	public void  killmusic(){
		GameObject music = GameObject.Find("GameMusic");
		if(music){
			Destroy(music);
		}

		
	}
	
	
	
	
	/// <summary>
	/// Saves only cashy here, not Hero_Mony, then resets the round flags before leaving the scene.
	/// </summary>
	public void  load_next_level (){
		PlayerPrefs.SetInt ("cashy", cashy);
		
		Fighting_phase = false;
		nomorecanary = false;
		count_done =false;
		feehh_toom = true;
		SpawnBad.spwan =true;
		SpawnGold.spwan = true;
		sqr_inside = false;
		droped=false;
		woody =false;
		isup=true;
		in_battle = false;
		// When below the limit, the level is marked completed in the MadLevel profile before
		// LoadNext. For example, level 10 is marked and advances, while level 11 goes to
		// "comming_soon". A non-level scene has number 0 and also passes this test.
		if(cur_lvl_num<Max_lvl_num){
			MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName,true);
			MadLevelManager.MadLevel.LoadNext();	
		}
		else{
			Application.LoadLevel("comming_soon");
			
		}

	}
	
	public void  Load_Hero_screen(){
		count_done = false;
		MadLevelManager.MadLevel.LoadLevelByName("Hero_screen");
		in_battle = false;
		// Clears the status bar text so it does not carry into the loaded screen.
		UM_ExampleStatusBar.text = string.Empty;
	}
	
	public void  Load_free_gift(){
		count_done = false;
		MadLevelManager.MadLevel.LoadLevelByName("Free_Gift");
		in_battle  =false;
		UM_ExampleStatusBar.text = string.Empty;
	}
	
	
	public void  Load_Hero_store(){
		count_done = false;
		MadLevelManager.MadLevel.LoadLevelByName("store");
		in_battle = false;	
		UM_ExampleStatusBar.text = string.Empty;
	}
	
	public void Load_Ultimate_Mobile_screen() {
	}
	
	/// <summary>
	/// Schedules hiding the banner after 4 seconds, and only if the banner exists at call time.
	/// </summary>
	public void  Hide_Loading_ads(){
		if (GameObject.Find ("UM_SmartBanner")) {
			Invoke("hide_admobe_ads",4);		
		}
		
	}
	
	void hide_admobe_ads(){
		show_loading_ads = false;
		
		// Checks again because the banner may have been destroyed during the delay.
		if (GameObject.Find ("UM_SmartBanner")) {
			GameObject.Find("UM_SmartBanner").GetComponent<UM_AdExample>().B_Hide();
		}
	}
	
	
	public void  Loading_ShowLeaderBoardsUI(){
			UM_GameServiceManager.instance.ShowLeaderBoardsUI ();
	}
	
	public void  Loading_ShowAchievementsUI(){
			UM_GameServiceManager.instance.ShowAchievementsUI ();
	}
	
	/// <summary>
	/// Wipes progress by resetting the MadLevel profile, money to 3000 and food to 0. It also sets
	/// "First time" to 0, so the next Start writes the first-run defaults again.
	/// </summary>
	public void Reset_All_level(){
		in_battle = false;
		MadLevelManager.MadLevelProfile.Reset();
		
		cashy = 3000;
		lvlscore = 0;
		score = 0;
		count = 0;
		hscore = 0;
		toaom =0;
		sqr_inside =false;
		Fighting_phase =false;
		PlayerPrefs.SetInt("cashy",cashy );
		PlayerPrefs.SetFloat("toaom",toaom);
		PlayerPrefs.SetFloat ("High Score", hscore);
		PlayerPrefs.SetInt("First time",0);
		PlayerPrefs.SetInt("tuto",0);
		PlayerPrefs.SetInt("gift_fb_like",0);
		PlayerPrefs.SetInt("gift_fb_follow",0);
		PlayerPrefs.SetInt("gift_twt_follow",0);
		PlayerPrefs.SetInt("total_score",0);
		
		// Resets the keys Hero_Status_Extra4 through Hero_Status_Extra10, since i runs from 4 to
		// 10.
		for(int i=4;i<11;i++){
			PlayerPrefs.SetInt ("Hero_Status_Extra"+i, 0);	
		}
		
		PlayerPrefs.SetInt ("Hero_level", 1);
		PlayerPrefs.SetInt ("Hero_Exp", 0);
		PlayerPrefs.SetInt ("Hero_MxExp", 26);
		PlayerPrefs.SetInt ("Hero_MnExp", 0);
		PlayerPrefs.SetInt ("Hero_mp", 100);
		PlayerPrefs.SetInt ("Hero_Mxmp", 100);
		Hero_level=1;
		Hero_Exp= 0;
		Hero_Mony =cashy;
		PlayerPrefs.SetInt ("Hero_Mony", Hero_Mony);
		
		
		// Achievements are reset on the game service only while it is connected. Otherwise they
		// stay as they are.
		if(UM_GameServiceManager.instance.IsConnected){
			UM_GameServiceManager.instance.ResetAchievements();
		}
	
		
	}
	
	
	public static void log (string txt) {
	}
	
	
	
} 
