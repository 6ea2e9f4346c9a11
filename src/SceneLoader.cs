/*
 * Draws Next and Back buttons at the bottom left that step through build scenes, wrapping past
 * index 0 at both ends.
 */
using UnityEngine;

public class SceneLoader : MonoBehaviour {
	
	void OnGUI()
  {
        GUI.Box(new Rect(10,Screen.height - 100,100,90), "Change Scene");
 
        if(GUI.Button(new Rect(20,Screen.height - 70,80,20), "Next"))
          {
            LoadNextScene();
          }
 
        if(GUI.Button(new Rect(20,Screen.height - 40,80,20), "Back"))
          {
            LoadPreScene();
          }
    }
     
    void LoadPreScene()
    {
        int nextLoadLevel = Application.loadedLevel - 1;
 
        // Back from index 1 wraps to the last index.
        if (nextLoadLevel < 1)
            {
            nextLoadLevel = Application.levelCount - 1;
        }
 
        Application.LoadLevel(nextLoadLevel);
    }
     
    void LoadNextScene()
      {
        int nextLoadLevel = Application.loadedLevel + 1;
 
        // With 5 scenes, Next from index 4 wraps to 1.
        if (nextLoadLevel >= Application.levelCount)
           {
            nextLoadLevel = 1;
        }
 
        Application.LoadLevel(nextLoadLevel);
    }
}
