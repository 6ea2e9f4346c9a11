using UnityEngine;

public class mylog : MonoBehaviour
{
	// Use this for initialization
	private void Start()
	{
		// Passing the component keeps its whole GameObject across scene loads.
		DontDestroyOnLoad(this);
	}
}
