// Stands in for the Unity engine: plain physics. Bodies move by their velocity; colliders are axis-aligned boxes
// (the object's world scale times the collider's size, around its position); contacts send the collision and
// trigger messages; a playing particle system "hits" the colliders overlapping its box.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		/// <summary>Not serialized, as in Unity: a copy starts at rest.</summary>
		[NonSerialized] public Vector3 velocity;
		public bool useGravity = true;
		/// <summary>Freezing a position axis zeroes that part of the velocity; rotation freezes are only kept.</summary>
		public RigidbodyConstraints constraints;
		internal Vector3 stepVelocity;

		/// <summary>A force with mass 1: velocity += force * deltaTime.</summary>
		public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
	}

	public class PhysicMaterial : Object
	{
		/// <summary>The part of its speed into a contact that a body with this material keeps, turned back.</summary>
		public float bounciness;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material;

		/// <summary>The Rigidbody on this object or the nearest parent that has one.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
		internal virtual Vector3 BoxSize => Vector3.one;
		internal virtual Vector3 BoxCenter => Vector3.zero;
		internal Box WorldBox()
		{
			Vector3 s = Vector3.Scale(transform.lossyScale, BoxSize);
			Vector3 half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
			Vector3 c = transform.TransformPoint(BoxCenter);
			return new Box { min = c - half, max = c + half };
		}
	}

	/// <summary>A box of size (times the object's world scale) around center.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 BoxSize => size;
		internal override Vector3 BoxCenter => center;
	}

	/// <summary>Treated as a box: the object's world scale around its position, height tall.</summary>
	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float height = 1;
		internal override Vector3 BoxSize => new Vector3(1, height, 1);
		internal override Vector3 BoxCenter => center;
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		/// <summary>Points from the other collider towards this one.</summary>
		public Vector3 normal { get; internal set; }
		public Collider otherCollider { get; internal set; }
	}

	public class Collision
	{
		/// <summary>The other object: its Rigidbody's object if it has one, else its collider's object.</summary>
		public GameObject gameObject { get; internal set; }
		public Rigidbody rigidbody { get; internal set; }
		/// <summary>The other body's velocity minus this one's, as they were before the step.</summary>
		public Vector3 relativeVelocity { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform => collider?.transform;
	}

	internal struct Box
	{
		public Vector3 min, max;
		public bool Overlaps(Box o, float margin) =>
			min.x < o.max.x + margin && o.min.x < max.x + margin && min.y < o.max.y + margin && o.min.y < max.y + margin
			&& min.z < o.max.z + margin && o.min.z < max.z + margin;
		/// <summary>The axis along which this box is least deep in the other, and the side (+1/-1) to leave by.</summary>
		public (int axis, float sign, float depth) LeastPenetration(Box o)
		{
			(int, float, float) best = (1, 1, float.MaxValue);
			for (int k = 0; k < 3; k++)
			{
				float down = max[k] - o.min[k], up = o.max[k] - min[k];
				float d = Math.Min(down, up);
				if (d < best.Item3) best = (k, down < up ? -1 : 1, d);
			}
			return best;
		}
	}

	public static class Physics
	{
		const float Gravity = 9.81f, Touch = 1e-3f;
		static readonly HashSet<(Collider, Collider)> ignoredPairs = new HashSet<(Collider, Collider)>();
		static readonly bool[,] ignoredLayers = new bool[32, 32];
		static Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool>();

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			if (collider1 != null && collider2 != null) ignoredPairs.Add(Key(collider1, collider2));
		}
		public static void IgnoreLayerCollision(int layer1, int layer2) => IgnoreLayerCollision(layer1, layer2, true);
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (layer1 < 0 || layer1 > 31 || layer2 < 0 || layer2 > 31) { EngineHost.LogError("Layer numbers must be between 0 and 31"); return; }
			ignoredLayers[layer1, layer2] = ignoredLayers[layer2, layer1] = ignore;
		}

		/// <summary>The nearest collider the ray enters within maxDistance (one it starts inside is not hit).</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = default;
			Vector3 dir = direction.normalized;
			if (dir == Vector3.zero) return false;
			float best = maxDistance;
			foreach (Collider c in Colliders())
			{
				if (c.gameObject.layer == 2) continue; // Ignore Raycast
				Box b = c.WorldBox();
				float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
				for (int k = 0; k < 3; k++)
				{
					if (Math.Abs(dir[k]) < 1e-9f)
					{
						if (origin[k] < b.min[k] || origin[k] > b.max[k]) { tmax = -1; break; }
						continue;
					}
					float t1 = (b.min[k] - origin[k]) / dir[k], t2 = (b.max[k] - origin[k]) / dir[k];
					if (t1 > t2) (t1, t2) = (t2, t1);
					tmin = Math.Max(tmin, t1);
					tmax = Math.Min(tmax, t2);
				}
				if (tmax < tmin || tmin < 0 || tmin > best) continue;
				best = tmin;
				hitInfo = new RaycastHit { collider = c, point = origin + dir * tmin, distance = tmin };
			}
			return hitInfo.collider != null;
		}

		internal static void Reset()
		{
			ignoredPairs.Clear();
			Array.Clear(ignoredLayers, 0, ignoredLayers.Length);
			contacts.Clear();
		}

		static (Collider, Collider) Key(Collider a, Collider b) => a.id < b.id ? (a, b) : (b, a);
		static bool Ignored(Collider a, Collider b) =>
			ignoredLayers[a.gameObject.layer & 31, b.gameObject.layer & 31] || ignoredPairs.Contains(Key(a, b));
		static bool Valid(Collider c) => !c.destroyed && c.enabled && c.awake && c.gameObject.activeInHierarchy;
		static List<Collider> Colliders() =>
			Runtime.ActiveSceneObjects()
				.SelectMany(g => g.components.OfType<Collider>()).Where(Valid).ToList();

		/// <summary>A collider in this step: its body and its box.</summary>
		sealed class Entry { public Collider c; public Rigidbody rb; public Box box; }

		/// <summary>One physics step: move the bodies, then send contact and particle messages.</summary>
		internal static void Step(float dt)
		{
			var all = Colliders().Select(c => new Entry { c = c, rb = c.attachedRigidbody, box = c.WorldBox() }).ToList();
			// What a script moved into another since the last step touches it, even if the step pushes them apart.
			var before = Pairs(all);
			var bodies = Runtime.ActiveSceneObjects()
				.SelectMany(g => g.components.OfType<Rigidbody>()).Where(r => !r.destroyed && r.awake).ToList();
			var byBody = all.Where(e => e.rb != null).GroupBy(e => e.rb).ToDictionary(g => g.Key, g => g.ToList());
			foreach (Rigidbody rb in bodies)
			{
				if (rb.useGravity) rb.velocity.y -= Gravity * dt;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0) rb.velocity.x = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) rb.velocity.y = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0) rb.velocity.z = 0;
				rb.stepVelocity = rb.velocity;
				var own = byBody.TryGetValue(rb, out var list) ? list : new List<Entry>();
				Move(rb, own.Where(e => !e.c.isTrigger).ToList(), all, dt);
				foreach (Entry e in own) e.box = e.c.WorldBox();
			}
			Contacts(all, before);
			Particles(dt, all);
		}

		/// <summary>Moves a body by velocity * dt in sub-steps no longer than half its smallest collider, each axis in
		/// turn (y first); a solid collider it enters pushes it back out and stops it along that axis, or turns its speed
		/// back there by its material's bounciness.</summary>
		static void Move(Rigidbody rb, List<Entry> own, List<Entry> all, float dt)
		{
			Transform tr = rb.transform;
			Vector3 d = rb.velocity * dt, start = tr.position;
			if (own.Count == 0) { tr.position = start + d; return; }
			if (d.sqrMagnitude < 1e-14f) return;
			Box sweep = new Box { min = own.Select(e => e.box.min).Aggregate(Min), max = own.Select(e => e.box.max).Aggregate(Max) };
			sweep = new Box { min = Min(sweep.min, sweep.min + d), max = Max(sweep.max, sweep.max + d) };
			var others = all.Where(e => !ReferenceEquals(e.rb, rb) && !e.c.isTrigger && e.box.Overlaps(sweep, 0.01f)).ToList();
			if (others.Count == 0) { tr.position = start + d; return; }
			float smallest = own.Min(e => Math.Min(e.box.max.x - e.box.min.x, Math.Min(e.box.max.y - e.box.min.y, e.box.max.z - e.box.min.z)));
			int n = Math.Clamp((int)Math.Ceiling(d.magnitude / Math.Max(smallest / 2, 0.005f)), 1, 2000);
			Vector3 step = d / n, p = start;
			for (int i = 0; i < n && step != Vector3.zero; i++)
				foreach (int k in Axes)
				{
					if (step[k] == 0) continue;
					p[k] += step[k];
					foreach (Entry a in own)
						foreach (Entry b in others)
						{
							Box A = new Box { min = a.box.min + p - start, max = a.box.max + p - start }, B = b.box;
							if (!A.Overlaps(B, 0) || Ignored(a.c, b.c)) continue;
							float s = -Math.Sign(step[k]);
							float depth = s < 0 ? A.max[k] - B.min[k] : B.max[k] - A.min[k];
							int axis = k;
							if (depth > Math.Abs(step[k]) + 1e-4f) (axis, s, depth) = A.LeastPenetration(B); // it was inside already
							p[axis] += s * depth;
							if (rb.velocity[axis] * s < 0) { Vector3 v = rb.velocity; v[axis] *= -(a.c.material?.bounciness ?? 0); rb.velocity = v; }
							if (step[axis] * s < 0) step[axis] = 0;
						}
				}
			tr.position = p;
		}
		static readonly int[] Axes = { 1, 0, 2 };

		static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));
		static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));

		/// <summary>Touching or overlapping pairs with a body, or a trigger: Enter, Stay
		/// and Exit messages.</summary>
		static void Contacts(List<Entry> all, Dictionary<(Collider, Collider), bool> touched)
		{
			var now = Pairs(all);
			foreach (var pair in touched) now[pair.Key] = pair.Value;
			var before = contacts;
			contacts = now;
			foreach (var pair in now.OrderBy(p => p.Key.Item1.id).ThenBy(p => p.Key.Item2.id))
				Notify(pair.Key.Item1, pair.Key.Item2, before.ContainsKey(pair.Key) ? "Stay" : "Enter", pair.Value);
			foreach (var pair in before)
				if (!now.ContainsKey(pair.Key) && Valid(pair.Key.Item1) && Valid(pair.Key.Item2))
					Notify(pair.Key.Item1, pair.Key.Item2, "Exit", pair.Value);
		}

		/// <summary>The touching or overlapping pairs, each with whether a trigger is involved.</summary>
		static Dictionary<(Collider, Collider), bool> Pairs(List<Entry> all)
		{
			var sorted = all.OrderBy(e => e.box.min.x).ToArray();
			var now = new Dictionary<(Collider, Collider), bool>();
			for (int i = 0; i < sorted.Length; i++)
			{
				Entry a = sorted[i];
				for (int j = i + 1; j < sorted.Length && sorted[j].box.min.x <= a.box.max.x + Touch; j++)
				{
					Entry b = sorted[j];
					if (ReferenceEquals(a.rb, b.rb) || !a.box.Overlaps(b.box, Touch) || Ignored(a.c, b.c)) continue;
					bool trigger = a.c.isTrigger || b.c.isTrigger;
					if (trigger || a.rb != null || b.rb != null) now[Key(a.c, b.c)] = trigger;
				}
			}
			return now;
		}

		static void Notify(Collider a, Collider b, string phase, bool trigger)
		{
			if (!Valid(a) || !Valid(b)) return;
			// The faster body, the one that hit, hears of it first.
			if (Speed(b) > Speed(a)) (a, b) = (b, a);
			if (trigger)
			{
				SendTo(a, "OnTrigger" + phase, b);
				if (Valid(a) && Valid(b)) SendTo(b, "OnTrigger" + phase, a);
				return;
			}
			Collision ab = MakeCollision(a, b), ba = MakeCollision(b, a);
			SendTo(a, "OnCollision" + phase, ab);
			if (Valid(a) && Valid(b)) SendTo(b, "OnCollision" + phase, ba);
		}

		static float Speed(Collider c) => c.attachedRigidbody != null ? c.attachedRigidbody.stepVelocity.magnitude : 0;

		/// <summary>A collider's messages go to its own object and to its Rigidbody's object.</summary>
		static void SendTo(Collider c, string message, object arg)
		{
			Rigidbody rb = c.attachedRigidbody;
			Runtime.Broadcast(c.gameObject, message, arg);
			if (rb != null && rb.gameObject != c.gameObject) Runtime.Broadcast(rb.gameObject, message, arg);
		}

		static Collision MakeCollision(Collider self, Collider other)
		{
			Rigidbody mine = self.attachedRigidbody, theirs = other.attachedRigidbody;
			Box A = self.WorldBox(), B = other.WorldBox();
			var (axis, sign, _) = A.LeastPenetration(B);
			// A body flush on another's top (or under its bottom) touches it from above (below), at its edge too.
			if (Math.Abs(A.min.y - B.max.y) <= Touch) (axis, sign) = (1, 1);
			else if (Math.Abs(A.max.y - B.min.y) <= Touch) (axis, sign) = (1, -1);
			Vector3 normal = Vector3.zero; normal[axis] = sign;
			Vector3 point = (Max(A.min, B.min) + Min(A.max, B.max)) / 2;
			return new Collision
			{
				gameObject = theirs != null ? theirs.gameObject : other.gameObject,
				rigidbody = theirs,
				relativeVelocity = (theirs != null ? theirs.stepVelocity : Vector3.zero) - (mine != null ? mine.stepVelocity : Vector3.zero),
				contacts = new[] { new ContactPoint { point = point, normal = normal, otherCollider = other } }
			};
		}

		/// <summary>A playing (or just emitted) particle system sends OnParticleCollision(its object) to the objects
		/// whose colliders overlap its box, once a step.</summary>
		static void Particles(float dt, List<Entry> all)
		{
			var systems = Runtime.ActiveSceneObjects()
				.SelectMany(g => g.components.OfType<ParticleSystem>()).Where(p => p.awake).ToList();
			foreach (ParticleSystem ps in systems)
			{
				if (ps.destroyed || !ps.gameObject.activeInHierarchy || !(ps.isPlaying || ps.emitted)) continue;
				ps.emitted = false;
				Transform t = ps.transform;
				Vector3 s = t.lossyScale, half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
				Box box = new Box { min = t.position - half, max = t.position + half };
				var hit = new List<GameObject>();
				foreach (Entry e in all)
				{
					Collider c = e.c;
					if (!Valid(c) || c.isTrigger || c.gameObject == ps.gameObject || !e.box.Overlaps(box, 0)) continue;
					Rigidbody rb = e.rb;
					foreach (GameObject g in new[] { c.gameObject, rb?.gameObject })
						if (g != null && g != ps.gameObject && !hit.Contains(g)) hit.Add(g);
				}
				foreach (GameObject g in hit) Runtime.Broadcast(g, "OnParticleCollision", ps.gameObject);
				ps.Advance(dt);
			}
		}
	}
}
