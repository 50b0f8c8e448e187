// Stand-in for the Unity engine: box colliders, raycasts, trigger and collision messages, and the
// camera's rays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>An axis-aligned box of the given size around its object's position plus center.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 Min => transform.position + center - size / 2;
		internal Vector3 Max => transform.position + center + size / 2;
	}

	public class CharacterController : Collider { }

	public class Collision { }

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		internal static readonly HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() { return Engine.Live().OfType<Collider>().ToList(); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		/// <summary>The nearest enabled collider on the mask that the ray enters within the distance; a box
		/// that holds the ray's start is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 min = c.Min, max = c.Max;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				int face = 0;
				for (int i = 0; i < 3; i++)
				{
					if (MathF.Abs(d[i]) < 1e-7f)
					{
						if (origin[i] < min[i] || origin[i] > max[i]) far = float.NegativeInfinity;
						continue;
					}
					float t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
					if (MathF.Min(t1, t2) > near) { near = MathF.Min(t1, t2); face = i; }
					far = MathF.Min(far, MathF.Max(t1, t2));
				}
				if (near < 0 || near > far || near > best) continue;
				best = near;
				found = true;
				Vector3 normal = Vector3.zero;
				normal[face] = -MathF.Sign(d[face]);
				hitInfo = new RaycastHit { point = origin + d * near, normal = normal, collider = c };
			}
			return found;
		}

		/// <summary>Sends OnTriggerEnter and OnTriggerExit when a pair with a trigger starts or stops
		/// overlapping, and OnCollisionEnter when two solid ones start. A pair with a disabled collider
		/// stays as it was.</summary>
		internal static void Step()
		{
			List<Collider> all = Colliders();
			pairs.RemoveWhere(p => !all.Contains(p.Item1) || !all.Contains(p.Item2));
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (!a.enabled || !b.enabled) continue;
					Vector3 d = a.transform.position + a.center - b.transform.position - b.center, s = (a.size + b.size) / 2;
					bool now = MathF.Abs(d.x) < s.x && MathF.Abs(d.y) < s.y && MathF.Abs(d.z) < s.z;
					if (now == pairs.Contains((a, b))) continue;
					if (now) pairs.Add((a, b)); else pairs.Remove((a, b));
					if (a.isTrigger || b.isTrigger)
					{
						string message = now ? "OnTriggerEnter" : "OnTriggerExit";
						Engine.Send(a.gameObject, message, b, false);
						Engine.Send(b.gameObject, message, a, false);
					}
					else if (now)
					{
						Engine.Send(a.gameObject, "OnCollisionEnter", new Collision(), false);
						Engine.Send(b.gameObject, "OnCollisionEnter", new Collision(), false);
					}
				}
		}
	}

	/// <summary>A perspective view, 60° high, on the Screen.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera")?.GetComponent<Camera>();

		/// <summary>The ray from the camera through a point in pixels from the bottom left.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = MathF.Tan(fieldOfView * MathF.PI / 360), w = h * Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * w, (position.y / Screen.height * 2 - 1) * h, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Ray ViewportPointToRay(Vector3 position)
		{
			return ScreenPointToRay(new Vector3(position.x * Screen.width, position.y * Screen.height, 0));
		}
	}
}
