/*
 * Each frame adds curve(elapsed time) times speed degrees to the object's yaw and zeroes its X and
 * Z tilt.
 */
using UnityEngine;

public class Rotator : MonoBehaviour {
	
	public float speed;
	public AnimationCurve curve;
	private float time;
	void Update () {
		time += Time.deltaTime;
		float f = curve.Evaluate(time);
		 transform.rotation = Quaternion.Euler(new Vector3(0, transform.rotation.eulerAngles.y + f * speed, 0));
	}
}
