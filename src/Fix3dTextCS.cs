/*
 * At Start, replaces the sibling TextMesh's text with ArabicFixer.Fix applied to the inspector
 * text.
 */
using UnityEngine;
using ArabicSupport;


public class Fix3dTextCS: MonoBehaviour {
	public string text;
	public bool tashkeel=true;
	public bool hinduNumbers=true;

	void Start () {
		GetComponent<TextMesh>().text=ArabicFixer.Fix(text,tashkeel,hinduNumbers);
	}
	void Update () {

	}
}
