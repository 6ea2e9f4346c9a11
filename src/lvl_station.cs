/*
 * On scene start, reads the saved total score and shows it with the current food value in the
 * "hiscore" text. It disables the food button when food is at 100 and enables each level button
 * whose score threshold has been reached. The thresholds are separate ifs, so a score of 1200
 * enables the buttons for 100, 350, 600 and 1000.
 */
using UnityEngine;
using UnityEngine.UI;

public class lvl_station : MonoBehaviour {


    public int lvlhscore;

    void Start()
    {
        lvlhscore = PlayerPrefs.GetInt("total_score");


        Text highscore = GameObject.Find("hiscore").GetComponent<Text>();
        // CeilToInt rounds fractional food up before display, so a food value of 42.3 shows as 43.
        highscore.text = "Hi Score \n " + lvlhscore + "\n" + "\n"+ "Food " + "\n" + Mathf.CeilToInt(main.toaom);

        if (main.toaom == 100)
        {
            GameObject.Find("Get Food").GetComponent<Button>().interactable = false;

        }

        if (lvlhscore >= 100)
        {
            GameObject.Find("11112").GetComponent<Button>().interactable = true;


        }
        if (lvlhscore >= 350)
        {
            GameObject.Find("11113").GetComponent<Button>().interactable = true;
        }
        if (lvlhscore >= 600)
        {
            GameObject.Find("11114").GetComponent<Button>().interactable = true;
        }
        if (lvlhscore >= 1000)
        {
            GameObject.Find("11115").GetComponent<Button>().interactable = true;
        }
        if (lvlhscore >= 1500)
        {
            GameObject.Find("11116").GetComponent<Button>().interactable = true;
        }
        if (lvlhscore >= 2200)
        {
            GameObject.Find("11117").GetComponent<Button>().interactable = true;
        }
        if (lvlhscore >= 3000)
        {
            GameObject.Find("11118").GetComponent<Button>().interactable = true;
        }
        if (lvlhscore >= 45000)
        {
            GameObject.Find("11119").GetComponent<Button>().interactable = true;
        }

    }
}
