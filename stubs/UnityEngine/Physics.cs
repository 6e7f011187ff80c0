// Stand-in for the Unity engine, which is not to be had: sphere colliders, rays and trigger
// contacts, kept plain. Only what the scripts, example/ and tests call.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	/// <summary>
	/// A sphere of that radius centred on its transform.
	/// </summary>
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest solid collider that the ray enters; on a miss hitInfo is left empty.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			var ray = direction.normalized;
			var nearest = float.MaxValue;
			foreach (var sphere in Engine.Active<SphereCollider>().Where(sphere => !sphere.isTrigger))
			{
				var toCentre = sphere.transform.position - origin;
				var along = Vector3.Dot(toCentre, ray);
				var inside = sphere.radius * sphere.radius - (Vector3.Dot(toCentre, toCentre) - along * along);
				var distance = along - (float)Math.Sqrt(Math.Max(inside, 0));
				if (inside >= 0 && distance >= 0 && distance < nearest)
				{
					nearest = distance;
					hitInfo.collider = sphere;
					hitInfo.point = origin + ray * distance;
					hitInfo.normal = (hitInfo.point - sphere.transform.position) / sphere.radius;
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// Each trigger's object gets OnTriggerStay for every other collider that overlaps it.
		/// </summary>
		internal static void Stay()
		{
			var colliders = Engine.Active<SphereCollider>();
			foreach (var trigger in colliders.Where(trigger => trigger.isTrigger))
			{
				foreach (var other in colliders)
				{
					if (other.gameObject != trigger.gameObject && (other.transform.position - trigger.transform.position).magnitude < trigger.radius + other.radius)
					{
						Engine.Send(trigger.gameObject.components.OfType<MonoBehaviour>(), "OnTriggerStay", other, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}
}
