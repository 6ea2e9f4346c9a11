/*
 * Gives a sprite an elastic hover animation and sends toom_full to the assigned object when the
 * sprite is pressed or tapped.
 */
using MadLevelManager;
using UnityEngine;

public class onclicked : MonoBehaviour
{
	public GameObject mymain;

	// Use this for initialization
	private void Start()
	{
		var sprite = GetComponent<MadSprite>();
		if (sprite != null)
		{
			sprite.onMouseEnter += delegate(MadSprite s)
			{
				// On hover the sprite scales to 1.5 times its size over one second, and on exit it
				// returns to normal size.
				sprite.AnimScaleTo(Vector3.one*1.5f, 1f, MadiTween.EaseType.easeOutElastic);
			};
			sprite.onMouseExit += delegate(MadSprite s)
			{
				sprite.AnimScaleTo(Vector3.one, 1f, MadiTween.EaseType.easeOutElastic);
			};
			// The same delegate is assigned to onTap and also added to onMouseDown, so either
			// input triggers it.
			sprite.onMouseDown += sprite.onTap = delegate(MadSprite s)
			{
				mymain.SendMessage("toom_full");
			};
		}
	}
}
