/*
 * Opens an external page chosen by number: 1 and 2 each open a page, and any other value opens
 * nothing.
 */
using UnityEngine;

public class Link : MonoBehaviour
{
	public void links(int page)
	{
		string url = "https://social.example/game-page/";
		if(page == 1)
		{
			url = "https://store.example/apps/details?id=com.example.game";
			Application.OpenURL(url);
			
		}
		if(page == 2)
		{
			url = "https://social.example/game-page";
			Application.OpenURL(url);
			
		}
	}
}
