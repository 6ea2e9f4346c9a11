/*
 * Runs one bird-catching level from start to result. Start reads the audio settings from
 * PlayerPrefs, shows the goal and hint text for the level number and scales the food object by the
 * stored food amount. Fighting ends the catch phase: it turns caught birds into enemy combatants,
 * spawns the hero and pets as allies, and fills the Fight_Control on "lvl_war" with both sides and
 * their health totals. It then schedules fight_start for 3 seconds later and start_battle for 5
 * seconds later. do_compute grades the catch into stars and saves progress, and the hero's status
 * events keep PlayerPrefs, the static main fields and the HUD in step. my_Hero is assigned only in
 * Fighting, so the methods that read it rely on Fighting having run first.
 */
using UnityEngine;
using UnityEngine.UI;
using ORKFramework;
using ORKFramework.Behaviours;
using MadLevelManager;

public class lvl_Adap : MonoBehaviour {
	/// <summary>
	/// Indexes into a combatant's Status list, shared by the hero and every enemy here. Changing
	/// one changes every read, write and event subscription that uses it.
	/// </summary>
	private const int STATUS_HEALTH = 1;
	private const int STATUS_MAGIC_POINTS = 3;
	private const int STATUS_ATTACK = 4;
	private const int STATUS_EXPERIENCE = 11;

	/// <summary>
	/// Set in Fighting once for each non-null Hero entry, so with several entries it holds the last
	/// hero created. Every save and HUD update below reads this one combatant.
	/// </summary>
	private Combatant my_Hero;
	public int cur_lvl_num = 0;      // level number updated from ur script
	/// <summary>
	/// Replaced by main.Max_lvl_num in Start. A level number equal to or above it never gets its
	/// score or completion saved in do_compute.
	/// </summary>
	private int Max_lvl_num = 20;
	public GameObject HUD;
	public GameObject WAR_HUD;
	public GameObject scr_panel;   // score panel ..
	public GameObject tazeez_1;
	public GameObject tazeez_2;
	public GameObject tazeez_3;
	public GameObject Toggle_scr_panel;
	public GameObject Fill_Food_panel;
	/// <summary>
	/// Kept from the Fighting call and handed to Fight_Control.lvl_score in fight_start, 3 seconds
	/// later.
	/// </summary>
	private int my_lvl_score = 0;
	public GameObject star_1;
	public GameObject star_2;
	public GameObject star_3;
	
	public Text matloop;   // to_win ..
	public Text hint; 	   // match hint ..
	
	public GameObject al_toom;   // increase radius size of toom ..
    public GameObject go_2next_lvl;

    /// <summary>
    /// Update shows scr_panel on every frame where this is true and hides it otherwise.
    /// toggle_score flips it.
    /// </summary>
    public bool game_Finish = false;

    public Text Total_cur_Level;
    public Text Total_cur_Birds;

    public Text Total_scores;   // total score

    public Text my_soos_cnt;
    public Text my_soos_Total;  //              soos

    public Text my_chkn_cnt;
    public Text my_chkn_Total;  //               chkn

    public Text my_deek_cnt;
    public Text my_deek_Total; //               deek

    public Text my_crow_cnt;
    public Text my_crow_Total;  //              crow

    public Text my_saqr_cnt;
    public Text my_saqr_Total;  //              saqer

    public Text my_blbl_cnt;
    public Text my_blbl_Total;  //              blbl

    public Text my_horn_cnt;
    public Text my_horn_Total;  //              horn ..

    public GameObject tip1;
    public GameObject[] Hero;
    public GameObject[] pet;
    public Transform[] pet_spawn_point;
    /// <summary>
    /// Replaced in Fighting by ORK's player group 0, which the spawned hero joins and leaves again
    /// in OnDestroy.
    /// </summary>
    Group group = new Group(0);
    Group hgroup = new Group(0);
    /// <summary>
    /// agroup collects the pet combatants. egroup collects every caught enemy combatant and is the
    /// group that start_battle and dotst start the battle with.
    /// </summary>
    Group agroup = new Group(1);
    Group egroup = new Group(2);
    void Start() {
        Max_lvl_num = main.Max_lvl_num;
        main.cur_lvl_num = cur_lvl_num;
        // Only a stored value of 1 counts as on. A missing key reads as 0, so music and sound both
        // start off until they are saved as 1.
        bool song_stat = (PlayerPrefs.GetInt("Music") == 1) ? true : false;
        bool sound_stat = (PlayerPrefs.GetInt("Sound") == 1) ? true : false;
        GameManager.isMusic = song_stat;
        GameManager.isSoundOn = sound_stat;

        // Sound off disables the AudioListener on the HUD object, which silences everything heard
        // through that listener. Music off only mutes the two named sources.
        GameObject.Find("HUD").GetComponent<AudioListener>().enabled = sound_stat;
        GameObject.Find("bk_menu").GetComponent<AudioSource>().mute = !song_stat;
        GameObject.Find("score_music").GetComponent<AudioSource>().mute = !song_stat;

		// Rebuilt here even though the field initializers already made the same groups, so each
		// level start begins with empty groups.
		hgroup = new Group(0);               //  hgroup=Hero ,  agroup= player ,  egroup= enemy
		agroup = new Group(1);
		egroup = new Group(2);
		scr_panel.SetActive(false);
        // Shown when the food amount is zero or negative.
        if (main.toaom < 1) { Fill_Food_panel.SetActive(true); }

        matloop.text = to_win_Level(main.cur_lvl_num);   // update text to win level from lvl script ..
        hint.text = show_hint(main.cur_lvl_num);   // update hint text of the level ..
        // The 100f divisor keeps the division in floating point. For example, toaom 50 gives 0.5
        // and a scale of (1.5, 0.3, 1.5), while toaom 0 leaves the object at scale 1 in x and z.
        float food_ratio = (main.toaom / 100f);
        al_toom.transform.localScale = new Vector3(food_ratio + 1, .3f, food_ratio + 1);
        // The radius is held at 1, so the collider's world size follows only the transform scale
        // set above.
        al_toom.GetComponent<SphereCollider>().radius = 1f;
        GameObject.Find("Hero_detail").GetComponent<LoadHeroData>().update_player_hud_info();
    }

