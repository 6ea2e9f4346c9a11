/*
 * Reads the saved diamond count once in Start and shows it in the diam text, so later changes to
 * the saved value do not appear.
 */
using MadLevelManager;
using UnityEngine;

public class showdimond : MonoBehaviour
{
	private int diamy;

	// Use this for initialization
	private void Start()
	{
		diamy = PlayerPrefs.GetInt("diamond");
	}

	private void OnGUI()
	{
		GameObject.Find("diam").GetComponent<MadText>().text = diamy.ToString();
	}
}
