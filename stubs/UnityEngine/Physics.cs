// Stand-in for Unity's physics: colliders as axis-aligned boxes for Raycast, Rigidbody (forces are not simulated), Collision.
using System;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			var d = direction.normalized;
			float best = float.PositiveInfinity;
			foreach (var c in Object.FindObjectsOfType<Collider>().Where(c => c.enabled))
			{
				c.Box(out var min, out var max);
				float near = 0, far = float.PositiveInfinity;
				bool inside = true;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float o = Axis(origin, i), v = Axis(d, i), lo = Axis(min, i), hi = Axis(max, i);
					inside &= o > lo && o < hi;
					if (Math.Abs(v) < 1e-9f) { if (o < lo || o > hi) near = float.PositiveInfinity; continue; }
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (inside || near > far || near > best) continue;
				best = near;
				hitInfo = new RaycastHit { collider = c };
			}
			return hitInfo.collider != null;
		}
		static float Axis(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		internal virtual void Box(out Vector3 min, out Vector3 max)
		{
			var h = transform.lossyScale * 0.5f;
			min = transform.position - h; max = transform.position + h;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		/// <summary>
		/// The box is axis-aligned and ignores the transform's rotation and any collider center
		/// offset, unlike Unity's oriented BoxCollider.
		/// </summary>
		internal override void Box(out Vector3 min, out Vector3 max)
		{
			var s = transform.lossyScale;
			var c = transform.position;
			var h = Vector3.Scale(size, s) * 0.5f;
			h = new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
			min = c - h; max = c + h;
		}
	}

	public class CharacterController : Collider { }

	public class Collision
	{
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
		public GameObject gameObject { get; }
	}

	public class Rigidbody : Component
	{
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		/// <summary>
		/// Empty body: no force or velocity change is applied, where Unity feeds it into the
		/// physics step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { }
		public void AddRelativeForce(Vector3 force) { }
		public void AddRelativeTorque(Vector3 torque) { }
	}

	public class ConstantForce : Behaviour { }
}
