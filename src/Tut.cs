/*
 * Shows the tutorial until the PlayerPrefs key "tuto" is 1. Once main.droped is true, it schedules
 * a panel that pauses time and hides three objects until save_tut restores them.
 */
using UnityEngine;

public class Tut : MonoBehaviour {
	
	public GameObject Tuttorial;
	public GameObject F_Tuttorial;
	public GameObject zr1;
	public GameObject zr2;
	public GameObject zr3;
	
	bool soo = true;
   
   // Use this for initialization
    void Start () {
		int tut = PlayerPrefs.GetInt("tuto");
		if(tut != 1)
			Tuttorial.SetActive(true);
    }

	void OnGUI (){
		
		int tut = PlayerPrefs.GetInt("tuto");
		if(tut != 1 && main.droped && soo){
			Invoke("show_it", 8.8f );
			// OnGUI runs repeatedly, so this flag keeps show_it to a single scheduling.
			soo = false;
		}
		
		
	}
	
	
	void show_it(){
		Time.timeScale = 0;
		F_Tuttorial.SetActive(true);
			zr1.SetActive(false);
			zr2.SetActive(false);
			zr3.SetActive(false);
	}
	
	public void save_tut(){
		Time.timeScale = 1;
		PlayerPrefs.SetInt("tuto", 1);	
		zr1.SetActive(true);
			zr2.SetActive(true);
			zr3.SetActive(true);
	}
	
}
