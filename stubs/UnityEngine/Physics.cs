// Stand-in for Unity's physics queries (UnityEngine): Raycast, RaycastAll and OverlapSphere test the active box
// colliders by their world positions and sizes and by layer mask; real geometry, no simulation.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		/// <summary>
		/// Any collider other than BoxCollider becomes a zero-size box at its transform's position
		/// here, so rays and spheres only touch that point. Unity uses the shape's real extent.
		/// </summary>
		internal virtual Bounds WorldBounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// The box stays axis-aligned in world space and ignores the transform's rotation, whereas
		/// Unity tests an oriented box.
		/// </summary>
		internal override Bounds WorldBounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
	}

	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), Mathf.Abs(size.z)) / 2f; }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;

		static IEnumerable<Collider> Active(int mask)
		{
			return Object.FindObjectsOfType<Collider>().Where(c => c.enabled && ((1 << c.gameObject.layer) & mask) != 0);
		}

		// slab test of a ray against a box: the entry distance, or -1
		static float Hit(Bounds b, Vector3 o, Vector3 d)
		{
			float tmin = 0f, tmax = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < b.min[i] || o[i] > b.max[i]) return -1f;
					continue;
				}
				float t1 = (b.min[i] - o[i]) / d[i], t2 = (b.max[i] - o[i]) / d[i];
				tmin = Mathf.Max(tmin, Mathf.Min(t1, t2));
				tmax = Mathf.Min(tmax, Mathf.Max(t1, t2));
				if (tmin > tmax) return -1f;
			}
			return tmin;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			Vector3 d = direction.normalized;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Active(layerMask))
			{
				Bounds b = c.WorldBounds;
				bool inside = origin.x > b.min.x && origin.x < b.max.x && origin.y > b.min.y && origin.y < b.max.y && origin.z > b.min.z && origin.z < b.max.z;
				if (inside) continue; // as in Unity, a ray does not see the collider it starts in
				float t = Hit(b, origin, d);
				if (t >= 0f && t <= maxDistance) hits.Add(new RaycastHit { collider = c, distance = t, point = origin + d * t });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit[] all = RaycastAll(origin, direction, maxDistance, layerMask);
			hit = all.FirstOrDefault();
			return all.Length > 0;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return RaycastAll(origin, direction, maxDistance, layerMask).Length > 0;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers)
		{
			return Active(layerMask).Where(c =>
			{
				Bounds b = c.WorldBounds;
				Vector3 p = new Vector3(Mathf.Clamp(position.x, b.min.x, b.max.x), Mathf.Clamp(position.y, b.min.y, b.max.y), Mathf.Clamp(position.z, b.min.z, b.max.z));
				return (p - position).sqrMagnitude <= radius * radius;
			}).ToArray();
		}
	}

	public class TextMesh : Component { public string text = ""; public Color color = Color.white; }
}
