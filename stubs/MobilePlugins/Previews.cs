// Plain stand-in of the mobile services plug-in's example-scene bases and status bars (not
// rebuilt).
using UnityEngine;

namespace UnionAssets.FLE
{
	/// <summary>
	/// Base of the store screen.
	/// </summary>
	public class BaseIOSFeaturePreview : MonoBehaviour
	{
		/// <summary>
		/// Resets the preview's button layout; there is no layout to reset here.
		/// </summary>
		protected void UpdateToStartPos()
		{
		}
	}
}

/// <summary>
/// Base of the Windows Phone back button.
/// </summary>
public class WPNFeaturePreview : MonoBehaviour
{
}

public static class SA_StatusBar
{
	public static string text = string.Empty;
}

public static class UM_ExampleStatusBar
{
	public static string text = string.Empty;
}
