// Stand-in for Unity's navigation: NavMeshAgent walks straight to its destination; NavMesh answers the point itself.
namespace UnityEngine.AI
{
	public struct NavMeshHit
	{
		public Vector3 position { get; set; }
	}

	public static class NavMesh
	{
		public const int AllAreas = -1;
		/// <summary>
		/// Always succeeds with the source point itself, unlike Unity, which returns the nearest
		/// NavMesh point within maxDistance or false.
		/// </summary>
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = sourcePosition };
			return true;
		}
	}

	public sealed class NavMeshAgent : Behaviour
	{
		public float speed { get; set; } = 3.5f;
		public float stoppingDistance { get; set; }
		public bool isStopped { get; set; }
		public bool hasPath { get; private set; }
		public Vector3 destination { get; private set; }
		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, destination) : 0; } }

		public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }

		internal override void EngineUpdate()
		{
			if (!hasPath || isStopped || remainingDistance <= stoppingDistance) return;
			var pos = transform.position;
			var next = Vector3.MoveTowards(pos, destination, speed * Time.deltaTime);
			var d = destination - pos;
			d.y = 0;
			if (d.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(d);
			transform.position = next;
		}
	}
}
