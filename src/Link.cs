using UnityEngine;

public class Link : MonoBehaviour
{
	/// <summary>
	/// 1 opens the store page, 2 the social page; other values open nothing.
	/// </summary>
	public void links(int zx)
	{
		string d = "https://social.example/game-page/";
		if(zx == 1)
		{
			d = "https://store.example/apps/details?id=com.example.game";
			Application.OpenURL(d);
			
		}
		if(zx == 2)
		{
			d = "https://social.example/game-page";
			Application.OpenURL(d);
			
		}
	}
}
