/*
 * Hides the finger object at start when the saved tuto flag equals 1.
 */
using UnityEngine;

public class show_repeat : MonoBehaviour
{
	public GameObject fngr;

	// Use this for initialization
	private void Start()
	{
		if (PlayerPrefs.GetInt("tuto") == 1)
		{
			fngr.SetActive(false);
		}
	}
}
