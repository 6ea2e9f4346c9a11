using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fields are set in the Inspector; Start and Update contain no code.
/// </summary>
public class tsttxt : MonoBehaviour
{
	public Text txt;

	public string text;

	public bool tashkeel = true;

	public bool hinduNumbers = true;

	// Use this for initialization
	private void Start()
	{
	}

	// Update is called once per frame
	private void Update()
	{
	}
}
