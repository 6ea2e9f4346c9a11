/*
 * Loads the scene at the given build index and clears main.count_done.
 */
using UnityEngine;

public class loadlvl: MonoBehaviour
{
 
    public void LoadScene(int level)
    {
        Application.LoadLevel(level);
        main.count_done=false;

    }
  
}
