using UnityEngine;

	/// <summary>
	/// Start and Update have no body, so this component runs no code.
	/// </summary>
	public class my_diamond : MonoBehaviour
	{
		// Use this for initialization
		private void Start()
		{
		}

		// Update is called once per frame
		private void Update()
		{
		}
	}
