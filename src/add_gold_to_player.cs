/*
 * Grants value coins the first time this object hits one of four named ground objects. It adds
 * them to the hero combatant's ORK inventory and to the "Hero_Mony" PlayerPrefs total, then
 * refreshes the HUD.
 */
using ORKFramework;

using UnityEngine;

public class add_gold_to_player : MonoBehaviour {
	
	public int value;	
	
	bool not_collected = true;
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnCollisionEnter (Collision other) {
		
		if(other.gameObject.name == "Plane" 
			|| other.gameObject.name == "Terrain_4" 
			|| other.gameObject.name == "Terrain_5" 
			|| other.gameObject.name == "Terrain" ) {			
			if(not_collected){
				Combatant comb = GameObject.Find("Hero_man_1(Clone)").GetComponent<ORKFramework.Behaviours.CombatantComponent>().combatant;
				int money = PlayerPrefs.GetInt("Hero_Mony");
				comb.Inventory.AddMoney(0, value, true, true);
				PlayerPrefs.SetInt("Hero_Mony", (money + value));
				
				GameObject.Find("Hero_detail").GetComponent<LoadHeroData>().update_player_hud_info();					
				// Later bounces on the ground find this false and pay nothing.
				not_collected = false;
			}
			
			
		}
	}

}
