// Stand-in for the Unity engine: physics on the ground plane. Colliders are circles on (x, z);
// bodies move by their velocity, with no gravity; there is no real physics engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		// Set by the host; 0.5 unless it sets another.
		public float radius = 0.5f;

		internal bool Covers(Vector3 p, float reach)
		{
			var c = transform.position;
			return (c.x - p.x) * (c.x - p.x) + (c.z - p.z) * (c.z - p.z) < (radius + reach) * (radius + reach);
		}
	}

	public class SphereCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	// From a camera that looks straight down, through a point of the screen.
	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

		// The collider under the ray's point with the greatest y.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			var best = Colliders().Where(c => c.Covers(ray.origin, 0)).OrderByDescending(c => c.transform.position.y).FirstOrDefault();
			hit = new RaycastHit();
			if (best is null)
			{
				return false;
			}
			hit.transform = best.transform;
			hit.point = new Vector3(ray.origin.x, best.transform.position.y, ray.origin.z);
			return true;
		}

		// Moves the bodies, then sends OnTriggerEnter to every script of both objects of each
		// pair that begins to overlap, where at least one of the two has a Rigidbody.
		internal static void Step()
		{
			foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
			{
				var body = o.GetComponent<Rigidbody>();
				if (body != null)
				{
					o.transform.position += body.velocity * Time.deltaTime;
				}
			}
			var colliders = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			var entering = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					var pair = (colliders[i], colliders[j]);
					if ((pair.Item1.GetComponent<Rigidbody>() != null || pair.Item2.GetComponent<Rigidbody>() != null)
						&& pair.Item1.Covers(pair.Item2.transform.position, pair.Item2.radius) && now.Add(pair) && !touching.Contains(pair))
					{
						entering.Add(pair);
					}
				}
			}
			touching = now;
			foreach (var (a, b) in entering)
			{
				Send(a.gameObject, b);
				Send(b.gameObject, a);
			}
		}

		static void Send(GameObject o, Collider other)
		{
			if (o.activeInHierarchy)
			{
				foreach (var s in o.components.OfType<MonoBehaviour>().ToList())
				{
					Engine.Call(s, "OnTriggerEnter", other);
				}
			}
		}
	}

	// A camera that looks straight down: its x, z is the screen's centre, and orthographicSize
	// world units are half of the screen's height.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		float pixels => Screen.height / 2f / orthographicSize;

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(Screen.width / 2f + (p.x - c.x) * pixels, Screen.height / 2f + (p.z - c.z) * pixels, c.y - p.y);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			var c = transform.position;
			return new Ray { origin = new Vector3(c.x + (p.x - Screen.width / 2f) / pixels, c.y, c.z + (p.y - Screen.height / 2f) / pixels) };
		}
	}
}
