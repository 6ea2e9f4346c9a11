/*
 * Writes main.total_score into the hscore text on every GUI pass.
 */
using MadLevelManager;
using UnityEngine;

public class showhiscore : MonoBehaviour
{
	private void OnGUI()
	{
		GameObject.Find("hscore").GetComponent<MadText>().text = main.total_score.ToString();
	}
}
