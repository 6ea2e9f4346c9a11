using System;
using MadLevelManager;
using UnityEngine;

public class showprice : MonoBehaviour
{
	// Use this for initialization
	private void Start()
	{
		var component = GetComponent<MadSprite>();
		if (component != null)
		{
			// Enter scales the sprite up to 1.5x, and exit restores 1x, both with duration 1.
			component.onMouseEnter = (MadSprite.Action)Delegate.Combine(component.onMouseEnter, (MadSprite.Action)delegate(MadSprite s)
			{
				component.AnimScaleTo(Vector3.one*1.5f, 1f, MadiTween.EaseType.easeOutElastic);
			});
			component.onMouseExit = (MadSprite.Action)Delegate.Combine(component.onMouseExit, (MadSprite.Action)delegate(MadSprite s)
			{
				component.AnimScaleTo(Vector3.one, 1f, MadiTween.EaseType.easeOutElastic);
			});
			// The onTap assignment also yields the delegate combined into onMouseDown, so both
			// open Bird_Price.
			component.onMouseDown = (MadSprite.Action)Delegate.Combine(component.onMouseDown, component.onTap = delegate(MadSprite s)
			{
				MadLevel.LoadLevelByName("Bird_Price");
			});
		}
	}
}
