// A stand-in for Unity (not Unity itself): plain physics. Bodies move by their velocity, boxes lie
// along the world axes, triggers report entries, rays find the nearest box. No gravity, no collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
	}

	public class Collider : Component
	{
		public bool isTrigger { get; set; }
		public bool enabled { get; set; } = true;
	}

	/// <summary>A box along the world axes around the object.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal Vector3 Min
		{
			// Only position and center count, so the box ignores the transform's scale and
			// rotation, which Unity applies to a BoxCollider.
			get { return this.transform.position + this.center - this.size * 0.5f; }
		}

		internal Vector3 Max
		{
			get { return this.transform.position + this.center + this.size * 0.5f; }
		}

		internal bool Holds(Vector3 p)
		{
			Vector3 min = this.Min;
			Vector3 max = this.Max;
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
		}
	}

	/// <summary>No volume; the host sets whether it is grounded.</summary>
	public class WheelCollider : Collider
	{
		internal bool grounded = true;

		public float suspensionDistance { get; set; } = 0.3f;

		public bool isGrounded
		{
			get { return this.grounded; }
		}
	}

	public class Collision
	{
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }

		public Transform transform
		{
			get { return this.collider == null ? null : this.collider.transform; }
		}
	}

	public static class Physics
	{
		internal static readonly HashSet<KeyValuePair<Collider, Collider>> contacts = new HashSet<KeyValuePair<Collider, Collider>>();

		private static List<T> Live<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in Host.components.ToArray())
			{
				if (c is T t && c && c.gameObject.activeInHierarchy && !(c is Collider collider && !collider.enabled))
				{
					found.Add(t);
				}
			}
			return found;
		}

		private static Rigidbody BodyOf(Component c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
				if (body)
				{
					return body;
				}
			}
			return null;
		}

		/// <summary>Moves the bodies, then sends OnTriggerEnter for each box of a body that begins to overlap a trigger box.</summary>
		internal static void Step(float dt)
		{
			List<Rigidbody> bodies = Live<Rigidbody>();
			foreach (Rigidbody body in bodies)
			{
				if (!body.isKinematic)
				{
					body.transform.position += body.velocity * dt;
				}
			}
			Dictionary<BoxCollider, Rigidbody> triggers = new Dictionary<BoxCollider, Rigidbody>();
			foreach (BoxCollider trigger in Live<BoxCollider>().FindAll(b => b.isTrigger))
			{
				triggers[trigger] = BodyOf(trigger);
			}
			foreach (Rigidbody body in bodies)
			{
				foreach (BoxCollider box in body.GetComponentsInChildren<BoxCollider>())
				{
					if (!box.enabled)
					{
						continue;
					}
					foreach (KeyValuePair<BoxCollider, Rigidbody> owned in triggers)
					{
						BoxCollider trigger = owned.Key;
						if (trigger == box || owned.Value == body)
						{
							continue;
						}
						KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(box, trigger);
						Vector3 aMin = box.Min, aMax = box.Max, bMin = trigger.Min, bMax = trigger.Max;
						bool overlap = aMin.x <= bMax.x && aMax.x >= bMin.x && aMin.y <= bMax.y && aMax.y >= bMin.y && aMin.z <= bMax.z && aMax.z >= bMin.z;
						if (!overlap)
						{
							// A pair that stops overlapping is dropped without any OnTriggerExit,
							// which Unity would send.
							contacts.Remove(pair);
						}
						else if (contacts.Add(pair))
						{
							body.gameObject.SendMessage("OnTriggerEnter", trigger, SendMessageOptions.DontRequireReceiver);
							if (trigger && box)
							{
								trigger.gameObject.SendMessage("OnTriggerEnter", box, SendMessageOptions.DontRequireReceiver);
							}
						}
						if (!box || !body)
						{
							break;
						}
					}
				}
			}
			contacts.RemoveWhere(p => !p.Key || !p.Value);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>The nearest box the ray enters, triggers too, leaving out boxes that hold the origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (BoxCollider box in Live<BoxCollider>())
			{
				if (box.Holds(origin))
				{
					continue;
				}
				float near = 0f;
				float far = float.PositiveInfinity;
				Vector3 min = box.Min;
				Vector3 max = box.Max;
				float[] o = { origin.x, origin.y, origin.z };
				float[] v = { d.x, d.y, d.z };
				float[] lo = { min.x, min.y, min.z };
				float[] hi = { max.x, max.y, max.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(v[i]) < 1e-8f)
					{
						if (o[i] < lo[i] || o[i] > hi[i])
						{
							far = -1f;
						}
						continue;
					}
					float t1 = (lo[i] - o[i]) / v[i];
					float t2 = (hi[i] - o[i]) / v[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near <= best)
				{
					best = near;
					hitInfo = new RaycastHit { collider = box, point = origin + d * near, distance = near };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
