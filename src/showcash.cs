/*
 * Writes main.cashy into the mycash text on every GUI pass.
 */
using MadLevelManager;
using UnityEngine;

public class showcash : MonoBehaviour
{
	private void OnGUI()
	{
		GameObject.Find("mycash").GetComponent<MadText>().text = main.cashy.ToString();
	}
}
