using UnityEngine;

/// <summary>
/// The side and strength of a bird, the hero or a pet in the fight; lvl_Adap fills it when the
/// fight starts.
/// </summary>
public class MyPwr : MonoBehaviour {
	public bool is_enemy;
	public bool is_Hero;
	public bool is_aliance;
	public int power;
	public int Health;
}
