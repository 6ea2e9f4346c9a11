using UnityEngine;

namespace MadLevelManager {
/// <summary>
/// Simple script that can be attached to a label to reset madlevel profile when clicked on it.
/// </summary>
public class ResetProfileScript : MonoBehaviour {
	
	/// <summary>
	/// If true, then reset is also triggered when 'R' key is pressed.
	/// </summary>
	public bool resetOnRKey;

	// Use this for initialization
	void Start () {
		MadSprite sprite = GetComponent<MadSprite>();
		if(sprite != null) {
			// configure
			sprite.onMouseEnter += (s) => { 
				// Hover grows the label to 1.5 times its size, and leaving scales it back to one.
				sprite.AnimScaleTo(Vector3.one * 1.5f, 1);
			};
			sprite.onMouseExit += (s) => {
				sprite.AnimScaleTo(Vector3.one);
			};
			// The same handler serves mouse down and tap, so either one resets the profile and
			// reloads the current level.
			sprite.onMouseDown += sprite.onTap = (s) => {
				MadLevelProfile.Reset();
				MadLevel.ReloadCurrent();
			};
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(resetOnRKey && Input.GetKeyDown(KeyCode.R)) {
			MadLevelProfile.Reset();
			MadLevel.ReloadCurrent();
		}
	}
}

}
