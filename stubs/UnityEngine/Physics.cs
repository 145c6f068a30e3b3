// Stand-in for the Unity engine: plain physics. Box colliders are axis-aligned boxes; forces move
// nothing (the host moves bodies); overlaps raise the trigger and collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 centerOfMass, velocity, angularVelocity;
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get
			{
				// Only box colliders answer a ray in this stub, because this base version never
				// hits; in Unity, every collider type does its own ray test.
				for (var t = transform; !(t is null); t = t.parent)
					if (t.GetComponent<Rigidbody>() != null) return t.GetComponent<Rigidbody>();
				return null;
			}
		}
		public virtual bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { hitInfo = new RaycastHit(); return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 Min { get { return transform.TransformPoint(center) - Half; } }
		internal Vector3 Max { get { return transform.TransformPoint(center) + Half; } }
		Vector3 Half { get { var s = Vector3.Scale(transform.lossyScale, size) / 2; return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); } }

		internal bool Overlaps(BoxCollider o)
		{
			Vector3 a = Min, b = Max, c = o.Min, d = o.Max;
			return a.x < d.x && b.x > c.x && a.y < d.y && b.y > c.y && a.z < d.z && b.z > c.z;
		}

		/// <summary>Slab test; a ray that starts inside the box does not hit it.</summary>
		public override bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float near = 0, far = distance;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, dir = { ray.direction.x, ray.direction.y, ray.direction.z };
			Vector3 min = Min, max = Max;
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			bool inside = true;
			for (int i = 0; i < 3; i++)
			{
				inside &= o[i] > lo[i] && o[i] < hi[i];
				if (dir[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
				near = Mathf.Clamp(near, t1 < t2 ? t1 : t2, float.MaxValue);
				far = Mathf.Clamp(far, float.MinValue, t1 < t2 ? t2 : t1);
			}
			if (inside || near > far) return false;
			hitInfo.distance = near;
			hitInfo.point = ray.origin + ray.direction * near;
			hitInfo.collider = this;
			return true;
		}
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, suspensionDistance, radius, rpm;
		public Vector3 center;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

		static List<BoxCollider> Boxes()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).ToList();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			var ray = new Ray(origin, direction);
			// Only active box colliders are tested here, unlike Unity's Physics.Raycast, which
			// tests every collider type.
			foreach (var box in Boxes())
				if (box.Raycast(ray, out var hit, distance) && hit.distance < hitInfo.distance) hitInfo = hit;
			return hitInfo.collider != null;
		}

		/// <summary>One physics step: messages for the pairs that overlap, at least one with a body.</summary>
		internal static void Step()
		{
			var boxes = Boxes();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || (ra != null && ra == rb) || !a.Overlaps(b)) continue;
					now.Add((a, b));
					bool trigger = a.isTrigger || b.isTrigger, entered = !contacts.Contains((a, b));
					// Solid pairs get only OnCollisionEnter in this stub, while Unity also sends
					// OnCollisionStay and OnCollisionExit.
					if (trigger) { Send(a, entered ? "OnTriggerEnter" : "OnTriggerStay", b); Send(b, entered ? "OnTriggerEnter" : "OnTriggerStay", a); }
					else if (entered) { Send(a, "OnCollisionEnter", Hit(b)); Send(b, "OnCollisionEnter", Hit(a)); }
				}
			foreach (var (a, b) in contacts)
				if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && boxes.Contains(a) && boxes.Contains(b))
				{
					Send(a, "OnTriggerExit", b);
					Send(b, "OnTriggerExit", a);
				}
			contacts = now;
		}

		static Collision Hit(Collider other)
		{
			var body = other.attachedRigidbody;
			return new Collision { gameObject = body != null ? body.gameObject : other.gameObject };
		}

		// As in the engine, the message reaches disabled scripts too.
		static void Send(Collider c, string message, object arg)
		{
			c.gameObject.SendMessage(message, arg);
			var body = c.attachedRigidbody;
			if (body != null && body.gameObject != c.gameObject) body.gameObject.SendMessage(message, arg);
		}
	}
}
