/*
 * Spawns like SpawnBad with its own static counter, but also needs main.feehh_toom. Spawning a
 * prefab named "Canary1" sets main.nomorecanary, which stops both this class and SpawnBad from
 * spawning further.
 */
using UnityEngine;
public class SpawnGold : MonoBehaviour {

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
		spawntime=Random.Range(spawn_min,spawn_max);
		InvokeRepeating("spawnitem",spawn_delay,spawntime);
	}
	void spawnitem () {
		try
		{
			int sp=Random.Range(0,spawnpoint.Length);
			int i=Random.Range(0,items.Length);
			if(main.isup && cntr<maxbird && items[i]!=null && spwan && !main.nomorecanary && main.feehh_toom)
			{
				Instantiate(items[i],spawnpoint[sp].position,spawnpoint[sp].rotation);
				cntr++;
				if((items[i]).name=="Canary1") {
					main.nomorecanary = true;
				}
			}
		}
		catch(System.Exception e)
		{
            print("error => " + e);
		}
	}
}
