// Plain stand-in of the mobile services plug-in's singleton base (not rebuilt).
using UnityEngine;

/// <summary>
/// The one T of the scene: found there, or made on a new GameObject named after T.
/// </summary>
public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;

	public static T instance {
		get {
			// A destroyed instance (e.g. after a scene load) compares equal to null.
			if (_instance == null) {
				_instance = Object.FindObjectOfType<T>();
				if (_instance == null) {
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return _instance;
		}
	}
}
