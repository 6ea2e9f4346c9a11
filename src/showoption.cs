using System;
using MadLevelManager;
using UnityEngine;

public class showoption : MonoBehaviour
{
	// Use this for initialization
	private void Start()
	{
		var component = GetComponent<MadSprite>();
		if (component != null)
		{
			// Hover scales the sprite to 1.5x, and exit returns it to 1x, both eased elastically.
			component.onMouseEnter = (MadSprite.Action)Delegate.Combine(component.onMouseEnter, (MadSprite.Action)delegate(MadSprite s)
			{
				component.AnimScaleTo(Vector3.one*1.5f, 1f, MadiTween.EaseType.easeOutElastic);
			});
			component.onMouseExit = (MadSprite.Action)Delegate.Combine(component.onMouseExit, (MadSprite.Action)delegate(MadSprite s)
			{
				component.AnimScaleTo(Vector3.one, 1f, MadiTween.EaseType.easeOutElastic);
			});
			// onTap is replaced, while onMouseDown is appended to; either opens comming_soon.
			component.onMouseDown = (MadSprite.Action)Delegate.Combine(component.onMouseDown, component.onTap = delegate(MadSprite s)
			{
				MadLevel.LoadLevelByName("comming_soon");
			});
		}
	}
}
