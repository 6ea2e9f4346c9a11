/*
 * Gives a sprite an elastic hover animation and loads the Bird_Price scene when the sprite is
 * pressed or tapped.
 */
using MadLevelManager;
using UnityEngine;

public class showprice : MonoBehaviour
{
	// Use this for initialization
	private void Start()
	{
		var sprite = GetComponent<MadSprite>();
		if (sprite != null)
		{
			sprite.onMouseEnter += delegate(MadSprite s)
			{
				// Scales to 1.5 times over one second, and the exit handler below restores size 1.
				sprite.AnimScaleTo(Vector3.one*1.5f, 1f, MadiTween.EaseType.easeOutElastic);
			};
			sprite.onMouseExit += delegate(MadSprite s)
			{
				sprite.AnimScaleTo(Vector3.one, 1f, MadiTween.EaseType.easeOutElastic);
			};
			// The same delegate is assigned to onTap and also added to onMouseDown, so either
			// input loads the scene.
			sprite.onMouseDown += sprite.onTap = delegate(MadSprite s)
			{
				MadLevel.LoadLevelByName("Bird_Price");
			};
		}
	}
}
