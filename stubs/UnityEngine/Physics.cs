// Stand-in for the Unity engine's physics, done plainly: rigidbodies integrate forces, torques,
// gravity and drag each fixed step; box and sphere colliders send trigger and collision messages
// when they meet; Raycast tests those colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic, detectCollisions = true;
		public Vector3 velocity, angularVelocity;
		[NonSerialized] bool sleeping;

		static Vector3 Scaled(Vector3 f, ForceMode mode, float mass)
		{
			bool perMass = mode == ForceMode.Force || mode == ForceMode.Impulse;
			bool perStep = mode == ForceMode.Force || mode == ForceMode.Acceleration;
			return f * ((perMass ? 1 / mass : 1) * (perStep ? Time.fixedDeltaTime : 1));
		}

		public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) { velocity += Scaled(f, mode, mass); sleeping = false; }
		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z), mode); }
		public void AddRelativeForce(Vector3 f, ForceMode mode = ForceMode.Force) { AddForce(transform.rotation * f, mode); }
		public void AddRelativeForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddRelativeForce(new Vector3(x, y, z), mode); }
		/// <summary>
		/// Torque is divided by mass, not by an inertia tensor as in Unity, and it leaves a
		/// sleeping body asleep, where Unity wakes it.
		/// </summary>
		public void AddTorque(Vector3 t, ForceMode mode = ForceMode.Force) { angularVelocity += Scaled(t, mode, mass); }
		public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddTorque(new Vector3(x, y, z), mode); }
		public void AddRelativeTorque(Vector3 t, ForceMode mode = ForceMode.Force) { AddTorque(transform.rotation * t, mode); }
		public void AddRelativeTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddRelativeTorque(new Vector3(x, y, z), mode); }

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 d = transform.position - explosionPosition;
			float dist = d.magnitude;
			if (dist > explosionRadius) return;
			float falloff = explosionRadius > 0 ? 1 - dist / explosionRadius : 1;
			// The push is always an impulse, and a radius of 0 pushes only a body at the centre;
			// Unity's default mode is Force, and its radius of 0 gives full force at any distance.
			AddForce((dist > 0 ? d / dist : Vector3.up) * explosionForce * falloff, ForceMode.Impulse);
		}

		/// <summary>
		/// Only this call puts a body to sleep, and no contact wakes it; Unity sleeps slow bodies
		/// by itself and wakes them on contact.
		/// </summary>
		public void Sleep() { sleeping = true; velocity = angularVelocity = Vector3.zero; }
		public void WakeUp() { sleeping = false; }
		public bool IsSleeping() { return sleeping; }

		/// <summary>Moves the body from the pose the step found it in, so a moving parent's step does not carry it too.</summary>
		internal void Integrate(float dt, Vector3 position, Quaternion rotation)
		{
			if (isKinematic || sleeping) return;
			if (useGravity) velocity += Physics.gravity * dt;
			velocity *= Mathf.Clamp01(1 - drag * dt);
			angularVelocity *= Mathf.Clamp01(1 - angularDrag * dt);
			transform.position = position + velocity * dt;
			float w = angularVelocity.magnitude;
			transform.rotation = w > 1e-6f ? Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity / w) * rotation : rotation;
		}
	}

	/// <summary>
	/// Simulate never reads joints, so joined bodies move freely, unlike in Unity.
	/// </summary>
	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor;
	}
	public class FixedJoint : Joint { }
	public class SpringJoint : Joint { public float spring, damper, maxDistance, minDistance; }

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody { get { for (Transform t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; } }
		/// <summary>The world box that this collider fills.</summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		internal virtual bool Raycast(Ray ray, float max, out float distance) { return Physics.RayBox(ray, bounds, max, out distance); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale) * 0.5f, c = transform.TransformPoint(center);
				Vector3 e = Vector3.zero;
				foreach (Vector3 axis in new[] { Vector3.right * s.x, Vector3.up * s.y, Vector3.forward * s.z })
				{
					Vector3 w = transform.rotation * axis;
					e += new Vector3(Mathf.Abs(w.x), Mathf.Abs(w.y), Mathf.Abs(w.z));
				}
				return new Bounds(c, e * 2);
			}
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.one * WorldRadius * 2); } }
		internal override bool Raycast(Ray ray, float max, out float distance)
		{
			Vector3 oc = ray.origin - transform.TransformPoint(center);
			float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - WorldRadius * WorldRadius, disc = b * b - c;
			distance = disc < 0 || c < 0 ? -1 : -b - Mathf.Sqrt(disc);
			return distance >= 0 && distance <= max;
		}
	}

	public class WheelCollider : Collider
	{
		/// <summary>
		/// motorTorque, steerAngle and mass are never read in this file, so a wheel neither drives
		/// nor steers as it does in Unity.
		/// </summary>
		public float radius = 0.5f, suspensionDistance = 0.3f, brakeTorque, motorTorque, steerAngle, mass = 1;
		public bool isGrounded { get { return Physics.Raycast(new Ray(transform.position, -transform.up), out RaycastHit h, radius + suspensionDistance, ~0, this); } }
		public override Bounds bounds { get { return new Bounds(transform.position - transform.up * suspensionDistance * 0.5f, new Vector3(radius * 2, radius * 2 + suspensionDistance, radius * 2)); } }

		/// <summary>On the ground, the brake torque slows the body against what the wheel stands on: force = torque / radius.</summary>
		internal void Brake(Rigidbody r, Rigidbody ground, float dt)
		{
			if (brakeTorque <= 0) return;
			Vector3 v = r.velocity - (ground != null ? ground.velocity : Vector3.zero);
			v.y = 0;
			if (v.magnitude > 0) r.velocity -= v.normalized * Mathf.Min(v.magnitude, brakeTorque / radius / r.mass * dt);
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public class ContactPoint { public Vector3 point, normal; }

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Colliders()
		{
			return Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.enabled);
		}

		/// <summary>One fixed step: bodies move, then colliders that meet or part send their messages.</summary>
		internal static void Simulate(float dt)
		{
			// Parents first: a kinematic or sleeping child is carried along, a moving one keeps its own path
			var bodies = Object.FindObjectsOfType(typeof(Rigidbody)).Cast<Rigidbody>().OrderBy(r => Depth(r.transform)).ToList();
			var poses = bodies.Select(r => (r.transform.position, r.transform.rotation)).ToList();
			for (int i = 0; i < bodies.Count; i++) bodies[i].Integrate(dt, poses[i].position, poses[i].rotation);
			var all = Colliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					// Overlap is tested on world-aligned bounding boxes, so rotated boxes and
					// spheres touch sooner than in Unity, and only Hold's upward lift separates
					// colliders.
					if ((ra == null && rb == null) || ra == rb || !a.bounds.Intersects(b.bounds)) continue;
					if ((ra != null && !ra.detectCollisions) || (rb != null && !rb.detectCollisions)) continue;
					now.Add((a, b));
					// A kinematic body alone still sends collision messages; Unity sends them only
					// when a non-kinematic body takes part.
					if (!touching.Contains((a, b))) Meet(a, b, ra, rb, "Enter");
					else Meet(a, b, ra, rb, "Stay");
					Hold(a, ra, b, rb, dt);
					Hold(b, rb, a, ra, dt);
				}
			foreach (var p in touching.ToList())
				if (!now.Contains(p) && p.Item1 != null && p.Item2 != null) Meet(p.Item1, p.Item2, p.Item1.attachedRigidbody, p.Item2.attachedRigidbody, "Exit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static int Depth(Transform t) { return t.parent == null ? 0 : 1 + Depth(t.parent); }

		/// <summary>A moving body that comes down on a still, kinematic or heavier collider (ground, sea, a ship's deck) rests on its top; a braking wheel slows it.</summary>
		static void Hold(Collider a, Rigidbody ra, Collider b, Rigidbody rb, float dt)
		{
			if (a.isTrigger || b.isTrigger || ra == null || ra.isKinematic || (rb != null && !rb.isKinematic && rb.mass <= ra.mass) || !a.enabled || !b.enabled) return;
			Bounds ba = a.bounds, bb = b.bounds;
			float depth = bb.max.y - ba.min.y;
			if (depth <= 0 || depth > ba.size.y || ba.center.y < bb.center.y) return;
			ra.transform.position += Vector3.up * depth;
			float floor = rb != null ? rb.velocity.y : 0;
			if (ra.velocity.y < floor) ra.velocity = new Vector3(ra.velocity.x, floor, ra.velocity.z);
			// Held up, it no longer turns into what holds it
			ra.angularVelocity = Vector3.zero;
			if (a is WheelCollider w) w.Brake(ra, rb, dt);
		}

		static void Meet(Collider a, Collider b, Rigidbody ra, Rigidbody rb, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			Vector3 rel = (ra != null ? ra.velocity : Vector3.zero) - (rb != null ? rb.velocity : Vector3.zero);
			Send(a, ra, b, trigger, phase, rel);
			Send(b, rb, a, trigger, phase, -rel);
		}

		static void Send(Collider self, Rigidbody body, Collider other, bool trigger, string phase, Vector3 rel)
		{
			// The one contact's point is the receiver's own position and its normal is straight
			// up, unlike the real contacts Unity reports.
			object arg = trigger ? other : (object)new Collision { collider = other, relativeVelocity = rel, contacts = new[] { new ContactPoint { point = self.transform.position, normal = Vector3.up } } };
			string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
			self.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			if (body != null && body.gameObject != self.gameObject) body.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) { return Raycast(ray, out hit, distance, layerMask, null); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray, out hit, distance, ~0, null); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { return Raycast(new Ray(origin, direction), out RaycastHit h, distance, ~0, null); }

		internal static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask, Collider ignore)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Colliders())
			{
				// Triggers are always skipped, and a hit's normal is the ray reversed; Unity's
				// raycasts hit triggers by default and give the surface normal.
				if (c == ignore || c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.Raycast(ray, distance, out float d) && d < hit.distance)
					hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = -ray.direction };
			}
			return hit.collider != null;
		}

		internal static bool RayBox(Ray ray, Bounds b, float max, out float distance)
		{
			float tmin = 0, tmax = max;
			for (int i = 0; i < 3; i++)
			{
				float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
				float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
				float lo = i == 0 ? b.min.x : i == 1 ? b.min.y : b.min.z, hi = i == 0 ? b.max.x : i == 1 ? b.max.y : b.max.z;
				if (Mathf.Abs(d) < 1e-9f)
				{
					if (o < lo || o > hi) { distance = -1; return false; }
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				tmin = Mathf.Max(tmin, Mathf.Min(t1, t2));
				tmax = Mathf.Min(tmax, Mathf.Max(t1, t2));
			}
			distance = tmin;
			// A ray that starts inside the box does not hit it
			return tmin > 0 && tmin <= tmax;
		}
	}
}
