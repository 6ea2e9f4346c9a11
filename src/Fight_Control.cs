using UnityEngine;

/// <summary>
/// Keeps both sides of the fight on "lvl_war". lvl_Adap fills the sides and their health when the
/// fight starts; once war_start is set, the war ends as soon as one side's current health total is
/// gone, and the level result is computed.
/// </summary>
public class Fight_Control : MonoBehaviour {
	public GameObject[] Hero;
	public GameObject[] Aliance;
	public GameObject[] enemy;
	public int enemy_count;
	public int aliance_count;
	public int enemy_total_health;
	public int cur_enemy_total_health;
	public int aliance_total_health;
	public int cur_aliance_total_health;
	public int lvl_score;
	public bool war_start = false;

	void Update () {
		cnt_health();
	}

	/// <summary>
	/// Ends the war once: a win counts the defeated enemies by kind and hands them with the level
	/// score to lvl_Adap.do_compute; a loss hands no birds and no score.
	/// </summary>
	public void cnt_health () {
		if (!war_start) { return; }
		bool win = cur_enemy_total_health <= 0;
		if (!win && cur_aliance_total_health > 0) { return; }
		war_start = false;
		int soos = 0, chkn = 0, deek = 0, crow = 0, saqer = 0, blbl = 0, horn = 0, birds = 0;
		int score = 0;
		if (win) {
			foreach (GameObject e in enemy) {
				if (e == null) { continue; }
				string kind = e.name.Replace("(Clone)", "");
				if (kind == "soos") { soos++; }
				if (kind == "chkn") { chkn++; }
				if (kind == "Deek") { deek++; }
				if (kind == "Crow") { crow++; }
				if (kind == "Eagle3") { saqer++; }
				if (kind == "Canary1") { blbl++; }
				if (kind == "hornbill") { horn++; }
				birds++;
			}
			score = lvl_score;
			main.score_tmp = lvl_score;
		}
		FindObjectOfType<lvl_Adap>().do_compute(main.cur_lvl_num, soos, chkn, deek, crow, saqer, blbl, horn, birds, score, main.total_score, main.total_birds, main.defecult);
	}
}
