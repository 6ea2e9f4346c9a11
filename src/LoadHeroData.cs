/*
 * Fills the hero HUD from PlayerPrefs: name, level, experience, MP, coins, diamonds and total
 * score. Start loads the values, applies defaults and sets every widget, then calls
 * update_player_hud_info, which re-reads the same keys and sets the same widgets again, so the
 * final display after Start comes from that method. update_player_hud_info is public and can be
 * called again to refresh the HUD after saved values change. Mp_Slider and my_mp are optional,
 * while the other UI references are used without null checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadHeroData : MonoBehaviour 
{
	

	
	public Text my_name;
	public Text my_lvl;
	public Text my_exp;
	public Text my_mny;
	public Text my_score;
	public Text my_mp;



	public Text my_diamond;



	/// <summary>
	/// When true, the level is shown after the name on one line and my_lvl is blanked; otherwise
	/// name and level use separate lines.
	/// </summary>
	public bool in_scene;
	

	public Slider Exp_Slider;	
	public Slider Mp_Slider;
	private int Hero_level;
	private int Hero_Exp;
	private int Hero_Mony;
	private int Hero_MxExp;
	private int Hero_MnExp;		
	private int Hero_mp;
	private int Hero_Mxmp;
	private int total_score;
	private string my_Hero_Name;

	private int ist_first_time;

	private int diamy;
	//Start
	void Start () 
	{
		Hero_level = PlayerPrefs.GetInt ("Hero_level");
		Hero_Exp = PlayerPrefs.GetInt ("Hero_Exp");
		Hero_Mony = PlayerPrefs.GetInt ("Hero_Mony");
		Hero_MxExp = PlayerPrefs.GetInt ("Hero_MxExp");
		Hero_MnExp = PlayerPrefs.GetInt ("Hero_MnExp");		
		Hero_mp = PlayerPrefs.GetInt ("Hero_mp");
		Hero_Mxmp = PlayerPrefs.GetInt ("Hero_Mxmp");
		total_score = PlayerPrefs.GetInt ("total_score");
		my_Hero_Name = PlayerPrefs.GetString ("Hero_Name");
		ist_first_time = PlayerPrefs.GetInt ("First time");

		diamy = PlayerPrefs.GetInt ("diamond");
		// These defaults apply only while the First time key is not 1, but update_player_hud_info
		// applies the same defaults unconditionally.
		if(ist_first_time != 1)
			{
			if(Hero_MxExp == 0)
				{Hero_MxExp = 26;}
		
			if(my_Hero_Name == string.Empty)
				{my_Hero_Name = "Rakan";}
			
			}

		if(Mp_Slider != null)
		   {
			// A stored maximum of 0 or less falls back to a full bar showing 100 of 100.
			if(PlayerPrefs.GetInt("Hero_Mxmp") >0)
		       {
				Mp_Slider.maxValue = PlayerPrefs.GetInt("Hero_Mxmp");
				Mp_Slider.value = PlayerPrefs.GetInt("Hero_mp");
			   }
			else
			   {
				Mp_Slider.maxValue = 100;
				Mp_Slider.value = 100;
			   }
		    }
		
		if(my_mp != null)
		   {
			if(PlayerPrefs.GetInt("Hero_Mxmp") >0)
		       {
				my_mp.text = " MP : "+ PlayerPrefs.GetInt("Hero_mp") +" / "+PlayerPrefs.GetInt("Hero_Mxmp");
			   }
			else
			    {my_mp.text = " MP : 100 / 100";
			    }
		    }
		
		// Coins are also copied into main.cashy on each load.
		main.cashy = Hero_Mony;
		
		if(in_scene)
		{
			my_name.text = " "+my_Hero_Name+" : "+Hero_level;
			my_lvl.text = "";
		}
		else
		{
			my_name.text = " "+my_Hero_Name;
			my_lvl.text = " Level : "+Hero_level;
		}
		
		// On a fresh save, Hero_MxExp becomes 26 and Hero_MnExp reads 0, so 10 experience shows as
		// EXP : 10 / 26 on a slider spanning 0 to 26.
		my_exp.text = " EXP : "+Hero_Exp+" / "+Hero_MxExp;
		Exp_Slider.maxValue = Hero_MxExp;
		Exp_Slider.minValue = Hero_MnExp;
		Exp_Slider.value = Hero_Exp;

		my_diamond.text = " Diamond = "+diamy;
		my_mny.text = " Coins = "+Hero_Mony+" $";
		my_score.text = " Total Score = "+total_score;
		update_player_hud_info();
			}
	public void update_player_hud_info()
	{

		Hero_level = PlayerPrefs.GetInt ("Hero_level");
		Hero_Exp = PlayerPrefs.GetInt ("Hero_Exp");
		Hero_Mony = PlayerPrefs.GetInt ("Hero_Mony");
		Hero_MxExp = PlayerPrefs.GetInt ("Hero_MxExp");
		Hero_MnExp = PlayerPrefs.GetInt ("Hero_MnExp");
		total_score = PlayerPrefs.GetInt ("total_score");
		diamy = PlayerPrefs.GetInt ("diamond");
		my_Hero_Name = PlayerPrefs.GetString ("Hero_Name");

		// The fallback 26 and the default name are not written back to PlayerPrefs; they only
		// affect what is displayed.
		if(Hero_MxExp == 0)
			{Hero_MxExp = 26;}
		
		if(my_Hero_Name == string.Empty)
			{my_Hero_Name = "Rakan";}
		
			main.cashy = Hero_Mony;
		if(Mp_Slider != null)
		   {
			// MP is read straight from PlayerPrefs here rather than from the Hero_mp and Hero_Mxmp
			// fields, which only Start fills.
			if(PlayerPrefs.GetInt("Hero_Mxmp") > 0)
		       {
				Mp_Slider.maxValue = PlayerPrefs.GetInt("Hero_Mxmp");
				Mp_Slider.value = PlayerPrefs.GetInt("Hero_mp");
			   }
			   
			else
				{
				Mp_Slider.maxValue = 100;
				Mp_Slider.value = 100;
				}
		     }
		
			if(my_mp != null)
		       {
				if(PlayerPrefs.GetInt("Hero_Mxmp") >0)
			       {
					my_mp.text = " MP : "+ PlayerPrefs.GetInt("Hero_mp") +" / "+PlayerPrefs.GetInt("Hero_Mxmp");
				   }
				else
				    {my_mp.text = " MP : 100 / 100";
				    }
			    }
				if(in_scene)
				{
					my_name.text = " "+my_Hero_Name+" : "+Hero_level;
					my_lvl.text = string.Empty;
				}
				else
				{
					my_name.text = " "+my_Hero_Name;
					my_lvl.text = " Level : "+Hero_level;
				}
				
				my_exp.text = " EXP : "+Hero_Exp+" / "+Hero_MxExp;
				Exp_Slider.maxValue = Hero_MxExp;
				Exp_Slider.minValue = Hero_MnExp;
				Exp_Slider.value = Hero_Exp;
		
				my_mny.text = " Coins = "+Hero_Mony+" $";
				my_score.text = " Total Score = "+total_score;

				my_diamond.text = " Diamond = "+diamy;
	}
}
