// Stand-in for Unity's physics, plain: a Collider is a box of a size around its transform; each
// frame two colliders touch when the centre of either lies inside the other's box, and a new touch
// sends OnTriggerEnter or OnCollisionEnter, a trigger touch that ends OnTriggerExit. Rigidbodies
// move nothing; a WheelCollider finds the highest solid box under it within its reach.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t; t = t.parent)
					if (t.GetComponent<Rigidbody>())
						return t.GetComponent<Rigidbody>();
				return null;
			}
		}

		internal Vector3 Local(Vector3 point) { return Quaternion.Inverse(transform.rotation) * (point - transform.position); }

		internal bool Contains(Vector3 point)
		{
			Vector3 l = Local(point);
			return System.Math.Abs(l.x) <= size.x / 2 && System.Math.Abs(l.y) <= size.y / 2 && System.Math.Abs(l.z) <= size.z / 2;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct WheelHit
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
	}

	public class WheelCollider : Component
	{
		/// <summary>
		/// rpm is a plain field that nothing updates, while Unity's WheelCollider computes it and
		/// makes it read-only.
		/// </summary>
		public float motorTorque, brakeTorque, steerAngle, rpm;
		public float radius = 0.4f, suspensionDistance = 0.3f;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			Vector3 p = transform.position;
			Rigidbody own = null;
			for (Transform t = transform; t && !own; t = t.parent)
				own = t.GetComponent<Rigidbody>();
			float best = float.MinValue;
			foreach (Collider c in Physics.Colliders())
			{
				if (c.isTrigger || (own && c.attachedRigidbody == own))
					continue;
				Vector3 l = c.Local(p);
				float top = c.transform.position.y + c.size.y / 2;
				if (System.Math.Abs(l.x) <= c.size.x / 2 && System.Math.Abs(l.z) <= c.size.z / 2
					&& top <= p.y && p.y - top <= radius + suspensionDistance && top > best)
				{
					best = top;
					hit.collider = c;
				}
			}
			return hit.collider;
		}
	}

	internal static class Physics
	{
		internal static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && !c.destroyed)
							all.Add((Collider)c);
			return all;
		}

		internal static void Step()
		{
			List<Collider> all = Colliders();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody body = a.attachedRigidbody;
					if ((body && body == b.attachedRigidbody) || !(a.Contains(b.transform.position) || b.Contains(a.transform.position)))
						continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					if (touching.Contains(pair) || !a || !b)
						continue;
					// Neither collider needs a Rigidbody here, while Unity sends these messages
					// only when at least one of the two has one.
					if (a.isTrigger || b.isTrigger)
					{
						Message(a, "OnTriggerEnter", b);
						Message(b, "OnTriggerEnter", a);
					}
					else
					{
						Message(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
						Message(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			// Only trigger pairs get an exit message here. Unity also sends OnCollisionExit when
			// solid contact ends, and sends OnTriggerStay and OnCollisionStay every frame, which
			// are never sent here.
			foreach (KeyValuePair<Collider, Collider> pair in touching)
				if (!now.Contains(pair) && (pair.Key.isTrigger || pair.Value.isTrigger) && all.Contains(pair.Key) && all.Contains(pair.Value))
				{
					Message(pair.Key, "OnTriggerExit", pair.Value);
					Message(pair.Value, "OnTriggerExit", pair.Key);
				}
			touching = now;
		}

		/// <summary>Sends to the scripts of the collider's object and of the object its Rigidbody is on.</summary>
		static void Message(Collider c, string method, object arg)
		{
			if (!c)
				return;
			Rigidbody body = c.attachedRigidbody;
			List<GameObject> targets = new List<GameObject> { c.gameObject };
			if (body && body.gameObject != c.gameObject)
				targets.Add(body.gameObject);
			foreach (GameObject go in targets)
				foreach (Component s in go.components.ToArray())
					if (s is MonoBehaviour && ((MonoBehaviour)s).awoken && !s.destroyed)
						Engine.Send((MonoBehaviour)s, method, arg);
		}
	}
}
