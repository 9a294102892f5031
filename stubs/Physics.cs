// Stand-in for the Unity engine's physics (not Unity): rigidbodies move by their velocity, colliders are
// axis-aligned boxes that send trigger and collision messages when they overlap, and rays hit the nearest box.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None, FreezeRotation = 112, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;

		internal Vector3 Centre
		{
			get { return transform.position + (this is BoxCollider ? ((BoxCollider)this).center : Vector3.zero); }
		}

		internal Vector3 Half
		{
			// The box ignores the transform's rotation and scale, which Unity's colliders follow.
			// Any collider other than a BoxCollider, a CharacterController included, counts as a
			// cube of side 1.
			get { return (this is BoxCollider ? ((BoxCollider)this).size : Vector3.one) * 0.5f; }
		}

		internal bool HasBody
		{
			get { return this is CharacterController || GetComponent<Rigidbody>() != null; }
		}

		internal bool Holds(Vector3 p)
		{
			Vector3 d = p - Centre, h = Half;
			return System.Math.Abs(d.x) < h.x && System.Math.Abs(d.y) < h.y && System.Math.Abs(d.z) < h.z;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}

	public class CharacterController : Collider { }

	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
	}

	public struct RaycastHit
	{
		public float distance;
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider, bool)> touching = new HashSet<(Collider, Collider, bool)>();

		static Collider[] Colliders()
		{
			return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Collider>()).Where(c => c.enabled).ToArray();
		}

		internal static void Step()
		{
			foreach (Rigidbody body in Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Rigidbody>()).ToArray())
				if (!body.isKinematic)
					body.transform.position += body.velocity * Time.deltaTime;
			Collider[] all = Colliders();
			HashSet<(Collider, Collider, bool)> now = new HashSet<(Collider, Collider, bool)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					Vector3 d = a.Centre - b.Centre, h = a.Half + b.Half;
					if (a.gameObject == b.gameObject || !(a.HasBody || b.HasBody)
						|| System.Math.Abs(d.x) >= h.x || System.Math.Abs(d.y) >= h.y || System.Math.Abs(d.z) >= h.z)
						continue;
					var pair = (a, b, a.isTrigger || b.isTrigger);
					now.Add(pair);
					bool stay = touching.Contains(pair);
					if (pair.Item3)
					{
						a.gameObject.Message(stay ? "OnTriggerStay" : "OnTriggerEnter", b);
						b.gameObject.Message(stay ? "OnTriggerStay" : "OnTriggerEnter", a);
					}
					else
					{
						// Solid overlaps only send messages: nothing separates the bodies or
						// changes their velocity, as Unity's physics would.
						Vector3 va = a.rigidbody ? a.rigidbody.velocity : Vector3.zero, vb = b.rigidbody ? b.rigidbody.velocity : Vector3.zero;
						a.gameObject.Message(stay ? "OnCollisionStay" : "OnCollisionEnter", new Collision { gameObject = b.gameObject, relativeVelocity = va - vb });
						b.gameObject.Message(stay ? "OnCollisionStay" : "OnCollisionEnter", new Collision { gameObject = a.gameObject, relativeVelocity = vb - va });
					}
				}
			// Only trigger pairs get an exit message; Unity also sends OnCollisionExit when solid
			// colliders part.
			foreach (var pair in touching.Where(p => p.Item3 && !now.Contains(p)))
			{
				pair.Item1.gameObject.Message("OnTriggerExit", pair.Item2);
				pair.Item2.gameObject.Message("OnTriggerExit", pair.Item1);
			}
			touching = now;
		}

		/// <summary>The nearest collider box along the ray that doesn't hold its origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Vector3 dir = direction * (1 / direction.magnitude);
			float best = float.MaxValue;
			foreach (Collider c in Colliders().Where(c => !c.Holds(origin)))
			{
				Vector3 lo = c.Centre - c.Half, hi = c.Centre + c.Half;
				float near = 0, far = float.MaxValue;
				float[] o = { origin.x, origin.y, origin.z }, v = { dir.x, dir.y, dir.z }, l = { lo.x, lo.y, lo.z }, u = { hi.x, hi.y, hi.z };
				for (int k = 0; k < 3 && near <= far; k++)
				{
					if (v[k] == 0)
					{
						if (o[k] < l[k] || o[k] > u[k])
							far = -1;
						continue;
					}
					float t1 = (l[k] - o[k]) / v[k], t2 = (u[k] - o[k]) / v[k];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near <= far && far > 0 && near < best)
				{
					best = near;
					hit = new RaycastHit { distance = near, point = origin + dir * near, collider = c };
				}
			}
			return hit.collider != null;
		}
	}
}
