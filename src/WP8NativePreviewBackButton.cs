using UnityEngine;

/// <summary>
/// Backbutton implementation for wp8 native preview.
/// </summary>
public class WP8NativePreviewBackButton : WPNFeaturePreview
{
	/// <summary>
	/// The initial scene.
	/// </summary>
	private string initalSceneName = "scene";


	/// <summary>
	/// Create the gameobject.
	/// </summary>
	public static  WP8NativePreviewBackButton Create()
	{
		// Builds its own GameObject, so the button needs no scene setup.
		return new GameObject("BackButton").AddComponent<WP8NativePreviewBackButton>();
	}


	/// <summary>
	/// Keeps the object across scene loads and remembers the initial scene.
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad(gameObject);

		// The scene active when this wakes is the one Back returns to.
		initalSceneName = Application.loadedLevelName;
	}


	/// <summary>
	/// OnGUI is called for rendering and handling GUI events.
	/// This function can be called multiple times per frame (one call per event).
	/// </summary>
	void OnGUI()
	{
		float buttonSize = 120;
		// Size 120 gives x = width - 144 and y = 24, for a 120 by 48 button.
		float pox = Screen.width - (buttonSize * 1.2f);
		float poy = buttonSize * 0.2f;

	
		if(!Application.loadedLevelName.Equals(initalSceneName))
		{

			var color = GUI.color;
			GUI.color = Color.green;
			if(GUI.Button(new Rect(pox, poy, buttonSize, buttonSize * 0.4f), "Back"))
			{
				Application.LoadLevel(initalSceneName);
			}
			// GUI.color is global, so restore it to keep later controls from being tinted.
			GUI.color = color;
		}
			

	}

}
