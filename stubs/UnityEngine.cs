// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): only the members the
// game's scripts call, each doing its real work, and the host class Engine, which loads the scenes,
// runs the frames and sets the input, as the engine's player loop would. Nothing is drawn.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// The host: a registry of scene builders, the frame loop, coroutines, destroys and scene loads.
	/// </summary>
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
			public int frame;
			public bool endOfFrame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<string> loads = new List<string> ();
		internal static double clock, sinceLoad;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<GameObject> destroying = new List<GameObject> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static int frameCount;

		/// <summary>Exceptions thrown by scripts during frames; the engine logs them and goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception> ();

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static IEnumerable<MonoBehaviour> Scripts { get { return objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList (); } }

		public static GameObject Find (string name)
		{
			return objects.FirstOrDefault (o => o.name == name);
		}

		public static T Find<T> () where T : Component
		{
			return objects.Select (o => o.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}

		public static void Register (string scene, Action build)
		{
			scenes[scene] = build;
		}

		/// <summary>Loads a scene at once: every root not kept is destroyed, then the builder runs.</summary>
		public static void Load (string scene)
		{
			Action build;
			if (!scenes.TryGetValue (scene, out build)) {
				Console.Error.WriteLine ("Scene '" + scene + "' couldn't be loaded because it has not been registered");
				return;
			}
			foreach (GameObject o in objects.Where (o => o.parent == null && !o.keep).ToList ())
				Kill (o);
			sinceLoad = 0;
			build ();
		}

		public static void Press (float x, float y)
		{
			Input.mousePosition = new Vector3 (x, y);
			Input.down = true;
		}

		public static void Release (float x, float y)
		{
			Input.mousePosition = new Vector3 (x, y);
			Input.up = true;
		}

		public static void Key (KeyCode key)
		{
			Input.keys.Add (key);
		}

		/// <summary>Runs frames of 1 / Application.targetFrameRate (30 when unset) until seconds of game time passed.</summary>
		public static void Run (float seconds)
		{
			double end = clock + seconds - 1e-6;
			while (clock < end)
				Frame ();
		}

		public static void Frame ()
		{
			Frame (1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30));
		}

		public static void Frame (float dt)
		{
			frameCount++;
			clock += dt;
			sinceLoad += dt;
			Time.deltaTime = dt;
			foreach (MonoBehaviour b in Live ())
				if (!b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					IEnumerator start = Call (b, "Start") as IEnumerator;
					if (start != null)
						StartCoroutine (b, start);
				}
			foreach (MonoBehaviour b in Live ())
				Call (b, "Update");
			Resume (false);
			foreach (MonoBehaviour b in Live ())
				Call (b, "LateUpdate");
			Resume (true);
			foreach (GameObject o in destroying.ToList ())
				Kill (o);
			destroying.Clear ();
			while (loads.Count > 0) {
				string scene = loads[0];
				loads.RemoveAt (0);
				Load (scene);
			}
			Input.down = Input.up = false;
			Input.keys.Clear ();
		}

		static List<MonoBehaviour> Live ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static object Call (MonoBehaviour b, string method)
		{
			if (b.gameObject.destroyed || !b.gameObject.activeInHierarchy || (method != "Start" && method != "Awake" && !b.started))
				return null;
			MethodInfo m;
			if (!methods.TryGetValue ((b.GetType (), method), out m))
				methods[(b.GetType (), method)] = m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				return m == null ? null : m.Invoke (b, null);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
				return null;
			}
		}

		static void Report (Exception e)
		{
			Errors.Add (e);
			Console.Error.WriteLine (e);
		}

		/// <summary>Awake for every component that is now active in the hierarchy and has not woken yet.</summary>
		internal static void Awaken (GameObject o)
		{
			if (!o.activeInHierarchy)
				return;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().Where (b => !b.awoken).ToList ()) {
				b.awoken = true;
				Call (b, "Awake");
			}
			foreach (GameObject child in o.children.ToList ())
				Awaken (child);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			Step (new Routine { owner = owner, body = body });
		}

		static void Step (Routine r)
		{
			routines.Remove (r);
			if (r.owner.gameObject.destroyed)
				return;
			try {
				if (!r.body.MoveNext ())
					return;
			} catch (Exception e) {
				Report (e);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.due = clock + (wait == null ? 0 : wait.seconds);
			r.endOfFrame = r.body.Current is WaitForEndOfFrame;
			r.frame = frameCount;
			routines.Add (r);
		}

		/// <summary>WaitForSeconds and null resume in a later frame once due; WaitForEndOfFrame after LateUpdate.</summary>
		static void Resume (bool endOfFrame)
		{
			foreach (Routine r in routines.ToList ())
				if (r.endOfFrame == endOfFrame && (endOfFrame || (r.frame < frameCount && clock >= r.due - 1e-6)))
					Step (r);
		}

		internal static void Destroy (GameObject o)
		{
			destroying.Add (o);
		}

		static void Kill (GameObject o)
		{
			foreach (GameObject child in o.children.ToList ())
				Kill (child);
			o.destroyed = true;
			objects.Remove (o);
			if (o.parent != null)
				o.parent.children.Remove (o);
		}
	}

	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>An object goes at the frame's end; an asset such as a texture holds nothing to free here.</summary>
		public static void Destroy (Object obj)
		{
			// A Component passed here is ignored, unlike Unity, which removes that component from
			// its GameObject.
			if (obj is GameObject)
				Engine.Destroy ((GameObject)obj);
		}

		/// <summary>
		/// A Component argument throws InvalidCastException in this stub, unlike Unity, which keeps
		/// the component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).keep = true;
		}

		/// <summary>Clones the object, its children and their components as a new root.</summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Clone ();
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awaken (copy);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal readonly List<GameObject> children = new List<GameObject> ();
		internal GameObject parent;
		internal bool keep, destroyed;
		bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform = new Transform ();

		public GameObject (string name)
		{
			this.name = name;
			Attach (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (parent == null || parent.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			active = value;
			Engine.Awaken (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			Attach (c);
			Engine.Awaken (this);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)Search (typeof (T), false);
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			return (T)Search (typeof (T), true);
		}

		public Component GetComponentInChildren (Type type)
		{
			return Search (type, true);
		}

		/// <summary>The object itself is always searched; its children only when they are active, depth first.</summary>
		Component Search (Type type, bool children)
		{
			// Unlike this stub, Unity's GetComponentInChildren returns null when the object itself
			// is inactive.
			Component found = components.FirstOrDefault (type.IsInstanceOfType);
			if (children)
				foreach (GameObject child in this.children.Where (c => c.activeSelf))
					found = found ?? child.Search (type, true);
			return found;
		}

		void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		internal GameObject Clone ()
		{
			GameObject copy = new GameObject (name);
			copy.active = active;
			copy.tag = tag;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Where (c => c != transform))
				copy.Attach (c.Copy ());
			foreach (GameObject child in children)
				child.Clone ().transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			return gameObject.GetComponentInChildren<T> ();
		}

		public Component GetComponentInChildren (Type type)
		{
			return gameObject.GetComponentInChildren (type);
		}

		internal Component Copy ()
		{
			Component c = (Component)MemberwiseClone ();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StartCoroutine (this, routine);
		}

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>World position is the parent's position plus localPosition; rotations compose.</summary>
	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		Quaternion pose = Quaternion.identity;

		/// <summary>A rotation set after a clip replaces the pose that the clip left.</summary>
		public Quaternion localRotation {
			get { return pose; }
			set {
				pose = value;
				Animation animation = gameObject.GetComponent<Animation> ();
				if (animation != null)
					animation.lastPlayed = null;
			}
		}

		public Transform parent {
			get { return gameObject.parent == null ? null : gameObject.parent.transform; }
			// The child keeps its localPosition here, unlike Unity's parent setter, which keeps
			// the world position and recomputes the local one.
			set {
				if (gameObject.parent != null)
					gameObject.parent.children.Remove (gameObject);
				gameObject.parent = value == null ? null : value.gameObject;
				if (value != null)
					value.gameObject.children.Add (gameObject);
			}
		}

		public Vector3 position {
			// The parent's rotation is not applied, unlike Unity, which rotates localPosition by
			// it. So zoom under the 30-degree pivot stays straight behind it here.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set {
				Quaternion p = parent == null ? Quaternion.identity : parent.rotation;
				localRotation = new Quaternion (-p.x, -p.y, -p.z, p.w) * value;
			}
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value.x, value.y, value.z); }
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y); } }

		public void Normalize ()
		{
			float m = magnitude;
			this = m > 1e-5f ? new Vector2 (x / m, y / m) : new Vector2 ();
		}

		public static Vector2 operator - (Vector2 a, Vector2 b)
		{
			return new Vector2 (a.x - b.x, a.y - b.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this (x, y, 0)
		{
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public void Normalize ()
		{
			float m = magnitude;
			this = m > 1e-5f ? this * (1 / m) : new Vector3 ();
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		/// <summary>Turns about z first, then x, then y, as Unity does.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return Turn (0, 1, 0, y) * Turn (1, 0, 0, x) * Turn (0, 0, 1, z);
		}

		static Quaternion Turn (float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (half));
		}

		/// <summary>Read back in the same Z-X-Y order, each angle in 0..360.</summary>
		public Vector3 eulerAngles {
			get {
				double sy = 2 * (w * y + x * z), cy = 1 - 2 * (x * x + y * y);
				double ex = Math.Atan2 (2 * (w * x - y * z), Math.Sqrt (sy * sy + cy * cy));
				double ey = Math.Atan2 (sy, cy);
				double ez = Math.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
			set { this = Euler (value.x, value.y, value.z); }
		}

		static float Degrees (double radians)
		{
			float d = (float)(radians * 180 / Math.PI);
			return d < 0 ? d + 360 : d;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	/// <summary>Only passed to ReadPixels, which reads a blank screen whatever the region.</summary>
	public struct Rect
	{
		public Rect (float x, float y, float width, float height)
		{
		}
	}

	public static class Mathf
	{
		public static int FloorToInt (float f)
		{
			return (int)Math.Floor (f);
		}

		/// <summary>A critically damped spring toward target over Time.deltaTime; it never overshoots.</summary>
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime)
		{
			float dt = Time.deltaTime;
			float omega = 2 / Math.Max (0.0001f, smoothTime);
			float k = omega * dt;
			float decay = 1 / (1 + k + 0.48f * k * k + 0.235f * k * k * k);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * dt;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			float output = target + (change + temp) * decay;
			if (target - current > 0 == output > target) {
				output = target;
				currentVelocity = 0;
			}
			return output;
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();

		public static int Range (int min, int max)
		{
			return max <= min ? min : generator.Next (min, max);
		}
	}

	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { O = 111 }

	public enum TextureFormat { RGB24 = 3 }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	/// <summary>Set by the host between frames; a press, release or key lasts for the next frame only.</summary>
	public static class Input
	{
		internal static bool down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static Vector3 mousePosition, acceleration;
		public static DeviceOrientation deviceOrientation;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index)
		{
			return touches[index];
		}

		public static bool GetButtonDown (string buttonName)
		{
			return buttonName == "Fire1" && down;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && up;
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keys.Contains (key);
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.clock; } }

		public static float deltaTime { get; internal set; }

		public static float timeSinceLevelLoad { get { return (float)Engine.sinceLoad; } }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		public static bool isPlaying { get { return true; } }

		public static string dataPath { get { return Directory.GetCurrentDirectory () + "/Assets"; } }
	}

	public static class Screen
	{
		public static int width = 640, height = 960;
	}

	/// <summary>Kept in PlayerPrefs.txt in the working directory, one "key TAB value" a line.</summary>
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if (values == null)
					values = File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('\t', 2)).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();
				return values;
			}
		}

		/// <summary>
		/// Each set rewrites the file at once, unlike Unity, which writes PlayerPrefs on Save or on
		/// quit.
		/// </summary>
		static void Set (string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines (path, values.Select (p => p.Key + "\t" + p.Value));
		}

		public static void SetInt (string key, int value)
		{
			Set (key, value.ToString (CultureInfo.InvariantCulture));
		}

		public static void SetFloat (string key, float value)
		{
			Set (key, value.ToString ("R", CultureInfo.InvariantCulture));
		}

		public static void SetString (string key, string value)
		{
			Set (key, value);
		}

		public static int GetInt (string key)
		{
			int v;
			return Values.ContainsKey (key) && int.TryParse (values[key], NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
		}

		public static float GetFloat (string key)
		{
			float v;
			return Values.ContainsKey (key) && float.TryParse (values[key], NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0;
		}

		public static string GetString (string key)
		{
			return Values.ContainsKey (key) ? values[key] : "";
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
			File.WriteAllText (path, "");
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
	}

	/// <summary>An orthographic camera looking along +z.</summary>
	public sealed class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main { get { return Engine.objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); } }

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		/// <summary>
		/// The camera's rotation is ignored and the ray always points along +z, unlike Unity, which
		/// turns the ray with the camera and also supports perspective.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 pos)
		{
			Vector3 offset = new Vector3 (pos.x - Screen.width / 2f, pos.y - Screen.height / 2f) * UnitsPerPixel;
			return new Ray (transform.position + offset, new Vector3 (0, 0, 1));
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 offset = position - transform.position;
			return new Vector3 (offset.x / UnitsPerPixel + Screen.width / 2f, offset.y / UnitsPerPixel + Screen.height / 2f, offset.z);
		}
	}

	/// <summary>A box of size centred on its object.</summary>
	public sealed class BoxCollider : Component
	{
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public static class Physics
	{
		/// <summary>The nearest active collider that a ray along +z (as ScreenPointToRay makes) crosses.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			float nearest = float.MaxValue;
			foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy)) {
				BoxCollider box = o.GetComponent<BoxCollider> ();
				if (box == null)
					continue;
				// The ray's direction, the box's rotation and any collider type other than
				// BoxCollider are ignored. A ray starting inside a box hits it at the origin,
				// unlike Unity, whose raycasts skip colliders they start in.
				Vector3 c = o.transform.position, half = box.size * 0.5f, o0 = ray.origin;
				float front = Math.Max (c.z - half.z, o0.z);
				if (Math.Abs (o0.x - c.x) <= half.x && Math.Abs (o0.y - c.y) <= half.y && c.z + half.z >= o0.z && front - o0.z < nearest) {
					nearest = front - o0.z;
					hitInfo.transform = o.transform;
					hitInfo.point = new Vector3 (o0.x, o0.y, front);
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class Texture : Object
	{
	}

	public sealed class Material : Object
	{
		public Texture mainTexture;
	}

	public sealed class Renderer : Component
	{
		public Material material;
	}

	public sealed class Texture2D : Texture
	{
		readonly int width, height;
		readonly byte[] pixels;

		public Texture2D (int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		/// <summary>Nothing is drawn, so the screen read is blank (black).</summary>
		public void ReadPixels (Rect source, int destX, int destY)
		{
			Array.Clear (pixels);
		}

		public void Apply ()
		{
		}

		/// <summary>An 8-bit RGB PNG, rows top first.</summary>
		public byte[] EncodeToPNG ()
		{
			MemoryStream image = new MemoryStream ();
			using (ZLibStream z = new ZLibStream (image, CompressionLevel.Optimal, true))
				for (int row = height - 1; row >= 0; row--) {
					z.WriteByte (0);
					z.Write (pixels, row * width * 3, width * 3);
				}
			byte[] header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian (header, width);
			BinaryPrimitives.WriteInt32BigEndian (header.AsSpan (4), height);
			header[8] = 8;
			header[9] = 2;
			MemoryStream png = new MemoryStream ();
			png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk (png, "IHDR", header);
			Chunk (png, "IDAT", image.ToArray ());
			Chunk (png, "IEND", new byte[0]);
			return png.ToArray ();
		}

		static void Chunk (Stream png, string type, byte[] data)
		{
			byte[] body = Encoding.ASCII.GetBytes (type).Concat (data).ToArray ();
			byte[] number = new byte[4];
			BinaryPrimitives.WriteInt32BigEndian (number, data.Length);
			png.Write (number);
			png.Write (body);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
			}
			BinaryPrimitives.WriteUInt32BigEndian (number, ~crc);
			png.Write (number);
		}
	}

	public sealed class AnimationClip : Object
	{
		public float length;
	}

	/// <summary>Plays nothing; it remembers the last clip asked for, until a rotation set on its transform replaces that pose.</summary>
	public sealed class Animation : Component
	{
		public AnimationClip clip;
		public string lastPlayed;

		/// <summary>
		/// This returns true for any name, even one with no clip, unlike Unity, which returns false
		/// when the animation can't be played.
		/// </summary>
		public bool Play (string animation)
		{
			lastPlayed = animation;
			return true;
		}
	}

	public sealed class AudioSource : Component
	{
		/// <summary>
		/// No clip is played; only the object's name is printed, and only while
		/// AudioListener.volume is not zero.
		/// </summary>
		public void Play ()
		{
			if (AudioListener.volume != 0)
				Console.WriteLine ("sound: " + name);
		}
	}

	public sealed class AudioListener : Component
	{
		public static float volume = 1;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame
	{
	}

	public sealed class RangeAttribute : Attribute
	{
		public RangeAttribute (float min, float max)
		{
		}
	}

	public sealed class HideInInspector : Attribute
	{
	}

	public sealed class ExecuteInEditMode : Attribute
	{
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>A load happens at the end of the frame.</summary>
	public static class SceneManager
	{
		public static void LoadScene (string sceneName)
		{
			Engine.loads.Add (sceneName);
		}

		/// <summary>
		/// This returns nothing and the load completes at the end of the current frame, unlike
		/// Unity, which returns an AsyncOperation that can finish over later frames.
		/// </summary>
		public static void LoadSceneAsync (string sceneName)
		{
			Engine.loads.Add (sceneName);
		}
	}
}
