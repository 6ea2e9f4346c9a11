using System;
using MadLevelManager;
using UnityEngine;

public class show_Bird_story : MonoBehaviour
{
	// Use this for initialization
	private void Start()
	{
		var component = GetComponent<MadSprite>();
		if (component != null)
		{
			// Hover grows the sprite to 1.5x, and leaving eases it back to 1x, each with duration
			// 1.
			component.onMouseEnter = (MadSprite.Action)Delegate.Combine(component.onMouseEnter, (MadSprite.Action)delegate(MadSprite s)
			{
				component.AnimScaleTo(Vector3.one*1.5f, 1f, MadiTween.EaseType.easeOutElastic);
			});
			component.onMouseExit = (MadSprite.Action)Delegate.Combine(component.onMouseExit, (MadSprite.Action)delegate(MadSprite s)
			{
				component.AnimScaleTo(Vector3.one, 1f, MadiTween.EaseType.easeOutElastic);
			});
			// The assignment's value is added to onMouseDown, so tap and click both load
			// Bird_Story.
			component.onMouseDown = (MadSprite.Action)Delegate.Combine(component.onMouseDown, component.onTap = delegate(MadSprite s)
			{
				MadLevel.LoadLevelByName("Bird_Story");
			});
		}
	}
}
