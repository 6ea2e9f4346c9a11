using UnityEngine;

/// <summary>
/// Start has no body, so adding this component changes no state.
/// </summary>
public class init_Dotween : MonoBehaviour
{
	// Use this for initialization
	private void Start()
	{
	}
}
