// Stand-in for the Unity engine (not Unity itself): colliders as boxes, rays, the character controller, rigidbodies,
// triggers, cameras and the hit test of GUI elements.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class Collider : Component
	{
		bool enabledValue = true;
		public bool isTrigger;
		// The box, in the object's own space: its transform's position and scale place it.
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public bool enabled { get { return enabledValue; } set { enabledValue = value; } }

		internal bool Live { get { return enabledValue && !destroyed && gameObject.activeInHierarchy; } }

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 s = Vector3.Scale(transform.lossyScale, size);
			Vector3 e = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
			min = c - e;
			max = c + e;
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 a0, a1, b0, b1;
			Bounds(out a0, out a1);
			other.Bounds(out b0, out b1);
			return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			if (!Live) return false;
			Vector3 min, max;
			Bounds(out min, out max);
			float tmin = 0f, tmax = distance;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z };
			float[] hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				tmin = Math.Max(tmin, t1);
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			hitInfo.collider = this;
			hitInfo.distance = tmin;
			hitInfo.point = ray.GetPoint(tmin);
			return true;
		}
	}

	public class MeshCollider : Collider { }
	public class BoxCollider : Collider { }

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public CharacterController controller;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class CharacterController : Collider
	{
		bool grounded;
		Vector3 velocityValue;

		public CharacterController() { size = new Vector3(1f, 2f, 1f); }

		public bool isGrounded { get { return grounded; } }
		public Vector3 velocity { get { return velocityValue; } }

		// Moves by the motion; stops on top of a solid collider below and at one met beside or ahead, and meets triggers
		// on the way.
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 start = transform.position;
			Vector3 min, max;
			Bounds(out min, out max);
			float bottom = min.y;
			Vector3 target = start + motion;
			CollisionFlags flags = CollisionFlags.None;
			Collider ground = null;
			if (motion.y <= 0)
			{
				foreach (Collider c in Physics.Colliders())
				{
					if (!Solid(c)) continue;
					Vector3 cmin, cmax;
					c.Bounds(out cmin, out cmax);
					if (min.x + motion.x > cmax.x || max.x + motion.x < cmin.x || min.z + motion.z > cmax.z || max.z + motion.z < cmin.z) continue;
					if (bottom >= cmax.y - 0.01f && bottom + motion.y <= cmax.y)
					{
						float y = start.y + (cmax.y - bottom);
						if (ground == null || y > target.y) { target.y = y; ground = c; }
						flags |= CollisionFlags.Below;
					}
				}
			}
			grounded = ground != null;
			// A solid collider beside or ahead, met on the way across, stops the move where it is met.
			Collider side = null;
			float first = 1f, lift = target.y - start.y;
			foreach (Collider c in Physics.Colliders())
			{
				if (!Solid(c)) continue;
				Vector3 cmin, cmax;
				c.Bounds(out cmin, out cmax);
				if (min.y + lift >= cmax.y - 0.01f || max.y + lift <= cmin.y) continue;
				float enterX, exitX, enterZ, exitZ;
				Span(min.x, max.x, motion.x, cmin.x, cmax.x, out enterX, out exitX);
				Span(min.z, max.z, motion.z, cmin.z, cmax.z, out enterZ, out exitZ);
				float enter = Math.Max(enterX, enterZ);
				if (enter >= 0 && enter < first && enter < Math.Min(exitX, exitZ)) { first = enter; side = c; }
			}
			if (side != null)
			{
				target.x = start.x + motion.x * first;
				target.z = start.z + motion.z * first;
				flags |= CollisionFlags.Sides;
			}
			transform.position = target;
			velocityValue = Time.deltaTime > 0 ? (target - start) / Time.deltaTime : Vector3.zero;
			foreach (Collider met in new[] { ground, side })
			{
				if (met == null) continue;
				ControllerColliderHit hit = new ControllerColliderHit { collider = met, controller = this };
				foreach (Component c in gameObject.components.ToArray())
					if (c is MonoBehaviour) Messages.Send(c, "OnControllerColliderHit", hit);
			}
			Physics.CheckTriggers(this);
			return flags;
		}

		// A collider that stops this controller: another object's, not a trigger, of a layer that meets this one's.
		bool Solid(Collider c)
		{
			return c != this && !c.isTrigger && c.gameObject != gameObject && !Physics.Ignored(gameObject.layer, c.gameObject.layer);
		}

		// The parts of a move along one axis at which the span [lo, hi] starts and stops overlapping [clo, chi]
		// (a collider already met before the move is no hit: the mover is inside it, and goes on).
		static void Span(float lo, float hi, float d, float clo, float chi, out float enter, out float exit)
		{
			exit = float.PositiveInfinity;
			if (d == 0) enter = lo < chi && hi > clo ? float.NegativeInfinity : float.PositiveInfinity;
			else
			{
				float t1 = (clo - hi) / d, t2 = (chi - lo) / d;
				enter = Math.Min(t1, t2);
				exit = Math.Max(t1, t2);
			}
		}
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1f;
		bool sleeping;

		public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; sleeping = false; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void Sleep() { sleeping = true; velocity = Vector3.zero; }
		public void WakeUp() { sleeping = false; }

		internal void Step(float dt)
		{
			if (isKinematic || sleeping) return;
			if (useGravity) velocity += Physics.gravity * dt;
			transform.position += velocity * dt;
		}
	}

	public sealed class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly List<KeyValuePair<Collider, Collider>> touching = new List<KeyValuePair<Collider, Collider>>();

		static readonly HashSet<int> ignored = new HashSet<int>();

		internal static void Clear() { touching.Clear(); ignored.Clear(); }

		// The layer pairs that pass through each other (solids and triggers alike).
		internal static bool Ignored(int a, int b) { return ignored.Contains(Math.Min(a, b) * 32 + Math.Max(a, b)); }

		internal static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Scene.Objects())
				foreach (Component c in go.components)
					if (c is Collider && ((Collider)c).Live) list.Add((Collider)c);
			return list;
		}

		public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			int key = Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2);
			if (ignore) ignored.Add(key); else ignored.Remove(key);
		}

		public static RaycastHit[] RaycastAll(Ray ray, float distance)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Colliders())
			{
				RaycastHit hit;
				if (c.Raycast(ray, out hit, distance)) hits.Add(hit);
			}
			return hits.ToArray();
		}
		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask) { return RaycastAll(ray, distance); }

		// Sends OnTriggerEnter/OnTriggerExit to both sides as the moving collider meets or leaves a trigger.
		// Sends OnTriggerEnter/OnTriggerExit to both sides as the moving collider meets or leaves a trigger, and
		// OnCollisionEnter as a body meets a solid collider.
		internal static void CheckTriggers(Collider mover)
		{
			foreach (Collider other in Colliders())
			{
				if (other == mover || other.gameObject == mover.gameObject) continue;
				bool trigger = mover.isTrigger || other.isTrigger;
				if (!trigger && mover.rigidbody == null && other.rigidbody == null) continue;
				if (Ignored(mover.gameObject.layer, other.gameObject.layer) && IndexOf(mover, other) < 0) continue;
				bool now = mover.Live && mover.Overlaps(other);
				int i = IndexOf(mover, other);
				if (now && i < 0)
				{
					touching.Add(new KeyValuePair<Collider, Collider>(mover, other));
					if (trigger) Tell(mover, other, "OnTriggerEnter");
					else Tell(mover, other, "OnCollisionEnter");
				}
				else if (!now && i >= 0)
				{
					touching.RemoveAt(i);
					if (trigger) Tell(mover, other, "OnTriggerExit");
				}
			}
		}

		static int IndexOf(Collider a, Collider b)
		{
			for (int i = 0; i < touching.Count; i++)
				if ((touching[i].Key == (object)a && touching[i].Value == (object)b) || (touching[i].Key == (object)b && touching[i].Value == (object)a)) return i;
			return -1;
		}

		// A trigger message carries the other collider; a collision message a Collision with it.
		static void Tell(Collider a, Collider b, string message)
		{
			bool collision = message == "OnCollisionEnter";
			object toA = collision ? (object)new Collision { collider = b } : b, toB = collision ? (object)new Collision { collider = a } : a;
			if (a.Live) foreach (Component c in a.gameObject.components.ToArray()) if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) Messages.Send(c, message, toA);
			if (b.Live) foreach (Component c in b.gameObject.components.ToArray()) if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) Messages.Send(c, message, toB);
		}

		// One physics step: bodies move, and whatever moves (a body or a character) meets triggers; touching pairs stay.
		internal static void Step(float dt)
		{
			touching.RemoveAll(p => !p.Key.Live || !p.Value.Live);
			foreach (GameObject go in Scene.Objects())
			{
				if (!go.activeInHierarchy) continue;
				Rigidbody body = go.rigidbody;
				if (body != null) body.Step(dt);
				if (body == null && go.GetComponent<CharacterController>() == null) continue;
				foreach (Component c in go.components.ToArray())
					if (c is Collider && ((Collider)c).Live) CheckTriggers((Collider)c);
			}
			foreach (KeyValuePair<Collider, Collider> p in touching.ToArray())
				if (p.Key.Live && p.Value.Live && (p.Key.isTrigger || p.Value.isTrigger)) Tell(p.Key, p.Value, "OnTriggerStay");
		}
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float orthographicSize = 5f;
		public bool orthographic;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float depth;
		public int cullingMask = -1;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Scene.Objects())
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera != null && go.camera.enabled) return go.camera;
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float aspect = (float)Screen.width / Screen.height;
			float nx = position.x / Screen.width * 2f - 1f, ny = position.y / Screen.height * 2f - 1f;
			if (orthographic)
			{
				Vector3 origin = transform.position + transform.right * (nx * orthographicSize * aspect) + transform.up * (ny * orthographicSize);
				return new Ray(origin, transform.forward);
			}
			float tan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 dir = transform.TransformDirection(new Vector3(nx * tan * aspect, ny * tan, 1f));
			return new Ray(transform.position, dir);
		}

		// Whether a world position falls inside the viewport and between the clip planes.
		internal bool Sees(Vector3 world)
		{
			Vector3 p = WorldToScreenPoint(world);
			return p.z >= nearClipPlane && p.z <= farClipPlane && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			float nx, ny;
			if (orthographic) { nx = local.x / (orthographicSize * aspect); ny = local.y / orthographicSize; }
			else
			{
				float tan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
				nx = local.x / (local.z * tan * aspect);
				ny = local.y / (local.z * tan);
			}
			return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, local.z);
		}
	}

	public class GUIElement : Behaviour
	{
		internal virtual Rect ScreenRect() { return new Rect(0, 0, 0, 0); }

		// Whether a point on the screen falls inside the element.
		public bool HitTest(Vector3 screenPosition) { return ScreenRect().Contains(screenPosition); }
		public bool HitTest(Vector3 screenPosition, Camera camera) { return HitTest(screenPosition); }
	}

	public sealed class GUITexture : GUIElement
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public Texture texture;

		// Placed by the transform's viewport position and scale, plus the pixel inset.
		internal override Rect ScreenRect()
		{
			Vector3 p = transform.position, s = transform.lossyScale;
			float w = Screen.width, h = Screen.height;
			return new Rect(p.x * w - s.x * w * 0.5f + pixelInset.x, p.y * h - s.y * h * 0.5f + pixelInset.y,
				s.x * w + pixelInset.width, s.y * h + pixelInset.height);
		}
	}

	public sealed class GUIText : GUIElement
	{
		public string text = "";
		public Font font;
		public Material material;
		public Vector2 pixelOffset;

		internal override Rect ScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelOffset.x, p.y * Screen.height + pixelOffset.y, 10f * (text ?? "").Length, 20f);
		}
	}

	public sealed class GUI
	{
		// Immediate-mode GUI is drawn by the renderer, which is not here: no button is ever pressed.
		public static bool Button(Rect position, string text) { return false; }
	}
}
