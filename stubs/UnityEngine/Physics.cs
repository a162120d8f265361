// A plain stand-in for the Unity engine: colliders, rays and the navigation agent, in straight lines.
using System;

namespace UnityEngine
{
	public abstract class Collider : Behaviour
	{
		public bool isTrigger;

		// The collider's point nearest to p: p itself when p is inside.
		internal abstract Vector3 Closest (Vector3 p);

		// How far along the ray (unit direction) from an outside origin it enters, or -1.
		internal abstract float Enter (Vector3 origin, Vector3 direction);

		internal bool Holds (Vector3 p)
		{
			return Vector3.Distance (Closest (p), p) < 1e-4f;
		}

		internal bool Overlaps (Collider other)
		{
			return Holds (other.Closest (transform.position)) || other.Holds (Closest (other.transform.position));
		}
	}

	// A sphere around its object's position.
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 Closest (Vector3 p)
		{
			Vector3 d = p - transform.position;
			return d.magnitude <= radius ? p : transform.position + d.normalized * radius;
		}

		internal override float Enter (Vector3 origin, Vector3 direction)
		{
			Vector3 m = origin - transform.position;
			float b = Vector3.Dot (m, direction), disc = b * b - Vector3.Dot (m, m) + radius * radius;
			return disc < 0f ? -1f : -b - (float)Math.Sqrt (disc);
		}
	}

	// An axis-aligned box of the given size around its object's position.
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 Closest (Vector3 p)
		{
			Vector3 c = transform.position, h = size / 2f;
			return new Vector3 (Math.Clamp (p.x, c.x - h.x, c.x + h.x), Math.Clamp (p.y, c.y - h.y, c.y + h.y), Math.Clamp (p.z, c.z - h.z, c.z + h.z));
		}

		internal override float Enter (Vector3 origin, Vector3 direction)
		{
			Vector3 c = transform.position, h = size / 2f;
			float near = float.MinValue, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs (direction[i]) < 1e-6f)
				{
					if (Math.Abs (origin[i] - c[i]) > h[i])
						return -1f;
					continue;
				}
				float t1 = (c[i] - h[i] - origin[i]) / direction[i], t2 = (c[i] + h[i] - origin[i]) / direction[i];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
			}
			return near > far ? -1f : near;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest solid collider that the ray enters within maxDistance. Triggers are passed over,
		// as with the project setting "Queries Hit Triggers" off, and so is a collider holding the origin.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			direction = direction.normalized;
			foreach (Collider c in Host.Active<Collider> ())
			{
				float t = c.isTrigger || c.Holds (origin) ? -1f : c.Enter (origin, direction);
				if (t >= 0f && t <= maxDistance)
				{
					maxDistance = t;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	// Walks straight to its destination at speed units a second, facing its way.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? target;

		public Vector3 destination
		{
			get { return target ?? transform.position; }
			set { target = value; }
		}

		public float remainingDistance { get { return Vector3.Distance (transform.position, destination); } }

		internal void Move (float deltaTime)
		{
			Vector3 way = destination - transform.position;
			if (way.magnitude <= speed * deltaTime)
			{
				transform.position = destination;
				return;
			}
			transform.position = transform.position + way.normalized * speed * deltaTime;
			transform.localEulerAngles = new Vector3 (0f, (float)Math.Atan2 (way.x, way.z) * Mathf.Rad2Deg, 0f);
		}
	}
}
