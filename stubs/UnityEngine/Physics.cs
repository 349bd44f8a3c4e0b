// Stand-in for Unity's physics types. No physics world runs: contacts come from the host
// (Engine.Contact), and Raycast tests the BoxColliders of active objects, each a unit box at its
// object scaled and turned with it, as Unity's default box is.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}
	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider { }
	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, suspensionDistance = 0.3f, rpm, steerAngle;
	}
	public class Rigidbody : Component { }

	public class Collision
	{
		public GameObject gameObject { get; }
		public Collider collider => gameObject.GetComponent<Collider>();
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public Transform transform => gameObject.transform;
		public Collision(GameObject other) { gameObject = other; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform => collider?.transform;
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = default;
			direction = direction.normalized;
			float best = maxDistance;
			foreach (var box in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled))
			{
				var t = box.transform;
				var inv = Quaternion.Inverse(t.rotation);
				Vector3 s = t.lossyScale, o = inv * (origin - t.position), d = inv * direction;
				float near = 0f, far = best;
				bool inside = true, miss = false;
				foreach (var (oi, di, si) in new[] { (o.x, d.x, s.x), (o.y, d.y, s.y), (o.z, d.z, s.z) })
				{
					float h = Math.Abs(si) / 2;
					inside &= Math.Abs(oi) <= h;
					if (Math.Abs(di) < 1e-7f) { miss |= Math.Abs(oi) > h; continue; }
					float a = (-h - oi) / di, b = (h - oi) / di;
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				// A ray that starts inside a collider does not hit it.
				if (miss || inside || near > far || near >= best) continue;
				best = near;
				hitInfo = new RaycastHit { point = origin + direction * near, distance = near, collider = box };
			}
			return hitInfo.collider != null;
		}
	}
}
