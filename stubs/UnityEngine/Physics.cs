// Part of the Unity engine stand-in (plain, no physics runs): Collider, SphereCollider, Collision.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public sealed class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center = Vector3.zero;
	}

	/// <summary>What hit: the host makes one with the other object for OnCollisionEnter.</summary>
	public class Collision
	{
		public Collision(GameObject other)
		{
			gameObject = other;
			collider = other.GetComponent<Collider>();
		}

		public Collision(Collider other)
		{
			gameObject = other.gameObject;
			collider = other;
		}

		public GameObject gameObject { get; private set; }
		public Collider collider { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
	}
}
