// Part of the Unity engine stand-in (plain, nothing is drawn): TextMesh and GUIText keep their text.
namespace UnityEngine
{
	public sealed class TextMesh : Component
	{
		public string text = "";
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
	}
}
