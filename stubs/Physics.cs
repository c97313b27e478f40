// A stand-in for the Unity engine, which is not available here: the physics objects and raycasts
// the scripts in src/ call. There is no simulation: bodies move only when code or the host moves them.
using System;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints
	{
		None = 0,
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public RigidbodyConstraints constraints;
		public bool isKinematic;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		// Mass 1, over one physics step.
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * Time.fixedDeltaTime;
		}
	}

	public class ConstantForce : Component
	{
		public Vector3 force;
		public Vector3 relativeTorque;
	}

	public class HingeJoint : Component
	{
		public float breakForce = Mathf.Infinity;
		public float breakTorque = Mathf.Infinity;
	}

	public class SpringJoint : Component
	{
	}

	// The one collider type, for raycasts: a box along the world axes, scaled by the object's world scale.
	public class BoxCollider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	// What the host hands to OnCollisionEnter, as the engine's physics would report a contact.
	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
		public Vector3 impactForceSum;
		public ContactPoint[] contacts = new ContactPoint[0];

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return Physics.BodyOf(transform); } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Transform transform;

		public Rigidbody rigidbody { get { return Physics.BodyOf(transform); } }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int bits) { return new LayerMask { value = bits }; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, distance, layerMask);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity, ~4);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask);
		}

		// The nearest box along the ray within distance, on a layer in the mask; a box the ray starts
		// in is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			direction = direction.normalized;
			bool found = false;
			foreach (var go in Host.Scene().Where(g => (layerMask & (1 << g.layer)) != 0)) {
				foreach (var box in go.components.OfType<BoxCollider>()) {
					Vector3 scale = go.transform.lossyScale;
					Vector3 center = go.transform.position + Vector3.Scale(box.center, scale);
					Vector3 half = Vector3.Scale(box.size, scale) / 2;
					float near = float.NegativeInfinity, far = float.PositiveInfinity;
					for (int axis = 0; axis < 3; axis++) {
						float o = Axis(origin, axis) - Axis(center, axis), d = Axis(direction, axis), h = Math.Abs(Axis(half, axis));
						if (Math.Abs(d) < 1e-9f) {
							if (Math.Abs(o) > h) far = float.NegativeInfinity;
							continue;
						}
						float t1 = (-h - o) / d, t2 = (h - o) / d;
						near = Math.Max(near, Math.Min(t1, t2));
						far = Math.Min(far, Math.Max(t1, t2));
					}
					if (near > 0 && near <= far && near <= distance) {
						distance = near;
						hitInfo = new RaycastHit { point = origin + direction * near, distance = near, transform = go.transform };
						found = true;
					}
				}
			}
			return found;
		}

		// The object's own body, or its nearest parent's.
		internal static Rigidbody BodyOf(Transform transform)
		{
			return transform == null ? null : transform.rigidbody ?? BodyOf(transform.parent);
		}

		private static float Axis(Vector3 v, int axis)
		{
			return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
		}
	}
}
