/*
 * At Start, when main.toaom is below 1, shows the fill-food panel and enables the scale animation
 * on its text.
 */
using UnityEngine;
using MadLevelManager;

public class check_food : MonoBehaviour {

	public GameObject Fill_Food_panel;
	public GameObject Fill_Food_text;

	void Start () {
		if(main.toaom < 1f)
		{
			Fill_Food_panel.SetActive(true);
			// The text object may be unassigned; the animation is enabled only when it is set.
			if(Fill_Food_text)
			{
				Fill_Food_text.GetComponent<MadAnimScale>().enabled=true;
			}
		}
	}
	

}
