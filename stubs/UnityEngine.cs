// Stand-in for the Unity 4 engine (UnityEngine): a plain stand-in, written from this game's calls, that lets
// its scripts run in a console host. Nothing is drawn and no physics runs; PlayerLoop runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		/// <summary>
		/// Any index other than 0 or 1 gives z here, while Unity's Vector3 indexer throws for an
		/// index outside 0 to 2.
		/// </summary>
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public static Vector4 zero { get { return new Vector4(); } }
	}

	public struct Quaternion
	{
		/// <summary>
		/// Only the Euler angles are kept, exactly as given, so they are never wrapped into 0 to
		/// 360 as Unity's eulerAngles are: a turn to 360 reads 360 here and 0 in Unity.
		/// </summary>
		public Vector3 eulerAngles;
		public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
		public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
		public override string ToString() { return eulerAngles.ToString(); }
	}

	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		public override string ToString() { return name; }

		/// <summary>
		/// Removal is immediate, taking the object and every object below it out of the loop at
		/// once, whereas Unity destroys at the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
				PlayerLoop.objects.RemoveAll(o => PlayerLoop.Under(o.transform, go.transform));
			else if (obj != null)
				((Component)obj).gameObject.components.Remove((Component)obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public static GameObject Find(string name)
		{
			return PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string className)
		{
			return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null));
		}

		Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			PlayerLoop.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
		public Component GetComponent(string className) { return components.FirstOrDefault(c => c.GetType().Name == className); }

		// Calls the method of that name on every component that has one, public or not.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == (value == null ? 0 : 1));
				if (m == null)
					continue;
				received = true;
				object[] args = value == null ? null : new[] { Convert.ChangeType(value, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
				object result = PlayerLoop.Invoke(c, m, args);
				if (result is IEnumerator && c is MonoBehaviour)
					((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			}
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public Collider collider { get { return gameObject.collider; } }
		public Component GetComponent(string className) { return gameObject.GetComponent(className); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { PlayerLoop.Run(this, routine); }
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation;

		/// <summary>
		/// Only the parent's position is added, while Unity also applies the parent's rotation and
		/// scale.
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 eulerAngles { get { return localRotation.eulerAngles; } }
		/// <summary>
		/// Adds the angles to the stored Euler angles, while Unity composes a quaternion rotation,
		/// which gives other angles once more than one axis turns.
		/// </summary>
		public void Rotate(float x, float y, float z) { localRotation = Quaternion.Euler(eulerAngles + new Vector3(x, y, z)); }
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass, velocity;
		public float mass = 1;
	}

	public struct Bounds
	{
		public Vector3 center, extents;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

		// Strictly inside, so that empty bounds hold nothing.
		public bool Contains(Vector3 point)
		{
			return Math.Abs(point.x - center.x) < extents.x && Math.Abs(point.y - center.y) < extents.y && Math.Abs(point.z - center.z) < extents.z;
		}

		public bool IntersectRay(Ray ray, out float distance)
		{
			float near = float.MinValue, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i] - center[i], d = ray.direction[i], e = extents[i];
				if (d == 0)
				{
					if (Math.Abs(o) > e)
						near = float.MaxValue;
					continue;
				}
				float t1 = (-e - o) / d, t2 = (e - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far && far >= 0;
		}
	}

	public class Collider : Behaviour
	{
		public Bounds bounds { get { return enabled ? new Bounds(transform.position, Size()) : new Bounds(); } }
		internal virtual Vector3 Size() { return Vector3.zero; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size;
		internal override Vector3 Size() { return size; }
	}

	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque, rpm;
	}

	public struct WheelHit
	{
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest enabled collider of an active object that the ray meets.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue, distance;
			foreach (Collider c in PlayerLoop.Enabled<Collider>())
				if (c.bounds.IntersectRay(ray, out distance) && distance < best)
				{
					best = distance;
					hit.collider = c;
				}
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera[] allCameras
		{
			get { return PlayerLoop.Enabled<Camera>().ToArray(); }
		}

		// Screen pixels are taken as world units: the ray starts at the camera's depth and looks along +z.
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1)); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape }
	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// Set by the host. A button's Down and Up, a key, and a touch's Began and Ended hold for one frame.
	public static class Input
	{
		public static Vector3 mousePosition, acceleration;
		public static bool mouseHeld, mouseDown, mouseUp;
		public static List<Touch> touches = new List<Touch>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		internal static void EndFrame()
		{
			mouseDown = mouseUp = false;
			keys.Clear();
			touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touches.Count; i++)
				if (touches[i].phase == TouchPhase.Began)
					touches[i] = new Touch { position = touches[i].position, phase = TouchPhase.Stationary };
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel;

		public static void LoadLevel(int index) { PlayerLoop.pendingLevel = index; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { PlayerLoop.quit = true; Console.WriteLine("Application.Quit"); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public class AudioClip : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public static class Resources
	{
		// A file Resources/<path>.* in the app's folder, loaded as the type asked for.
		public static Object Load(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(dir) || Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Length == 0)
				return null;
			// Unity loads the asset's data, but here an empty object of the asked type, named
			// after the file, stands in whenever any file of that name exists.
			Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = Path.GetFileName(path);
			return asset;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true, loop;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Nothing plays: isPlaying turns true whenever a clip is set and stays so until Stop, even
		/// where Unity would end a non-looping clip, and PlayDelayed ignores its delay.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void PlayDelayed(float delay) { Play(); }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Animation : Behaviour
	{
		public string playing;

		public void Play(string animation) { playing = animation; }
	}

	public static class Time
	{
		public static float timeScale = 1, time;
		internal static float levelLoadTime;

		/// <summary>
		/// A fixed 1/30 s per frame, scaled by timeScale, so 30 frames are one second at timeScale
		/// 1 and no time passes at timeScale 0, while Unity measures the real frame time.
		/// </summary>
		public static float deltaTime { get { return timeScale / 30f; } }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WWW
	{
		public static string EscapeURL(string s) { return System.Web.HttpUtility.UrlEncode(s); }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The engine's player loop, driven by the host: Start once and Update on every enabled MonoBehaviour of an
	// active object, coroutines, and a level load at the end of the frame through the host's scene builder.
	public static class PlayerLoop
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<int> sceneBuilder;
		public static bool quit;
		internal static int pendingLevel = -1;
		static int frame;
		static List<Routine> routines = new List<Routine>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
		}

		public static void Frame()
		{
			frame++;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in scripts)
				if (!b.started && Live(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in scripts)
				if (Live(b))
					Call(b, "Update");
			foreach (Routine r in routines.ToArray())
				if (!objects.Contains(r.owner.gameObject))
					routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.until && !Step(r))
					routines.Remove(r);
			Input.EndFrame();
			if (pendingLevel >= 0)
			{
				objects.Clear();
				routines.Clear();
				Application.loadedLevel = pendingLevel;
				pendingLevel = -1;
				Time.levelLoadTime = Time.time;
				Debug.Log("Loaded level " + Application.loadedLevel);
				sceneBuilder(Application.loadedLevel);
			}
		}

		static bool Live(MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy && b.gameObject.components.Contains(b) && objects.Contains(b.gameObject);
		}

		// The enabled components of a kind on objects active with all their parents.
		internal static IEnumerable<T> Enabled<T>() where T : Behaviour
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).Where(c => c.enabled);
		}

		internal static bool Under(Transform t, Transform ancestor)
		{
			for (; t != null; t = t.parent)
				if (t == ancestor)
					return true;
			return false;
		}

		internal static void Call(Component c, string methodName)
		{
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null)
				Invoke(c, m, null);
		}

		// An exception in a script is printed and the loop goes on.
		internal static object Invoke(Component c, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
				return null;
			}
		}

		// A coroutine runs to its first yield at once, then resumes on a later frame or when its wait is over.
		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r))
				routines.Add(r);
		}

		static bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				return false;
			}
			// Only WaitForSeconds delays the routine; any other yielded value, a nested coroutine
			// too, resumes it next frame, whereas Unity waits for a nested coroutine to finish.
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
			r.frame = frame;
			return true;
		}
	}
}
