// Replacement of the level-management plug-in's sprite and GUI pieces (real work where the scripts
// need it): MadSprite fires its handlers from the engine's mouse messages (the host sends
// OnMouseEnter, OnMouseExit and OnMouseDown; a touch is the host calling onTap) and scales itself;
// MadText keeps its text; MadAnimScale is a plain component scripts switch on.
using UnityEngine;

namespace MadLevelManager {

public class MadSprite : MonoBehaviour {
	public delegate void Action(MadSprite sprite);

	public Action onMouseEnter;
	public Action onMouseExit;
	public Action onMouseDown;
	public Action onTap;

	void OnMouseEnter() {
		if (onMouseEnter != null) { onMouseEnter(this); }
	}

	void OnMouseExit() {
		if (onMouseExit != null) { onMouseExit(this); }
	}

	void OnMouseDown() {
		if (onMouseDown != null) { onMouseDown(this); }
	}

	/// <summary>Scales the sprite to scale. Nothing is drawn here, so it takes the end scale at once;
	/// time and easing only shape the animation on a screen.</summary>
	public void AnimScaleTo(Vector3 scale, float time = 1f, MadiTween.EaseType easing = MadiTween.EaseType.linear) {
		transform.localScale = scale;
	}
}

public class MadiTween {
	public enum EaseType {
		linear,
		easeInQuad,
		easeOutQuad,
		easeInOutQuad,
		easeOutBounce,
		easeOutElastic,
	}
}

public class MadText : MonoBehaviour {
	public string text = "";
}

public class MadAnimScale : MonoBehaviour {
}

}
