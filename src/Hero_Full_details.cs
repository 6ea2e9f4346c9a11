/*
 * Shows the hero's seven battle stats and lets the player raise one of them for coins and a
 * diamond. Start reads base values from the PlayerPrefs keys Hero_Status_0 to Hero_Status_11, adds
 * the matching Hero_Status_Extra bonus for indices 4 to 10, and writes the totals to the Text
 * fields. upp_me stores the chosen stat index in my_stat and opens a confirmation dialog.
 * OnDialogClose later uses that stored index, so a confirmed purchase applies to whichever stat
 * was picked last.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hero_Full_details : MonoBehaviour 
{
	public Text atk;
	public Text def;
	public Text matk;
	public Text mdef;
	public Text agi;
	public Text dex;
	public Text lux;

	//#################################################
	public Text my_mny;
	public Text my_diamond;
	/// <summary>
	/// Coin price of one upgrade. UP_Rosom_txt is its display form for the dialog, and Start resets
	/// both together, so changing one means changing the other.
	/// </summary>
	private int UP_Rosom = 5000;
	private string UP_Rosom_txt = "5,000";
	AudioSource audio;
	int my_stat;

	public bool in_scene;
	public AudioClip impact;

//###################################################
   //Start
		void Start () 
	{

		UP_Rosom = 5000;
		UP_Rosom_txt = "5,000";
			audio = GetComponent<AudioSource>();
			int[] Hero_data= new int[12]; 
			
			for (int i = 0; i < 12; i++) 
			{
				Hero_data[i] = 0;
				Hero_data[i] = PlayerPrefs.GetInt ("Hero_Status_"+i);
			}
			
		// Only indices 4 to 10 are shown. Each total is the base plus the purchased bonus; for
		// example, base 12 and extra 3 gives ATK = 15.
		int my_atk = Hero_data[4]+PlayerPrefs.GetInt ("Hero_Status_Extra"+4);
		int my_def = Hero_data[5]+PlayerPrefs.GetInt ("Hero_Status_Extra"+5);
		int my_MagAtk = Hero_data[6]+PlayerPrefs.GetInt ("Hero_Status_Extra"+6);
		int my_MagDef = Hero_data[7]+PlayerPrefs.GetInt ("Hero_Status_Extra"+7);
		int my_agi = Hero_data[8]+PlayerPrefs.GetInt ("Hero_Status_Extra"+8);
		int my_dex = Hero_data[9]+PlayerPrefs.GetInt ("Hero_Status_Extra"+9);
		int my_lux = Hero_data[10]+PlayerPrefs.GetInt ("Hero_Status_Extra"+10);
		
		atk.text = "ATK = "+my_atk;
		def.text = "DEF = "+my_def;
		matk.text = "MAGIC ATK = "+my_MagAtk;
		mdef.text = "MAGIC DEF = "+my_MagDef;
		agi.text = "AGI = "+my_agi;
		dex.text = "DEX = "+my_dex;
		lux.text = "LUX = "+my_lux;
		}
   //Up_me
		public void upp_me(int stat)
	{
		my_stat = stat;
		MobileNativeDialog dialog = new MobileNativeDialog("info", "This cost you :1 Diamond and "+UP_Rosom_txt+" Coins ");
		// Nothing is paid here; payment happens only when the dialog reports YES.
		dialog.OnComplete += OnDialogClose;
	}
	//ON DIALOG CLose
		private void OnDialogClose(MNDialogResult result) 
	{
		switch(result) 
		{
		case MNDialogResult.YES:
			
			int coins = PlayerPrefs.GetInt ("Hero_Mony");
			int diamonds = PlayerPrefs.GetInt ("diamond");
			int extra = PlayerPrefs.GetInt ("Hero_Status_Extra"+my_stat);

			// The player needs at least UP_Rosom + 500 coins, but only UP_Rosom is taken. For
			// example, 6000 coins passes and leaves 1000, while 5400 is refused.
			if(coins >= UP_Rosom+500)
			{
				if(diamonds > 0)
				{
			coins -= UP_Rosom;
			PlayerPrefs.SetInt ("Hero_Mony",coins);
			// The new balance is saved under both Hero_Mony and cashy.
			PlayerPrefs.SetInt ("cashy",coins);
			my_mny.text = " Coins = "+coins+" $";
			diamonds-=1;
			PlayerPrefs.SetInt ("diamond",diamonds);
			my_diamond.text = " Diamond = "+diamonds+"";
			// The purchase raises the stored bonus for my_stat by one and leaves the Hero_Status_
			// base value untouched.
			PlayerPrefs.SetInt ("Hero_Status_Extra"+my_stat,extra+1);

					int[] Hero_data2= new int[12]; 
			
			// Reloads and redisplays all seven totals the same way Start does, so the raised stat
			// shows at once.
			for (int i = 0; i < 12; i++) 
			{
				Hero_data2[i] = 0;
				Hero_data2[i] = PlayerPrefs.GetInt ("Hero_Status_"+i);
			}
			
		int my_atk2 = Hero_data2[4]+PlayerPrefs.GetInt ("Hero_Status_Extra"+4);
		int my_def2 = Hero_data2[5]+PlayerPrefs.GetInt ("Hero_Status_Extra"+5);
		int my_MagAtk2 = Hero_data2[6]+PlayerPrefs.GetInt ("Hero_Status_Extra"+6);
		int my_MagDef2 = Hero_data2[7]+PlayerPrefs.GetInt ("Hero_Status_Extra"+7);
		int my_agi2 = Hero_data2[8]+PlayerPrefs.GetInt ("Hero_Status_Extra"+8);
		int my_dex2 = Hero_data2[9]+PlayerPrefs.GetInt ("Hero_Status_Extra"+9);
		int my_lux2 = Hero_data2[10]+PlayerPrefs.GetInt ("Hero_Status_Extra"+10);
		
		atk.text = "ATK = "+my_atk2;
		def.text = "DEF = "+my_def2;
		matk.text = "MAGIC ATK = "+my_MagAtk2;
		mdef.text = "MAGIC DEF = "+my_MagDef2;
		agi.text = "AGI = "+my_agi2;
		dex.text = "DEX = "+my_dex2;
		lux.text = "LUX = "+my_lux2;

			audio.PlayOneShot(impact,0.7f);

				}
				else{MobileNativeMessage message = new MobileNativeMessage("Diamond !", "You most have Diamond to do this !! ");}
			}
			else {MobileNativeMessage message = new MobileNativeMessage("Coins !", "You most have : 5,500 Coins or more to do this !! ");}
			break;
		case MNDialogResult.NO:
			Debug.Log("No button pressed");
			break;
		}
	}
	//Update Hero_Full_details_update
	public void update_Full_player_hud_info()
	{
	}
}
