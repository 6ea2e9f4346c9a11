/*
 * Holds the hero's Animator, fetched once in Start from the same object, and exposes fight,
 * damage, death and facing hooks that other code can call.
 */
using UnityEngine;

public class myMov : MonoBehaviour
{
	private Animator Hero_Anim;

	// Use this for initialization
	private void Start()
	{
		Hero_Anim = GetComponent<Animator>();
	}

	public void ready_to_fight()
	{
	}

	public void do_Hero_dmg(int x)
	{
		if (x == 1)
		{
		}
		if (x == 2)
		{
		}
		if (x == 3)
		{
		}
	}

	public void die()
	{
	}

	public void look2target(Vector3 x)
	{
	}

	public void stop_Hero_dmg()
	{
	}
}
