using UnityEngine;

/// <summary>
/// Walks a bird to the food ("toom"). While the cage is up, catched tells whether the bird stands
/// inside the catch area; when the cage comes down (main.isup false) it keeps that answer.
/// </summary>
public class mynav : MonoBehaviour {
	public bool catched;
	public GameObject escape_Target;   // where an uncatched bird flees when the fight starts ..

	private GameObject toom;

	void Start () {
		toom = GameObject.Find("toom");
		if (toom) {
			GetComponent<NavMeshAgent>().SetDestination(toom.transform.position);
		}
	}

	void Update () {
		if (main.isup && toom) {
			// The catch area is the food's collider radius grown by its scale (lvl_Adap sets the
			// scale from the food left), measured on the ground plane.
			Vector3 d = transform.position - toom.transform.position;
			d.y = 0;
			float radius = toom.GetComponent<SphereCollider>().radius * toom.transform.localScale.x;
			catched = d.magnitude <= radius;
		}
	}
}
