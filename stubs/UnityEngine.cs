// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): not the engine, only the
// types and members that the game's scripts call, a plain frame loop (Host) and box physics, so that
// the scripts run and their results can be read. Colliders are boxes aligned to the axes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal virtual bool dead => false;
		public static implicit operator bool(Object o) => o != null && !o.dead;
		public static void Destroy(Object o)
		{
			// Destroys the object and everything under it at once, where Unity waits until the end
			// of the frame. Given a component, this stub removes nothing, whereas Unity removes
			// that component.
			foreach (var g in Host.objects.Where(g => g.Under(o as GameObject))) g.destroyed = true;
			Host.objects.RemoveAll(g => g.destroyed);
			Host.comps.RemoveAll(c => c.dead);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal bool destroyed;
		internal List<Component> parts = new();
		bool self = true;
		internal override bool dead => destroyed;
		public GameObject(string n = "GameObject") { name = n; Host.objects.Add(this); transform = AddComponent<Transform>(); }
		public bool activeSelf => self;
		public bool activeInHierarchy => self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool v) => self = v;
		internal bool Under(GameObject g) => this == g || transform.parent != null && transform.parent.gameObject.Under(g);
		/// <summary>
		/// The new component's Awake waits for the next Host.Frame in this stub, whereas Unity runs
		/// Awake during AddComponent when the object is active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; parts.Add(c); Host.comps.Add(c); return c; }
		public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => parts.OfType<T>().ToArray();
		public T[] GetComponentsInParent<T>() => transform.GetComponentsInParent<T>();
		public static GameObject FindGameObjectWithTag(string t) => FindGameObjectsWithTag(t).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string t) => Host.objects.Where(g => g.activeInHierarchy && g.tag == t).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal override bool dead => gameObject.destroyed;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInParent<T>() => GetComponentsInParent<T>().FirstOrDefault();
		public T[] GetComponentsInParent<T>()
		{
			var l = new List<T>();
			for (var t = transform; t != null; t = t.parent) l.AddRange(t.gameObject.parts.OfType<T>());
			return l.ToArray();
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoke, started;
		static readonly Dictionary<(Type, string), MethodInfo> found = new();
		internal void Send(string m, object a = null)
		{
			var k = (GetType(), m);
			if (!found.TryGetValue(k, out var mi)) found[k] = mi = GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { mi?.Invoke(this, mi.GetParameters().Length > 0 ? new[] { a } : null); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
		}
		public void Invoke(string m, float t) => InvokeRepeating(m, t, 0);
		public void InvokeRepeating(string m, float t, float rate) => Host.invokes.Add(new Host.Inv { mb = this, m = m, due = Time.time + t, rate = rate });
		public void CancelInvoke(string m) { foreach (var i in Host.invokes.Where(i => i.mb == this && i.m == m)) i.dead = true; }
		/// <summary>
		/// Returns nothing in this stub, where Unity returns a Coroutine. Only WaitForSeconds
		/// delays the coroutine; any other yielded value resumes it on the next frame.
		/// </summary>
		public void StartCoroutine(IEnumerator e) => Host.Step(new Host.Co { mb = this, e = e });
		public static void print(object o) => Debug.Log(o);
	}

	/// <summary>The host's part: the objects of the scene, the frame loop and the physics step.</summary>
	public static class Host
	{
		internal static List<GameObject> objects = new();
		internal static List<Component> comps = new();
		internal class Inv { public MonoBehaviour mb; public string m; public float due, rate; public bool dead; }
		internal class Co { public MonoBehaviour mb; public IEnumerator e; public float due; }
		internal static List<Inv> invokes = new();
		static List<Co> cos = new();
		static HashSet<(Collider, Collider)> touching = new();
		static float acc;

		public static void Reset()
		{
			objects.Clear(); comps.Clear(); invokes.Clear(); cos.Clear(); touching.Clear();
			acc = Time.time = 0; Time.timeScale = 1; AudioListener.pause = false; Application.targetFrameRate = -1;
			Input.Clear(); GUI.labels.Clear(); SceneManagement.SceneManager.loading = null;
			UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.axes.Clear(); Advertisements.Advertisement.ready = false;
		}

		public static GameObject Find(string n) => objects.FirstOrDefault(g => g.name == n);

		static List<T> Live<T>() => comps.OfType<T>().Where(c => (c as Component).gameObject.activeInHierarchy && !(c is MonoBehaviour b && !b.started)).ToList();

		static void All(string m) { foreach (var b in Live<MonoBehaviour>()) b.Send(m); }

		public static void Frame()
		{
			foreach (var b in comps.OfType<MonoBehaviour>().Where(b => !b.awoke && b.gameObject.activeInHierarchy).ToList()) { b.awoke = true; b.Send("Awake"); }
			foreach (var b in comps.OfType<MonoBehaviour>().Where(b => b.awoke && !b.started && b.gameObject.activeInHierarchy).ToList()) { b.started = true; b.Send("Start"); }
			// Each frame counts as 1/60 s, or 1/targetFrameRate, times timeScale, whatever time
			// really passes, so runs repeat exactly; Unity measures real frame time.
			float dt = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60) * Time.timeScale;
			Time.deltaTime = Time.fixedDeltaTime;
			for (acc += dt; acc >= Time.fixedDeltaTime - 1e-5f; acc -= Time.fixedDeltaTime)
			{
				Time.time += Time.fixedDeltaTime;
				All("FixedUpdate");
				Physics.Step();
			}
			Time.deltaTime = dt;
			All("Update");
			foreach (var i in invokes.Where(i => !i.dead && i.due <= Time.time + 1e-4f).ToList())
			{
				if (i.mb.dead) { i.dead = true; continue; }
				i.mb.Send(i.m);
				if (i.rate > 0) i.due += i.rate; else i.dead = true;
			}
			invokes.RemoveAll(i => i.dead);
			foreach (var c in cos.Where(c => c.due <= Time.time + 1e-4f).ToList()) { cos.Remove(c); Step(c); }
			All("LateUpdate");
			GUI.labels.Clear();
			// OnGUI runs once per frame in this stub; Unity calls it once for each GUI event, at
			// least for layout and repaint.
			All("OnGUI");
			Input.Clear();
		}

		internal static void Step(Co c)
		{
			if (c.mb.dead || !c.e.MoveNext()) return;
			c.due = Time.time + (c.e.Current is WaitForSeconds w ? w.seconds : 0);
			cos.Add(c);
		}

		internal static void Contacts()
		{
			var cs = Live<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					Collider a = cs[i], b = cs[j];
					Rigidbody ra = a.body, rb = b.body;
					if ((ra != null || rb != null) && ra != rb && a.Overlaps(b, 0.01f)) now.Add((a, b));
				}
			foreach (var p in now.Union(touching).ToList())
			{
				string when = !touching.Contains(p) ? "Enter" : now.Contains(p) ? "Stay" : "Exit";
				bool trig = p.Item1.isTrigger || p.Item2.isTrigger;
				Tell(p.Item1, p.Item2, trig, when);
				Tell(p.Item2, p.Item1, trig, when);
			}
			touching = now;
		}

		static void Tell(Collider c, Collider other, bool trig, string when)
		{
			var to = new List<GameObject> { c.gameObject };
			if (c.body != null && c.body.gameObject != c.gameObject) to.Add(c.body.gameObject);
			foreach (var g in to.Where(g => g.activeInHierarchy))
				foreach (var b in g.parts.OfType<MonoBehaviour>().ToList())
					b.Send((trig ? "OnTrigger" : "OnCollision") + when, trig ? other : new Collision { collider = other });
		}
	}

	public class Transform : Component
	{
		Transform p;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Transform parent
		{
			get => p;
			set { var w = position; var r = rotation; p = value; position = w; rotation = r; }
		}
		public Vector3 position
		{
			get => p == null ? localPosition : p.position + p.rotation * localPosition;
			set => localPosition = p == null ? value : Quaternion.Inverse(p.rotation) * (value - p.position);
		}
		public Quaternion rotation
		{
			get => p == null ? localRotation : p.rotation * localRotation;
			set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
		}
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public void Rotate(Vector3 e) => localRotation = localRotation * Quaternion.Euler(e.x, e.y, e.z);
		public void LookAt(Transform t) => rotation = Quaternion.LookRotation(t.position - position);
	}

	public class RectTransform : Component
	{
		public Rect rect;
		public Vector2 anchoredPosition;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => $"({x:0.00}, {y:0.00})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		internal float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static Vector3 operator *(float f, Vector3 a) => a * f;
		public static Vector3 operator /(Vector3 a, float f) => a * (1 / f);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		static Quaternion Axis(Vector3 a, float deg)
		{
			float h = deg * Mathf.Deg2Rad / 2, s = MathF.Sin(h);
			return new Quaternion(a.x * s, a.y * s, a.z * s, MathF.Cos(h));
		}
		// Unity's order: z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => Axis(Vector3.up, y) * Axis(new Vector3(1, 0, 0), x) * Axis(Vector3.forward, z);
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
		public static Quaternion LookRotation(Vector3 f) => Euler(-MathF.Atan2(f.y, MathF.Sqrt(f.x * f.x + f.z * f.z)) * Mathf.Rad2Deg, MathF.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
		public static Quaternion Inverse(Quaternion q)
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}
		public Vector3 eulerAngles
		{
			get
			{
				float ex = MathF.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1)), ey = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)), ez = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Mathf.Repeat(ex * Mathf.Rad2Deg, 360), Mathf.Repeat(ey * Mathf.Rad2Deg, 360), Mathf.Repeat(ez * Mathf.Rad2Deg, 360));
			}
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}
		static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color operator *(Color c, float f) => new Color(c.r * f, c.g * f, c.b * f, c.a * f);
		public override string ToString() => $"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float w, float h) { this.x = x; this.y = y; width = w; height = h; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		public static float Abs(float f) => MathF.Abs(f);
		public static float Sqrt(float f) => MathF.Sqrt(f);
		public static float Round(float f) => MathF.Round(f);
		public static float Clamp(float v, float lo, float hi) => v < lo ? lo : v > hi ? hi : v;
		public static float Repeat(float t, float l) => t - MathF.Floor(t / l) * l;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
		public static float LerpAngle(float a, float b, float t)
		{
			float d = Repeat(b - a, 360);
			return Lerp(a, a + (d > 180 ? d - 360 : d), t);
		}
	}

	public static class Random
	{
		static readonly System.Random r = new();
		public static float Range(float lo, float hi) => lo + (float)r.NextDouble() * (hi - lo);
	}

	public static class Time
	{
		public static float time, deltaTime, fixedDeltaTime = 0.02f, timeScale = 1;
	}

	public static class Application
	{
		public static bool isEditor;
		public static int targetFrameRate = -1;
	}

	public static class QualitySettings { public static int vSyncCount; }
	public static class RenderSettings { public static Color ambientLight; }
	public static class AudioListener { public static bool pause; }
	public static class Debug { public static void Log(object o) => Console.Error.WriteLine(o); }

	public static class GUI
	{
		public static List<string> labels = new();
		public static void Label(Rect r, string s) => labels.Add(s);
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began }
	public struct Touch { public TouchPhase phase; public Vector2 position; }

	/// <summary>Keys, buttons, the mouse and touches, set by the host for the next frame.</summary>
	public static class Input
	{
		public static HashSet<KeyCode> keys = new();
		public static HashSet<string> buttons = new();
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static List<Touch> touches = new();
		internal static void Clear() { keys.Clear(); mouseDown = false; touches.Clear(); }
		public static bool GetKeyDown(KeyCode k) => keys.Contains(k);
		public static bool GetButton(string b) => buttons.Contains(b);
		/// <summary>
		/// The button number is ignored in this stub; Unity reports only the button asked for, with
		/// 0 being the left one.
		/// </summary>
		public static bool GetMouseButtonDown(int b) => mouseDown;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int i) => touches[i];
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float s) => seconds = s;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute { public RequireComponent(Type a, Type b = null) { } }

	public class Material : Object { public Color color = new Color(1, 1, 1); }
	public class Renderer : Component { public Material material = new Material(); }
	public class MeshRenderer : Renderer { }
	public class Light : Behaviour { public Color color = new Color(1, 1, 1); }

	public class AudioSource : Behaviour
	{
		float vol = 1;
		public float pitch = 1;
		public float volume { get => vol; set => vol = Mathf.Clamp(value, 0, 1); }
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 o, Vector3 d) { origin = o; direction = d.normalized; }
	}

	public class Camera : Behaviour
	{
		// A screen of 800 by 600 with a 53 degree vertical field of view.
		const float W = 800, H = 600, F = 600;
		/// <summary>
		/// Takes the first active object tagged MainCamera, even one without a Camera, in which
		/// case it returns null; Unity considers only enabled Camera components.
		/// </summary>
		public static Camera main => Host.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault();
		public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position, transform.rotation * new Vector3((p.x - W / 2) / F, (p.y - H / 2) / F, 1));
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			var l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			return new Vector3(W / 2 + F * l.x / l.z, H / 2 + F * l.y / l.z, l.z);
		}
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1;
		public bool useGravity = true;
		Vector3 dv, dw;
		Vector3 moveBy;
		Quaternion turnBy = Quaternion.identity;
		internal Vector3 before;
		public Quaternion rotation => transform.rotation;
		Vector3 Change(Vector3 f, ForceMode m) => m == ForceMode.Force ? f * (Time.fixedDeltaTime / mass) : m == ForceMode.Acceleration ? f * Time.fixedDeltaTime : m == ForceMode.Impulse ? f / mass : f;
		public void AddForce(Vector3 f, ForceMode m = ForceMode.Force) => dv += Change(f, m);
		public void AddRelativeForce(Vector3 f, ForceMode m = ForceMode.Force) => AddForce(transform.TransformDirection(f), m);
		public void AddTorque(Vector3 t, ForceMode m = ForceMode.Force) => dw += Change(t, m);
		// Kept as a move from where the body is now, so a later teleport of its transform still counts.
		public void MovePosition(Vector3 p) => moveBy = p - transform.position;
		public void MoveRotation(Quaternion q) => turnBy = q * Quaternion.Inverse(rotation);

		internal void Integrate()
		{
			float dt = Time.fixedDeltaTime;
			before = transform.position;
			velocity += dv + (useGravity ? new Vector3(0, -9.81f * dt, 0) : Vector3.zero);
			angularVelocity += dw;
			dv = dw = Vector3.zero;
			transform.position = before + moveBy + velocity * dt;
			transform.rotation = Quaternion.Euler(angularVelocity * (Mathf.Rad2Deg * dt)) * turnBy * transform.rotation;
			moveBy = Vector3.zero;
			turnBy = Quaternion.identity;
		}
	}

	public class FixedJoint : Component
	{
		public Rigidbody connectedBody;
		internal bool held;
		internal Vector3 offset;
		internal Rigidbody body => GetComponentInParent<Rigidbody>();
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);
		internal Rigidbody body => GetComponentInParent<Rigidbody>();
		internal Vector3 Mid => transform.position;
		internal bool Overlaps(Collider o, float e)
		{
			Vector3 d = Mid - o.Mid, s = (size + o.size) / 2;
			return MathF.Abs(d.x) <= s.x + e && MathF.Abs(d.y) <= s.y + e && MathF.Abs(d.z) <= s.z + e;
		}
	}

	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider { }

	public class Collision
	{
		public Collider collider;
		public Transform transform => collider.transform;
		public GameObject gameObject => collider.gameObject;
	}

	public struct RaycastHit { public Collider collider; public float distance; }
	public struct LayerMask { public int value; }

	public static class Physics
	{
		internal static void Step()
		{
			var bodies = Host.comps.OfType<Rigidbody>().Where(b => b.gameObject.activeInHierarchy).ToList();
			var joints = Host.comps.OfType<FixedJoint>().Where(j => j.gameObject.activeInHierarchy && j.connectedBody).ToList();
			foreach (var j in joints)
			{
				Rigidbody a = j.body, b = j.connectedBody;
				if (!j.held) { j.held = true; j.offset = b.transform.position - a.transform.position; }
				// A joint in this stub averages the two velocities by mass, then puts the
				// connected body back at the world offset taken when the joint first acted. That
				// offset does not turn with the bodies and rotation is not held, unlike Unity's
				// FixedJoint.
				a.velocity = b.velocity = (a.velocity * a.mass + b.velocity * b.mass) / (a.mass + b.mass);
			}
			foreach (var j in Host.comps.OfType<FixedJoint>().Except(joints)) j.held = false;
			foreach (var b in bodies) b.Integrate();
			foreach (var j in joints) j.connectedBody.transform.position = j.body.transform.position + j.offset;
			// A body resting on a collider below it is held on top of it and carried along with it.
			var cs = Host.comps.OfType<Collider>().Where(c => !c.isTrigger && c.gameObject.activeInHierarchy).ToList();
			foreach (var b in bodies)
				foreach (var a in cs.Where(c => c.body == b))
					foreach (var u in cs.Where(u => u.body != b && a.Mid.y > u.Mid.y + u.size.y / 2 && a.Overlaps(u, 0)))
					{
						b.transform.position += new Vector3(0, u.Mid.y + u.size.y / 2 - (a.Mid.y - a.size.y / 2), 0);
						if (b.velocity.y < 0) b.velocity.y = 0;
						if (u.body != null) { var d = u.body.transform.position - u.body.before; b.transform.position += new Vector3(d.x, 0, d.z); }
					}
			Host.Contacts();
		}

		public static bool Raycast(Ray r, out RaycastHit hit, float max, int mask)
		{
			hit = default;
			hit.distance = max;
			foreach (var c in Host.comps.OfType<Collider>().Where(c => c.gameObject.activeInHierarchy && (mask & 1 << c.gameObject.layer) != 0))
			{
				float lo = float.NegativeInfinity, hi = max;
				for (int i = 0; i < 3; i++)
				{
					float t1 = (c.Mid[i] - c.size[i] / 2 - r.origin[i]) / r.direction[i], t2 = (c.Mid[i] + c.size[i] / 2 - r.origin[i]) / r.direction[i];
					lo = MathF.Max(lo, MathF.Min(t1, t2)); hi = MathF.Min(hi, MathF.Max(t1, t2));
				}
				if (lo <= hi && lo >= 0 && lo < hit.distance) { hit.collider = c; hit.distance = lo; }
			}
			return hit.collider != null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene asked for last; loading it is the host's part.</summary>
		public static string loading;
		/// <summary>
		/// Only records the name in this stub; nothing is loaded, whereas Unity replaces the scene.
		/// </summary>
		public static void LoadScene(string n) => loading = n;
	}
}
