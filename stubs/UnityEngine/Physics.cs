// Stand-in for the Unity engine: sphere colliders, rays and the camera, with no physics engine behind them.
using System;

namespace UnityEngine
{
	/// <summary>A sphere of the given radius around its transform.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>The nearest collider along the ray within maxDistance, passing over colliders that the ray starts inside.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject g in Engine.Live())
			{
				foreach (Collider c in g.GetComponents<Collider>())
				{
					Vector3 toOrigin = ray.origin - c.transform.position;
					float b = Vector3.Dot(toOrigin, ray.direction);
					float inside = toOrigin.sqrMagnitude - c.radius * c.radius;
					float discriminant = b * b - inside;
					if (inside <= 0f || discriminant < 0f)
					{
						continue;
					}
					float distance = -b - (float)Math.Sqrt(discriminant);
					if (distance >= 0f && distance <= nearest)
					{
						nearest = distance;
						hit.transform = c.transform;
						hit.distance = distance;
					}
				}
			}
			return hit.transform != null;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		/// <summary>The ray from the camera through that point of its view, (0.5, 0.5) being the centre.</summary>
		public Ray ViewportPointToRay(Vector3 point)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 direction = transform.forward
				+ transform.right * ((point.x * 2 - 1) * tan * Screen.width / Screen.height)
				+ transform.up * ((point.y * 2 - 1) * tan);
			return new Ray(transform.position, direction);
		}
	}
}
