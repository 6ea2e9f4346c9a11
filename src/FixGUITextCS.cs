/*
 * At Start, replaces the sibling GUIText's text with ArabicFixer.Fix applied to the inspector
 * text.
 */
using UnityEngine;
using ArabicSupport;


public class FixGUITextCS: MonoBehaviour {
	public string text;
	public bool tashkeel=true;
	public bool hinduNumbers=true;

	void Start () {
		GetComponent<GUIText>().text=ArabicFixer.Fix(text,tashkeel,hinduNumbers);
	}
	void Update () {

	}
}
