// Part of the Unity engine stand-in (plain, nothing is drawn): UnityEngine.UI's Selectable, Button, Slider, Text, InputField.
namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable { }

	/// <summary>value stays within minValue..maxValue (whole numbers when wholeNumbers), as in Unity.</summary>
	public class Slider : Selectable
	{
		[SerializeField] float min;
		[SerializeField] float max = 1f;
		[SerializeField] float current;
		[SerializeField] bool whole;

		public float minValue { get { return min; } set { min = value; this.value = current; } }
		public float maxValue { get { return max; } set { max = value; this.value = current; } }
		public bool wholeNumbers { get { return whole; } set { whole = value; this.value = current; } }

		public float value
		{
			get { return current; }
			set
			{
				float v = Mathf.Clamp(value, min, max);
				current = whole ? Mathf.Round(v) : v;
			}
		}
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class InputField : Selectable
	{
		public string text = "";
	}
}
