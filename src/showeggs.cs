/*
 * Writes main.eggs into the eggvalue text on every GUI pass.
 */
using MadLevelManager;
using UnityEngine;

public class showeggs : MonoBehaviour
{
	private void OnGUI()
	{
		GameObject.Find("eggvalue").GetComponent<MadText>().text = main.eggs.ToString();
	}
}
