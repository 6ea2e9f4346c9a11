using System;
using MadLevelManager;
using UnityEngine;

public class onclicked : MonoBehaviour
{
	public GameObject mymain;

	// Use this for initialization
	private void Start()
	{
		// Without a MadSprite on this object, no handlers are attached.
		var component = GetComponent<MadSprite>();
		if (component != null)
		{
			// Handlers are combined, so any already on the sprite still fire.
			component.onMouseEnter = (MadSprite.Action)Delegate.Combine(component.onMouseEnter, (MadSprite.Action)delegate(MadSprite s)
			{
				component.AnimScaleTo(Vector3.one*1.5f, 1f, MadiTween.EaseType.easeOutElastic);
			});
			component.onMouseExit = (MadSprite.Action)Delegate.Combine(component.onMouseExit, (MadSprite.Action)delegate(MadSprite s)
			{
				component.AnimScaleTo(Vector3.one, 1f, MadiTween.EaseType.easeOutElastic);
			});
			// onTap is overwritten, while onMouseDown keeps earlier handlers; both send toom_full
			// to mymain.
			component.onMouseDown = (MadSprite.Action)Delegate.Combine(component.onMouseDown, component.onTap = delegate(MadSprite s)
			{
				mymain.SendMessage("toom_full");
			});
		}
	}
}