	void Update() {
        // Runs every frame, so any panel change made elsewhere is overridden by game_Finish on the
        // next frame.
        if (game_Finish) { scr_panel.SetActive(true); } else { scr_panel.SetActive(false); }
        // The HUD stays hidden while any active object named "Loading Script" exists.
        if (GameObject.Find("Loading Script")) { HUD.SetActive(false); } else { HUD.SetActive(true); }
        // Only from level 10 up. Each enemy agent with a finished path calculation gets avoidance
        // priority 90. An enemy still moving within stoppingDistance + 5 of its destination has
        // its agent switched off and freezes in place. For example, with stoppingDistance 1, a
        // moving enemy 5.5 away is stopped, because 5.5 <= 6. Enemies with no path or zero
        // velocity keep their agent.
        if (main.cur_lvl_num > 9) {
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
            if (enemies.Length > 0) {
                foreach (GameObject enemy in enemies) {
                    NavMeshAgent agent = enemy.GetComponent<NavMeshAgent>();
                    if (!agent.pathPending) {
                        enemy.GetComponent<NavMeshAgent>().avoidancePriority = 90;
                        if (agent.remainingDistance <= agent.stoppingDistance + 5) {
                            if (!agent.hasPath ||
                              agent.velocity.sqrMagnitude == 0) {
                                continue;
                            } else {
                                enemy.GetComponent<NavMeshAgent>().enabled = false;
                            }
                        }
                    }
                }
            }
        }
    }
	/// <summary>
	/// Flips the flag that Update reads, so the score panel opens or closes on the next frame.
	/// </summary>
	public void toggle_score() {
		game_Finish = !game_Finish;
	}
	/// <summary>
	/// Turns the catch counts into 0–3 stars, then saves the hero, the score, the stars and
	/// completion, shows the result UI and unlocks achievements. Hero data is saved only for a pass
	/// (stars of 1 or more), so a failed level leaves the stored hero unchanged.
	/// </summary>
	public void do_compute(int lvl,int soos, int chkn, int deek, int crow, int saqer, int blbl, int horn,int  catched_bird , int score , int total_score ,int total_birds, int defeculte)
	{
        // The score panel is shown before grading, whatever the result.
        Toggle_scr_panel.SetActive(true);    // name of scr_pnl ..
		// 0 means the level was failed. 1 to 3 mean a pass with that many stars.
		int stars=compute_Level(lvl,soos,chkn,deek,crow,saqer,blbl,horn,catched_bird,score,total_score,total_birds,defeculte);
        // Read before anything is saved, so a new score is compared against the stored best.
        int best_score = MadLevelManager.MadLevelProfile.GetLevelInteger(MadLevel.currentLevelName, "score");
        if (stars >= 1)
        {
            PlayerPrefs.SetInt("Hero_level" , my_Hero.Level);
            PlayerPrefs.SetInt("Hero_Exp" , my_Hero.Status[STATUS_EXPERIENCE].GetValue());
            PlayerPrefs.SetInt("Hero_Mony" , my_Hero.Inventory.GetMoney(0));

            main.Hero_level = my_Hero.Level;
            main.Hero_Exp = my_Hero.Status[STATUS_EXPERIENCE].GetValue();
            main.Hero_Mony = my_Hero.Inventory.GetMoney(0);
            // A tie also counts. For example, with a stored best of 150, a score of 150 is written
            // again and copied to main.score.
            if (score >= best_score && main.cur_lvl_num < Max_lvl_num) {
                MadLevelManager.MadLevelProfile.SetLevelInteger(MadLevel.currentLevelName, "score", score);
                main.score = score;
            }
        }

        // Each tier sets star_1 up to star_n to true. Nothing here sets a star back to false, so a
        // weaker replay leaves stars that were earned earlier in place.
        if (stars == 3) {
            MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, "star_1", true);
            MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, "star_2", true);
            MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, "star_3", true);
            if (main.cur_lvl_num < Max_lvl_num) {
                MadLevelManager.MadLevelProfile.SetCompleted(MadLevel.currentLevelName, true);
            }
        }
        if (stars == 2) {
            MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, "star_1", true);
            MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, "star_2", true);
            if (main.cur_lvl_num < Max_lvl_num) {
                MadLevelManager.MadLevelProfile.SetCompleted(MadLevel.currentLevelName, true);
            }
        }
        if (stars == 1) {
            MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, "star_1", true);
            if (main.cur_lvl_num < Max_lvl_num) {
                MadLevelManager.MadLevelProfile.SetCompleted(MadLevel.currentLevelName, true);
            }
        }
        // Shows the star objects for the tier and the next-level button. On any pass, save_scr
        // banks a pending score_tmp.
        if (stars == 1) {		  star_1.SetActive(true);
							  go_2next_lvl.SetActive(true);
							  save_scr();
		}
		if (stars == 2) {
							  star_1.SetActive(true);
							  star_2.SetActive(true);
							  go_2next_lvl.SetActive(true);
							  save_scr();
		}
		if (stars == 3) {
							  star_1.SetActive(true);
							  star_2.SetActive(true);
							  star_3.SetActive(true);
							  go_2next_lvl.SetActive(true);
							  save_scr();
		}
		// A fail hides only the next-level button. The star objects keep whatever state they
		// already had.
		if (stars == 0){
							  go_2next_lvl.SetActive(false);

        }
        if (main.toaom < 1) {
            Fill_Food_panel.SetActive(true);
        }
        // Achievements are tried only while the game service is connected. First_Crow needs
        // exactly one crow, so a catch of 2 crows unlocks Tow_Crow but not First_Crow.
        if (UM_GameServiceManager.instance.IsConnected) {
            if (crow == 1) { UM_GameServiceManager.instance.UnlockAchievement("First_Crow"); }
            if (saqer > 0) { UM_GameServiceManager.instance.UnlockAchievement("First_Eagle"); }
            if (horn > 0) { UM_GameServiceManager.instance.UnlockAchievement("First_Toucan"); }
            if (blbl > 0) { UM_GameServiceManager.instance.UnlockAchievement("First_Canary"); }
            if (crow > 1) { UM_GameServiceManager.instance.UnlockAchievement("Tow_Crow"); }
        }
    }
	/// <summary>
	/// Holds the star rules for levels 1 to 11. Each level checks its highest tier first and
	/// returns on the first match. Anything unmatched, and every level above 11, falls through to
	/// 0.
	/// </summary>
	public int compute_Level(int level , int soos, int chkn, int deek, int crow, int saqer, int blbl, int horn , int catched_bird , int score , int total_score ,int total_birds, int defeculte)
	{
		print(soos);
		// Level 1 writes "First time" = 1 on every call. With 4 or more birds caught it gives 3
		// stars, with 3 it gives 2 and with 2 it gives 1. With fewer, tip1 is shown and the result
		// is 0.
		if (level == 1) {PlayerPrefs.SetInt("First time",1);
            if (catched_bird > 3) { return 3; }
            if (catched_bird > 2) { return 2; }
            if (catched_bird >= 2) { return 1; }
            tip1.SetActive(true);
        }
		// Level 2 gives 3 stars for 3 or more chickens. Exactly 2 chickens give 2 stars with soos
		// at 2 or more, and 1 star otherwise. Anything else shows tip1 and gives 0.
		if (level == 2) {
            if (chkn > 2) { return 3; }
            if (chkn == 2 && soos >= 2) { return 2; }
            if (chkn == 2 && soos < 2) { return 1; }
            tip1.SetActive(true);
        }
		// Level 3 needs at least one each of deek, chkn and soos. If deek or chkn reaches 3, the
		// result is 3 stars. If either is 2 and both are under 3, it is 2 stars. If both are
		// exactly 1, it is 1 star. For example, deek 2, chkn 1, soos 1 gives 2 stars. From this
		// level on, a fail shows no tip.
		if (level == 3) {
            if (deek >= 1 && chkn >= 1 && soos >= 1 && (deek > 2 || chkn > 2)) { return 3; }
            if (deek >= 1 && chkn >= 1 && soos >= 1 && (deek > 1 || chkn > 1) && deek < 3 && chkn < 3) { return 2; }
            if (deek == 1 && chkn == 1 && soos >= 1) { return 1; }
        }
		// Level 4 gives 3 stars for deek 3 or more. Deek exactly 2 gives 2 stars with 4 or more
		// birds caught, and 1 star otherwise. Deek 0 or 1 gives 0.
		if (level == 4) {
            if (deek > 2) { return 3; }
            if (deek == 2 && catched_bird >= 4) { return 2; }
            if (deek == 2) { return 1; }
        }

		// Level 5 grades by score alone. For example, 130 gives 1 star and 119 gives 0.
		if (level == 5) {
            if (score >= 200) { return 3; }
            if (score >= 150 && score < 200) { return 2; }
            if (score >= 120 && score < 150) { return 1; }
        }
		// Level 6 gives 3 stars for 8 or more birds, 2 for 7, 1 for 6 and 0 for fewer.
		if (level == 6) {
            if (catched_bird >= 8) { return 3; }
            if (catched_bird >= 7 && catched_bird < 8) { return 2; }
            if (catched_bird >= 6 && catched_bird < 7) { return 1; }
        }
		// Levels 7, 8 and 9 follow the same pattern for crow, saqer and horn. Two or more of that
		// bird give 3 stars outright. Exactly one gives 3 stars with 4 or more birds caught, 2
		// stars with exactly 3, and 1 star otherwise.
		if (level == 7) {
            if ((crow == 1 && catched_bird >= 4) || (crow > 1)) { return 3; }
            if (crow == 1 && catched_bird > 2 && catched_bird < 4) { return 2; }
            if (crow == 1 ) { return 1; }
        }
		if (level == 8) {
            if ((saqer == 1 && catched_bird >= 4) || (saqer > 1)) { return 3; }
            if (saqer == 1 && catched_bird > 2 && catched_bird < 4) { return 2; }
            if (saqer == 1 ) { return 1; }
        }
		if (level == 9) {
            if ((horn == 1 && catched_bird >= 4) || (horn > 1)) { return 3; }
            if (horn == 1 && catched_bird > 2 && catched_bird < 4) { return 2; }
            if (horn == 1 ) { return 1; }
        }
		// Level 10 gives 3 stars for soos 7 or more, 2 stars for exactly 6, 1 star for exactly 5
		// and 0 for fewer.
		if (level == 10) {
            if (soos > 6) { return 3; }
            if (soos > 5 && soos < 7) { return 2; }
            if (soos == 5 ) { return 1; }
        }
		// Level 11 gives 3 stars for 4 or more chickens. Exactly 3 chickens give 2 stars with soos
		// at 2 or more, and 1 star otherwise.
		if (level == 11) {
            if (chkn > 3) { return 3; }
            if (chkn > 2 && soos > 1) { return 2; }
            if (chkn == 3 ) { return 1; }
        }
		return 0;
	}
	/// <summary>
	/// Returns only the goal text shown in Start. The thresholds actually applied are in
	/// compute_Level, so the two have to be changed together.
	/// </summary>
	public string to_win_Level(int level)
	{
		if (level == 1) {return "Catch and defeat 2 Birds or more to win";}
		if (level == 2) {return "Catch and defeat 2 Chicken or more to win";}
		if (level == 3) {return "Catch and defeat :\n               1 Chick \n         And 1 Chicken \n         And 1 Rooster  \n or more to win ..";}
		if (level == 4) {return "Catch and defeat 2 Rooster or more to win";}
		if (level == 5) {return "Try to Score 120 Points  \n or more to win ..";}
		if (level == 6) {return "Try to Catch and defeat  any 6 Birds  \n or more to win ..";}
		if (level == 7) {return "Try to Catch and defeat 1 Crow or more to win";}
		if (level == 8) {return "Try to Catch and defeat 1 Eagles \n or more to win";}
		if (level == 9) {return "Try to Catch and defeat 1 Toucan \n or more to win";}
		if (level == 10) {return "Try to Catch and defeat any 5 Chick \n or more to win";}
		if (level == 11) {return "Try to Catch and defeat 3 Chicken \n or more to win";}
		else{return "Catch and defeat Birds As you can to win ..";}
	}
	/// <summary>
	/// Levels 1 to 9 have their own hint. Every other level number, including 0, gets the generic
	/// one.
	/// </summary>
	public string show_hint(int level)
	{
		if (level == 1) {return "Hint : To Catch Birds Press a green button or shake your device or pull the rope ";}
		if (level == 2) {return "Hint : To do replay challenge press the replay arrow in the lower right \n Catch and defeat 3 of chicken will give you 3 star";}
		if (level == 3) {return "Hint : Remember ! the Eagle Scare the Bird \n But the Rooster hit the Eagle";}
		if (level == 4) {return "Hint : The Crow Try to steal Food  \n But the Rooster hit it and make Food back";}
		if (level == 5) {return "Hint : Toucan hit the Cage and make it fall \n nothing can stop the Toucan";}
		if (level == 6) {return "Hint : Remember ! the Birds Loves \n Canary songs ";}
		if (level == 7) {return "Hint : Remember ! Only 75% of Crow \n can be catched ... Good luck ..";}
		if (level == 8) {return "Hint : Only 50% of Eagles Can be Catched \n See you Later ..";}
		if (level == 9) {return "Hint : Only 20% of Toucan Can be Catched \n Remember ! nothing can stop the Toucan";}
		else{return "Hint : Press a green button or shake your device or pull the rope to Catch Birds";}
	}
    /// <summary>
    /// Repeats the food scaling from Start. Call it after main.toaom changes so the object and the
    /// empty-food panel match the new amount.
    /// </summary>
    public void change_toom_scale() {
        float food_ratio = (main.toaom /100f);
        al_toom.transform.localScale = new Vector3(food_ratio+1, .3f, food_ratio+1);
        al_toom.GetComponent<SphereCollider>().radius = 1f;
        if (main.toaom < 1) {
            Fill_Food_panel.SetActive(true);
        }
    }
    /// <summary>
    /// Ends the catch phase and sets up the battle. Caught birds become enemies, the hero and pets
    /// become allies, and both sides are registered in Fight_Control. The actual start waits for
    /// the two Invoke calls.
    /// </summary>
    public void Fighting(int score) {
		my_lvl_score = score;
        GameObject.Find("Boxy").GetComponent<FadeInOutShaderColor>().enabled = true;
        WAR_HUD.SetActive(true);
        main.Fighting_phase = true;
        // Stops any pending spawnitem Invoke on this component, so no new items spawn during the
        // fight.
        CancelInvoke("spawnitem");
        // The order is setup now, fight_start at 3 seconds and start_battle at 5 seconds (see the
        // end of this method).
        Invoke("fight_start", 3f);
        if (GameObject.Find("Main Camera")) {
            GameObject.Find("Main Camera").GetComponent<Animator>().SetBool("doit", true);
        }
        // Runs only when "rope" is found. GameObject.Find returns only active objects, so every
        // object named in this block has to be active in the scene along with the rope.
        if (GameObject.Find("rope")) {
            GameObject.Find("rope").SetActive(false);
            GameObject.Find("Box001").SetActive(false);
            GameObject.Find("hand").SetActive(false);
            GameObject.Find("Slider").SetActive(false);
            GameObject.Find("toom").SetActive(false);
            // "gdr" is hidden only below level 10.
            if (cur_lvl_num < 10) {
                GameObject.Find("gdr").SetActive(false);
            }

            // All three coordinates are overwritten, so the cube always ends up at (2, 5, 12.44),
            // whatever this object's position is.
            GameObject cube = GameObject.Find("cube");
            if (cube) {
                Vector3 d = transform.position;
                d.y = 5;
                d.x = 2f; d.z = 12.44f;
                cube.transform.position = d;
            }

            GameObject.Find("Boxy").GetComponent<Animator>().enabled = true;
            GameObject.Find("Boxy").GetComponent<Animator>().SetTrigger("box_go");
        }
        // A caught bird becomes an enemy only if it has both a NavMeshAgent and a
        // CombatantComponent. An uncaught bird with mynav is sent to its escape target instead.
        GameObject[] birds = GameObject.FindGameObjectsWithTag("Birds");
        // Shared by all three loops below, so the Fight_Control.enemy array needs a slot for every
        // caught Birds, Extra and Bad_Bird object together.
        int enemy_index = 0;
		if (birds.Length > 0) {
            foreach (GameObject bird in birds) {
                if (bird.GetComponent<mynav>() != null) {
                    if (bird.GetComponent<mynav>().catched) {
                        if (bird.GetComponent<NavMeshAgent>()) {
                            bird.GetComponent<MyPwr>().is_enemy = true;
                            if (bird.GetComponent<CombatantComponent>() != null) {
                                Combatant combatant = bird.GetComponent<CombatantComponent>().combatant;
                                // The enemy level is the level number plus the difficulty. For
                                // example, level 4 with defecult 2 gives start level 6. The chkn
                                // and Deek checks set the same value.
                                combatant.Setting.startLevel = main.cur_lvl_num + main.defecult;
                                if (bird.name == "chkn(Clone)") {
                                    combatant.Setting.startLevel = main.cur_lvl_num + main.defecult;
                                }
                                if (bird.name == "Deek(Clone)") {
                                    combatant.Setting.startLevel = main.cur_lvl_num + main.defecult;
                                }

                                // Each enemy's health changes go to eStatusValueChanged, which
                                // moves the shared current enemy health total.
                                combatant.Status[STATUS_HEALTH].Changed += eStatusValueChanged;


                                bird.GetComponent<NavMeshAgent>().SetDestination(GameObject.Find("Enemy_stand").transform.position);
                                bird.tag = "Enemy";
                                bird.GetComponent<MyPwr>().is_enemy = true;
                                bird.GetComponent<MyPwr>().power = combatant.Status[STATUS_ATTACK].GetValue();
                                bird.GetComponent<MyPwr>().Health = combatant.Status[STATUS_HEALTH].GetValue();
                                bird.GetComponent<NavMeshAgent>().Resume();
                                // This ally total is the enemy total so far plus this bird's
                                // health. It is replaced by the hero's health further down
                                // whenever a hero spawns.
                                GameObject.Find("lvl_war").GetComponent<Fight_Control>().aliance_total_health = GameObject.Find("lvl_war").GetComponent<Fight_Control>().enemy_total_health + (combatant.Status[STATUS_HEALTH].GetValue());
                                GameObject.Find("lvl_war").GetComponent<Fight_Control>().cur_aliance_total_health = GameObject.Find("lvl_war").GetComponent<Fight_Control>().enemy_total_health;
                                bird.GetComponent<MyPwr>().is_enemy = true;
                                // Holds the index before the increment. The final count is written
                                // after all three loops.
                                GameObject.Find("lvl_war").GetComponent<Fight_Control>().enemy_count = enemy_index;
                                GameObject.Find("lvl_war").GetComponent<Fight_Control>().enemy[enemy_index] = bird;
                                GameObject.Find("lvl_war").GetComponent<Fight_Control>().enemy_total_health = GameObject.Find("lvl_war").GetComponent<Fight_Control>().enemy_total_health + bird.GetComponent<CombatantComponent>().combatant.Status[STATUS_HEALTH].GetValue();
                                egroup.Join(combatant);       // add your game object to the enemy group ..
                                enemy_index++;
                            }
                        }
                    } else {
                        bird.GetComponent<NavMeshAgent>().SetDestination(bird.GetComponent<mynav>().escape_Target.transform.position);     // defult target to escape ..
                    }
                }
            }
        }
        GameObject[] extras = GameObject.FindGameObjectsWithTag("Extra");
        if (extras.Length > 0) {
            foreach (GameObject extra in extras) {
                if (extra.GetComponent<mynav>() != null && extra.GetComponent<mynav>().catched) {
                    if (extra.GetComponent<CombatantComponent>() != null) {
                        extra.tag = "Enemy";
                        Combatant combatant = extra.GetComponent<CombatantComponent>().combatant;
                        // For extras, start level and Init both end at the plain level number. The
                        // hornbill and Canary1 values are overwritten again right after Init.
                        combatant.Setting.startLevel = main.cur_lvl_num;
                        if (extra.name == "hornbill(Clone)") {
                            combatant.Setting.startLevel = main.cur_lvl_num + main.defecult;
                        }
                        if (extra.name == "Canary1(Clone)") {
                            combatant.Setting.startLevel = main.cur_lvl_num + main.defecult;
                        }
                        combatant.Status[STATUS_HEALTH].Changed += eStatusValueChanged;
                        combatant.Init(main.cur_lvl_num, main.cur_lvl_num, 0);
                        combatant.Setting.startLevel = main.cur_lvl_num;
                        egroup.Join(combatant);
                    }
                    // These lines run even without a CombatantComponent, but the health sum below
                    // reads it, so a caught extra is expected to carry one.
                    extra.GetComponent<MyPwr>().is_enemy = true;
                    extra.GetComponent<NavMeshAgent>().SetDestination(GameObject.Find("Enemy_stand").transform.position);
                    extra.transform.LookAt(GameObject.Find("pet_stand").transform.position);
                    GameObject.Find("lvl_war").GetComponent<Fight_Control>().enemy[enemy_index] = extra;
                    GameObject.Find("lvl_war").GetComponent<Fight_Control>().enemy_total_health = GameObject.Find("lvl_war").GetComponent<Fight_Control>().enemy_total_health + extra.GetComponent<CombatantComponent>().combatant.Status[STATUS_HEALTH].GetValue();
                    enemy_index++;
                }
            }
        }
        // Bad birds follow the extras, except that Crow and Eagle3 are initialised a second time
        // at the level plus the difficulty. For example, on level 7 with defecult 1, a crow ends
        // at level 8 and other bad birds at 7.
        GameObject[] bad_birds = GameObject.FindGameObjectsWithTag("Bad_Bird");
        if (bad_birds.Length > 0) {
            foreach (GameObject bad_bird in bad_birds) {
                if (bad_bird.GetComponent<mynav>() != null && bad_bird.GetComponent<mynav>().catched) {
                    if (bad_bird.GetComponent<CombatantComponent>() != null) {
                        bad_bird.tag = "Enemy";
                        Combatant combatant = bad_bird.GetComponent<CombatantComponent>().combatant;
                        combatant.Setting.startLevel = main.cur_lvl_num;
                        if (bad_bird.name == "Crow(Clone)") {
                            combatant.Setting.startLevel = main.cur_lvl_num + main.defecult;
                        }
                        if (bad_bird.name == "Eagle3(Clone)") {
                            combatant.Setting.startLevel = main.cur_lvl_num + main.defecult;
                        }
                        combatant.Status[STATUS_HEALTH].Changed += eStatusValueChanged;
                        combatant.Init(main.cur_lvl_num, main.cur_lvl_num, 0);
                        combatant.Setting.startLevel = main.cur_lvl_num;

                        if (bad_bird.name == "Crow(Clone)") {combatant.Init(main.cur_lvl_num + main.defecult, main.cur_lvl_num + main.defecult, 0);
                            combatant.Setting.startLevel = main.cur_lvl_num + main.defecult;
                        }
                        if (bad_bird.name == "Eagle3(Clone)") {combatant.Init(main.cur_lvl_num + main.defecult, main.cur_lvl_num + main.defecult, 0);
                            combatant.Setting.startLevel = main.cur_lvl_num + main.defecult;
                        }
                        egroup.Join(combatant);
                    }
                    bad_bird.GetComponent<MyPwr>().is_enemy = true;
                    bad_bird.GetComponent<NavMeshAgent>().SetDestination(GameObject.Find("Enemy_stand").transform.position);
                    bad_bird.transform.LookAt(GameObject.Find("pet_stand").transform.position);
                    GameObject.Find("lvl_war").GetComponent<Fight_Control>().enemy[enemy_index] = bad_bird;
                    GameObject.Find("lvl_war").GetComponent<Fight_Control>().enemy_total_health = GameObject.Find("lvl_war").GetComponent<Fight_Control>().enemy_total_health + bad_bird.GetComponent<CombatantComponent>().combatant.Status[STATUS_HEALTH].GetValue();
                    enemy_index++;
                }
            }
        }
        // The current enemy health starts at the full total of all registered enemies.
        // eStatusValueChanged adjusts it from there.
        GameObject.Find("lvl_war").GetComponent<Fight_Control>().cur_enemy_total_health = GameObject.Find("lvl_war").GetComponent<Fight_Control>().enemy_total_health;
        GameObject.Find("lvl_war").GetComponent<Fight_Control>().enemy_count = enemy_index;
        if (Hero.Length > 0) {
            int CNT_Hero = 0;
            // ORK's player group 0 receives the hero and is the group the hero leaves in
            // OnDestroy.
            group = ORKFramework.ORK.Game.PlayerHandler.GetGroup(0);

			// The Hero entries only decide how many heroes spawn. Each non-null entry creates ORK
			// combatant 1, and the entry's own object is not used.
			foreach(GameObject hero in Hero){
				if (hero != null) {
					my_Hero = ORKFramework.ORK.Combatants.Create(1, group);
					my_Hero.Init();
                    my_Hero.SetName(PlayerPrefs.GetString("Hero_Name"));
                    // Adds the saved extra base value for statuses 4 to 10, read from keys
                    // Hero_Status_Extra4 to Hero_Status_Extra10. A missing key adds 0.
                    for (int x = 4; x < 11; x++) {
                        my_Hero.Status[x].AddBaseValue(PlayerPrefs.GetInt("Hero_Status_Extra" + x));
                    }
                    // Experience and money come from the static main fields, which carries them
                    // from one level to the next.
                    my_Hero.Status[STATUS_EXPERIENCE].SetValue(main.Hero_Exp, true, true, true, true, true, true);
                    my_Hero.Inventory.SetMoney(0, main.Hero_Mony, false, false);
                    my_Hero.Spawn(GameObject.Find("Hero_spawn").transform.position, false, 0f, false, new Vector3(1f, 1f, 1f));
                    group.Join(my_Hero);
					if (my_Hero.GameObject.GetComponent<CombatantComponent>() != null) {
					    
						// These subscriptions are what keep PlayerPrefs and the HUD in step during
						// the fight. OnDestroy removes them from my_Hero.
						my_Hero.GameObject.GetComponent<CombatantComponent>().combatant.Status[STATUS_HEALTH].Changed += StatusValueChanged;
                        my_Hero.GameObject.GetComponent<CombatantComponent>().combatant.Status[STATUS_EXPERIENCE].Changed += StatusValueChanged;
                        my_Hero.GameObject.GetComponent<CombatantComponent>().combatant.Status[STATUS_MAGIC_POINTS].Changed += mpStatusValueChanged;
                        my_Hero.GameObject.GetComponent<CombatantComponent>().combatant.LevelChanged += LevelChanged;
                    }
					my_Hero.GameObject.tag = "Hero";
					my_Hero.GameObject.GetComponent<MyPwr>().is_Hero = true;
					my_Hero.GameObject.GetComponent<MyPwr>().is_aliance = true;

					my_Hero.GameObject.GetComponent<NavMeshAgent>().SetDestination (GameObject.Find("Hero_Stand").transform.position);
					// Heroes take the first Aliance slots. aliance_count is set to the hero count,
					// so pets are appended after them.
					GameObject.Find("lvl_war").GetComponent<Fight_Control>().Hero[CNT_Hero] = my_Hero.GameObject;
					GameObject.Find("lvl_war").GetComponent<Fight_Control>().Aliance[CNT_Hero] = my_Hero.GameObject;
					my_Hero.GameObject.GetComponent<MyPwr>().power =my_Hero.Status[STATUS_ATTACK].GetValue();
					my_Hero.GameObject.GetComponent<MyPwr>().Health =my_Hero.Status[STATUS_HEALTH].GetValue();
					my_Hero.GameObject.transform.LookAt(GameObject.Find("Enemy_stand").transform.position);
					// This assigns rather than adds, so with several heroes only the last hero's
					// health counts before the pets add theirs.
					GameObject.Find("lvl_war").GetComponent<Fight_Control>().aliance_total_health = my_Hero.Status[STATUS_HEALTH].GetValue();
					GameObject.Find("lvl_war").GetComponent<Fight_Control>().cur_aliance_total_health = GameObject.Find("lvl_war").GetComponent<Fight_Control>().aliance_total_health;
					my_Hero.GameObject.GetComponent<MyPwr>().is_aliance = true;
					CNT_Hero++;
					GameObject.Find("lvl_war").GetComponent<Fight_Control>().aliance_count = CNT_Hero;
				}
			}
		}
		if (pet.Length > 0) {
			int cnt_pet = 0;
			foreach (GameObject my_pet in pet) {
				if(my_pet!=null)
				{
                    // pet_spawn_point is indexed by the count of non-null pets, so it needs at
                    // least that many entries. Each pet appears at pet_stand and walks to its
                    // spawn point.
                    GameObject p = Instantiate(my_pet, GameObject.Find("pet_stand").transform.position, pet_spawn_point[cnt_pet].rotation) as GameObject;
					if (p.GetComponent<CombatantComponent>() != null) {
                        p.GetComponent<CombatantComponent>().combatant.Init();
						p.GetComponent<NavMeshAgent>().enabled = false;
						agroup.Join(p.GetComponent<CombatantComponent>().combatant);
						p.GetComponent<NavMeshAgent>().enabled = true;
					}
                    p.tag = "pet";
                    p.GetComponent<MyPwr>().is_aliance = true;
                    p.GetComponent<NavMeshAgent>().SetDestination (pet_spawn_point[cnt_pet].position);
					// The pet goes into the next free Aliance slot, and aliance_count is advanced
					// after it below.
					GameObject.Find("lvl_war").GetComponent<Fight_Control>().Aliance[GameObject.Find("lvl_war").GetComponent<Fight_Control>().aliance_count] = p;
                    p.GetComponent<NavMeshAgent>().Stop();
                    p.transform.LookAt(GameObject.Find("pet_stand").transform.position);
                    p.GetComponent<NavMeshAgent>().Resume();
                    // Pet health comes from MyPwr.Health, not from the combatant's status.
                    GameObject.Find("lvl_war").GetComponent<Fight_Control>().aliance_total_health = GameObject.Find("lvl_war").GetComponent<Fight_Control>().aliance_total_health + p.GetComponent<MyPwr>().Health;
                    GameObject.Find("lvl_war").GetComponent<Fight_Control>().cur_aliance_total_health = GameObject.Find("lvl_war").GetComponent<Fight_Control>().aliance_total_health;
                    p.GetComponent<MyPwr>().is_aliance = true;
					agroup.Join(p.GetComponent<CombatantComponent>().combatant);
					GameObject.Find("lvl_war").GetComponent<Fight_Control>().aliance_count++ ;
					cnt_pet++ ;
				}
			}
		}
        // Starts the ORK battle 2 seconds after fight_start has set war_start.
        Invoke("start_battle", 5);
    }
	/// <summary>
	/// Runs through Invoke 3 seconds after Fighting. It passes the stored level score to
	/// Fight_Control and sets war_start. "Tanaka" has to be active at that moment, or Find returns
	/// null.
	/// </summary>
	public void fight_start()
	{
		GameObject war =GameObject.Find("lvl_war");
		war.GetComponent<Fight_Control>().lvl_score = my_lvl_score;
		war.GetComponent<Fight_Control>().war_start = true;
		CancelInvoke("spawnitem");
        GameObject.Find("Tanaka").SetActive(false);
    }

    /// <summary>
    /// Saves the hero's level, experience, money and MP to PlayerPrefs and main when the level
    /// changes. Hero_Status_0 to Hero_Status_11 get each status's minimum value here, while
    /// StatusValueChanged writes current values.
    /// </summary>
    public void LevelChanged(ORKFramework.Combatant combatant, int change) {
        PlayerPrefs.SetInt("Hero_level", my_Hero.Level);
        PlayerPrefs.SetInt("Hero_Exp", my_Hero.Status[STATUS_EXPERIENCE].GetValue());
        PlayerPrefs.SetInt("Hero_Mony", my_Hero.Inventory.GetMoney(0));
        PlayerPrefs.SetInt("Hero_MxExp", my_Hero.Status[STATUS_EXPERIENCE].GetMaxValue());
        main.Hero_level = my_Hero.Level;
        main.Hero_Exp = my_Hero.Status[STATUS_EXPERIENCE].GetValue();
        main.Hero_Mony = my_Hero.Inventory.GetMoney(0);
        PlayerPrefs.SetInt("Hero_mp", combatant.Status[STATUS_MAGIC_POINTS].GetValue());
        PlayerPrefs.SetInt("Hero_Mxmp", my_Hero.Status[STATUS_MAGIC_POINTS].GetMaxValue());
        main.Hero_MxExp = my_Hero.Status[STATUS_EXPERIENCE].GetMaxValue();
        main.Hero_Mxmp = my_Hero.Status[STATUS_MAGIC_POINTS].GetMaxValue();
        for (int x = 0; x < 12; x++) {
            PlayerPrefs.SetInt("Hero_Status_" + x, my_Hero.Status[x].GetMinValue());
        }
    }
    /// <summary>
    /// Writes max MP under Hero_Status_2 and current MP under Hero_Status_3, overwriting what
    /// StatusValueChanged saved under those keys.
    /// </summary>
    public void mpStatusValueChanged(ORKFramework.Combatant combatant, int id, int change) {
        print("in mp " + id + " - " + change);
        PlayerPrefs.SetInt("Hero_Status_2", my_Hero.Status[STATUS_MAGIC_POINTS].GetMaxValue());
        PlayerPrefs.SetInt("Hero_Status_3", my_Hero.Status[STATUS_MAGIC_POINTS].GetValue());
        GameObject.Find("Hero_detail").GetComponent<LoadHeroData>().update_player_hud_info();
        
    }
    /// <summary>
    /// Runs on hero health or experience changes. It saves every status, then overwrites the
    /// changed status's key with its minimum value. For example, a health change (id 1) leaves
    /// Hero_Status_1 holding the health minimum.
    /// </summary>
    public void StatusValueChanged(ORKFramework.Combatant combatant , int id, int change)
    {
        PlayerPrefs.SetInt("Hero_level", combatant.Level);
        PlayerPrefs.SetInt("Hero_Exp", combatant.Status[STATUS_EXPERIENCE].GetValue());
        PlayerPrefs.SetInt("Hero_Mony", combatant.Inventory.GetMoney(0));
        PlayerPrefs.SetInt("Hero_MxExp", my_Hero.Status[STATUS_EXPERIENCE].GetMaxValue());
        PlayerPrefs.SetInt("Hero_MnExp", my_Hero.Status[STATUS_EXPERIENCE].GetMinValue());
        PlayerPrefs.SetInt("Hero_mp", combatant.Status[STATUS_MAGIC_POINTS].GetValue());
        PlayerPrefs.SetInt("Hero_Mxmp", my_Hero.Status[STATUS_MAGIC_POINTS].GetMaxValue());
        for (int x = 0; x < 12; x++) {
            PlayerPrefs.SetInt("Hero_Status_" + x, my_Hero.Status[x].GetValue());
        }
        PlayerPrefs.SetInt("Hero_Status_"+id, my_Hero.Status[id].GetMinValue());
        GameObject.Find("Hero_detail").GetComponent<LoadHeroData>().update_player_hud_info();
        main.Hero_level = my_Hero.Level;
        main.Hero_Exp = my_Hero.Status[STATUS_EXPERIENCE].GetValue();
        main.Hero_Mony = my_Hero.Inventory.GetMoney(0);
        main.Hero_MxExp = my_Hero.Status[STATUS_EXPERIENCE].GetMaxValue();
        main.Hero_MnExp = my_Hero.Status[STATUS_EXPERIENCE].GetMinValue();
        my_Hero.Inventory.SetMoney(0, main.Hero_Mony, true, true);
        // Once ORK reports the battle ended, the pending score is banked through save_scr.
        if (ORKFramework.ORK.Battle.BattleEnd) {
            save_scr();
        }
        // The ally current health is set to the hero's health alone, without the pets, before
        // Fight_Control recounts.
        int cur_his_health= my_Hero.Status[STATUS_HEALTH].GetValue();
        if (GameObject.Find("lvl_war")) { GameObject.Find("lvl_war").GetComponent<Fight_Control>().cur_aliance_total_health = cur_his_health; }
        if (GameObject.Find("lvl_war")) { GameObject.Find("lvl_war").GetComponent<Fight_Control>().cnt_health(); }
        GameObject.Find("Hero_detail").GetComponent<LoadHeroData>().update_player_hud_info();
    }
    /// <summary>
    /// Only refreshes the HUD and logs the change.
    /// </summary>
    public void InventoryChanged(ORKFramework.Combatant combatant, int id, int change) {
        GameObject.Find("Hero_detail").GetComponent<LoadHeroData>().update_player_hud_info();
        print("InventoryChanged : id=" + id + " - change" + change);
    }
    /// <summary>
    /// Adds the event's change to the running enemy total as it is. For example, a change of -20
    /// lowers cur_enemy_total_health by 20.
    /// </summary>
    public void eStatusValueChanged(ORKFramework.Combatant combatant, int id , int change)
    {
			GameObject.Find("lvl_war").GetComponent<Fight_Control>().cur_enemy_total_health =GameObject.Find("lvl_war").GetComponent<Fight_Control>().cur_enemy_total_health + change;
    }
    /// <summary>
    /// Pushes the hero's last health to Fight_Control, removes the hero's handlers, takes the hero
    /// out of its group and ends the ORK battle as a draw. The draw call runs even when no hero was
    /// spawned.
    /// </summary>
    void OnDestroy() {
        if (my_Hero != null) {
            if (GameObject.Find("lvl_war")) { GameObject.Find("lvl_war").GetComponent<Fight_Control>().cur_aliance_total_health = my_Hero.Status[STATUS_HEALTH].GetValue(); }
            if (GameObject.Find("lvl_war")) { GameObject.Find("lvl_war").GetComponent<Fight_Control>().cnt_health(); }
            my_Hero.Status[STATUS_HEALTH].Changed -= StatusValueChanged;
            my_Hero.Status[STATUS_EXPERIENCE].Changed -= StatusValueChanged;
            my_Hero.Status[STATUS_MAGIC_POINTS].Changed -= mpStatusValueChanged;
            if (my_Hero != null) {
                my_Hero.LevelChanged -= LevelChanged;
            }
            group.Leave(my_Hero, true);
        }
        ORKFramework.ORK.Battle.EndBattle(BattleOutcome.Draw);
    }
    /// <summary>
    /// Removes the hero's health and level handlers and takes the given combatant out of the enemy
    /// group.
    /// </summary>
    void OneDestroy(Combatant cmp) {
        if (cmp != null) {
            my_Hero.Status[STATUS_HEALTH].Changed -= StatusValueChanged;
        }
        if (cmp != null) {
            my_Hero.LevelChanged -= LevelChanged;
        }
        print("Me Dead Now " + cmp.GetName());
        egroup.Leave(cmp, true);
    }
    /// <summary>
    /// Subtracts damage straight from health. For example, 100 hp with damage 30 gives 70. A
    /// negative damage raises health.
    /// </summary>
    public void Hero_take_dmage(int damage) {
        int hp = my_Hero.Status[STATUS_HEALTH].GetValue();
        hp -= damage;

        // The hero's own status value is overwritten, and the HUD is then refreshed from the saved
        // data.
        my_Hero.Status[STATUS_HEALTH].SetValue(hp, true, true, true, false, true, true);
        GameObject.Find("Hero_detail").GetComponent<LoadHeroData>().update_player_hud_info();
    }
    /// <summary>
    /// Starts the battle with the enemy group without the agent changes that start_battle makes.
    /// </summary>
    public void dotst() {
        BattleComponent battle = GameObject.Find("Arena").GetComponent<BattleComponent>();
        battle.StartGroup(egroup, null);
        main.in_battle = true;
        }
    /// <summary>
    /// Runs through Invoke 5 seconds after Fighting. It sets up movement for the battle, starts the
    /// battle with egroup and stops the score music.
    /// </summary>
    public void start_battle() {
            main.Fighting_phase = true;
            GameObject[] tagged = GameObject.FindGameObjectsWithTag("Enemy");
            if (tagged.Length > 0) {
                foreach (GameObject obj in tagged) {
                    // From level 10 up, enemies keep moving at speed 2. Below that, their agents
                    // are switched off so they stay where they stand.
                    if (main.cur_lvl_num > 9) {
                        obj.GetComponent<NavMeshAgent>().enabled = true;
                        if (obj.GetComponent<NavMeshAgent>()) {
                            obj.GetComponent<NavMeshAgent>().speed = 2f;
                        }
                    } else {
                        obj.GetComponent<NavMeshAgent>().enabled = false;
                    }
                }
            }
            tagged = GameObject.FindGameObjectsWithTag("Hero");
            if (tagged.Length > 0) {
                foreach (GameObject obj in tagged) {
                    // Only on level 9 is the hero's agent switched off. On every level the hero's
                    // agent speed is set to 0.
                    if (main.cur_lvl_num == 9) {
                        obj.GetComponent<NavMeshAgent>().enabled = false;
                    }
                    if (obj.GetComponent<NavMeshAgent>()) {
                        obj.GetComponent<NavMeshAgent>().speed = 0f;
                    }
                }
            }
            BattleComponent battle = GameObject.Find("Arena").GetComponent<BattleComponent>();
            battle.StartGroup(egroup, null);
            main.in_battle = true;
            if (GameObject.Find("score_music")) {
                GameObject.Find("score_music").GetComponent<AudioSource>().Stop();
            }
        }
	/// <summary>
	/// Does nothing unless score_tmp is above 0. It adds score_tmp to total_score and clears it, so
	/// later calls after the same battle add nothing.
	/// </summary>
	public void save_scr() {
        if (main.score_tmp > 0) {
            PlayerPrefs.SetInt("Hero_level", my_Hero.Level);
            PlayerPrefs.SetInt("Hero_Exp", my_Hero.Status[STATUS_EXPERIENCE].GetValue());
            PlayerPrefs.SetInt("Hero_Mony", my_Hero.Inventory.GetMoney(0));
            PlayerPrefs.SetInt("Hero_MxExp", my_Hero.Status[STATUS_EXPERIENCE].GetMaxValue());
            main.Hero_level = my_Hero.Level;
            main.Hero_Exp = my_Hero.Status[STATUS_EXPERIENCE].GetValue();
            main.Hero_Mony = my_Hero.Inventory.GetMoney(0);
            main.Hero_MxExp = my_Hero.Status[STATUS_EXPERIENCE].GetMaxValue();
            // The best score is kept per level and replaced on a tie or a higher score.
            int best_score = MadLevelManager.MadLevelProfile.GetLevelInteger(MadLevel.currentLevelName, "score");
            if (main.score_tmp >= best_score) {
                MadLevelManager.MadLevelProfile.SetLevelInteger(MadLevel.currentLevelName, "score", main.score_tmp);
            }
            // For example, with total_score 300 and score_tmp 80, total_score becomes 380,
            // main.score becomes 80 and score_tmp returns to 0.
            main.score = main.score_tmp;
            main.total_score += main.score_tmp;
            main.score_tmp = 0;
            PlayerPrefs.SetInt("total_score", main.total_score);
            // The high score is shared across all levels and updated on a tie as well.
            if (main.score >= main.hscore) {
                main.hscore = main.score;
                PlayerPrefs.SetInt("High Score", main.hscore);
            }
            GameObject.Find("Hero_detail").GetComponent<LoadHeroData>().update_player_hud_info();
        }
    }
    /// <summary>
    /// Copies the hero's current experience to main and PlayerPrefs and refreshes the HUD. It needs
    /// my_Hero from Fighting.
    /// </summary>
    public void change_exp() {
        main.Hero_Exp = my_Hero.Status[STATUS_EXPERIENCE].GetValue();
        PlayerPrefs.SetInt("Hero_Exp", my_Hero.Status[STATUS_EXPERIENCE].GetValue());
        GameObject.Find("Hero_detail").GetComponent<LoadHeroData>().update_player_hud_info();
    }
}
