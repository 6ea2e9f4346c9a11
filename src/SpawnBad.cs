/*
 * Repeatedly spawns a random prefab from items at a random spawn point. It spawns only while
 * main.isup and spwan are true, main.nomorecanary is false and fewer than maxbird have spawned.
 */
using UnityEngine;
public class SpawnBad : MonoBehaviour {

	/// <summary>
	/// Static, so it is shared by every instance of this class and reset whenever one starts.
	/// </summary>
	public static int cntr;
	public GameObject[] items;
	public Transform[] spawnpoint;
	public int maxbird=10;
	public float spawn_min = 1.5f;
	public float spawn_max = 3.5f;
	public float spawn_delay = 1.5f;
	private float spawntime=1.5f;
    public static bool spwan = true;
	void Start () {
		cntr=0;
		// The interval is drawn once, so the repeat rate stays fixed for this object's life.
		spawntime=Random.Range(spawn_min,spawn_max);
		InvokeRepeating("spawnitem",spawn_delay,spawntime);
	}
	void spawnitem () {
		// An empty items or spawnpoint array makes the indexing throw; the catch logs it, and the
		// next tick tries again.
		try
		{
			int sp=Random.Range(0,spawnpoint.Length);
			int i=Random.Range(0,items.Length);
			if(main.isup && cntr<maxbird && items[i]!=null && spwan && !main.nomorecanary)
			{
				Instantiate(items[i],spawnpoint[sp].position,spawnpoint[sp].rotation);
				cntr++;
			}
		}
		catch(System.Exception e)
		{
            print("error => " + e);
		}
	}
}
