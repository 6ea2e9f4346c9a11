/*
 * Spawns a random item at a random spawn point every spawntime seconds, up to maxbird in total,
 * outside the fighting phase.
 */
using UnityEngine;

public class SpawnItems : MonoBehaviour {
	public Transform[] spawnpoint;
	public GameObject[] items;
    public int maxbird = 70;
    public float spawntime = 1.5f;
	public static int cntr=0;
	void Start () {
		cntr=0;
		// If the fighting phase is already on at Start, the timer never begins.
		if (main.Fighting_phase==false)
			InvokeRepeating("spawnitem", spawntime,spawntime);
		else
			CancelInvoke("spawnitem");
	}	
	void spawnitem () {
		int sp=Random.Range(0,spawnpoint.Length);
		int i=Random.Range(0,items.Length);
		// Rechecked on each tick, so fighting pauses spawning while the timer keeps running.
		if(main.isup && cntr<maxbird && main.Fighting_phase==false && items[i]!=null)
        {
            Instantiate(items[i],spawnpoint[sp].position,spawnpoint[sp].rotation);
			cntr++;
        }
	}
}
