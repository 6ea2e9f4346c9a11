using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	// The target we are following
	[SerializeField] public Transform target;
	// The distance in the x-z plane to the target
	[SerializeField] private float distance = 10.0f;
	// the height we want the camera to be above the target
	[SerializeField] private float height = 5.0f;
	[SerializeField] private float rotationDamping;
	[SerializeField] private float heightDamping;

	void Start() {}

	/// <summary>
	/// Runs after targets move in Update, so the camera uses this frame's position.
	/// </summary>
	void LateUpdate () {
		// Early out if we don't have a target
		if (!target) return;
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// The lerp fraction is damping times frame time, e.g. 2 at 60 fps closes about 3.3% of the
		// gap per frame; zero damping never moves.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		transform.position = target.position;
		// With angle 0 and distance 10 this sits 10 units behind on z.
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		transform.LookAt (target);
	}
}
