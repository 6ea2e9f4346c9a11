// Part of the Unity engine stand-in (plain, no navigation mesh): NavMeshAgent walks straight to its destination.
namespace UnityEngine
{
	/// <summary>
	/// While enabled and not stopped, each frame moves the transform straight toward the destination at speed
	/// units a second, and stops within stoppingDistance of it (at it when that is 0).
	/// </summary>
	public sealed class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public int avoidancePriority = 50;

		Vector3 target;
		bool walking;
		bool halted;
		Vector3 moving;

		public Vector3 destination { get { return target; } set { SetDestination(value); } }

		/// <summary>True from SetDestination until arrival (or until the agent is disabled).</summary>
		public bool hasPath { get { return walking; } }

		public bool pathPending { get { return false; } }

		public float remainingDistance { get { return walking ? Vector3.Distance(transform.position, target) : 0f; } }

		public Vector3 velocity { get { return moving; } }

		/// <summary>As in Unity, an agent that is not active and enabled refuses (an error, and false).</summary>
		public bool SetDestination(Vector3 target)
		{
			if (!Ready("SetDestination")) return false;
			this.target = target;
			walking = true;
			return true;
		}

		public void Stop()
		{
			if (!Ready("Stop")) return;
			halted = true;
			moving = Vector3.zero;
		}

		public void Resume()
		{
			if (!Ready("Resume")) return;
			halted = false;
		}

		bool Ready(string call)
		{
			if (isActiveAndEnabled) return true;
			Debug.LogError("\"" + call + "\" can only be called on an active agent that has been placed on a NavMesh.");
			return false;
		}

		void Update()
		{
			moving = Vector3.zero;
			if (!walking || halted) return;
			Vector3 to = target - transform.position;
			float distance = to.magnitude;
			float step = speed * Time.deltaTime;
			if (distance - stoppingDistance <= step)
			{
				// Arrives this frame.
				if (stoppingDistance <= 0f) transform.position = target;
				else if (distance > stoppingDistance) transform.position += to / distance * (distance - stoppingDistance);
				walking = false;
				return;
			}
			if (step <= 0f) return;
			moving = to / distance * speed;
			transform.position += to / distance * step;
		}

		void OnDisable()
		{
			walking = false;
			moving = Vector3.zero;
		}
	}
}
