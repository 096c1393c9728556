// Stand-in for the Unity engine (4.x era API): not a rebuilt engine, only the members the game's
// scripts call, run the way the engine runs them. Host is the side that the start program and the
// tests drive: frames, the pointer, collisions, resources and the scene builder.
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

		// Clones the prefab's components and their fields into the scene
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Children are not copied and component fields pointing into the prefab keep pointing
			// there, unlike Unity, which clones the whole hierarchy and redirects those
			// references; anything but a GameObject throws here.
			GameObject from = (GameObject)original, clone = new GameObject(from.name + "(Clone)");
			clone.tag = from.tag;
			foreach (Component c in from.components.Skip(1))
				clone.components.Add(c.CopyTo(clone));
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.Sync();
			return clone;
		}

		public static void Destroy (Object obj)
		{
			Component c = obj as Component;
			// The object goes at once here, while Unity delays destruction until after the current
			// Update loop.
			if (c == null)
				((GameObject)obj).Remove();
			else if (c.gameObject.components.Remove(c))
				c.Sync();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene = true;

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.scene.Add(this);
		}

		public bool activeSelf { get; private set; }
		public bool activeInHierarchy { get { return inScene && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GameObject gameObject { get { return this; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent (string className)
		{
			return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			c.Sync();
			return c;
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			foreach (GameObject g in Tree().ToList()) g.Sync();
		}

		// Calls the method, private ones too, on every script of the object
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				c.Call(methodName, value == null ? new object[0] : new[] { value });
		}

		// Finds active objects only, as the engine does
		public static GameObject Find (string name)
		{
			return Host.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		internal void Sync ()
		{
			foreach (Component c in components.ToArray()) c.Sync();
		}

		internal IEnumerable<GameObject> Tree ()
		{
			return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));
		}

		internal void Remove ()
		{
			foreach (GameObject g in Tree().ToList())
			{
				g.inScene = false;
				g.Sync();
				Host.scene.Remove(g);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool live, awoken, started;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }

		internal Component CopyTo (GameObject to)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = to;
			c.live = c.awoken = c.started = false;
			return c;
		}

		// Awake and OnEnable when the script starts life on an active object, OnDisable when it leaves it
		internal void Sync ()
		{
			bool on = gameObject.activeInHierarchy && !Host.building && gameObject.components.Contains(this);
			if (on == live) return;
			live = on;
			if (on && !awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (on) Call("OnEnable");
			else
			{
				Call("OnDisable");
				Host.routines.RemoveAll(r => r.owner == this);
			}
		}

		// A script's exception is written to the log and the frame goes on
		internal void Call (string method, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				if (m != null) m.Invoke(this, args);
			}
			catch (TargetInvocationException e)
			{
				Host.Log(e.InnerException);
			}
		}
	}

	// A disabled script gets no Start, Update or OnGUI
	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message) { Debug.Log(message); }

		public void StartCoroutine (IEnumerator routine)
		{
			Host.Routine r = new Host.Routine { owner = this, it = routine };
			// Nothing is returned, unlike Unity's Coroutine; a routine started in Start or Update
			// that yields anything but WaitForSeconds resumes later in the same frame, and a
			// yielded coroutine is not waited for.
			if (r.Step()) Host.routines.Add(r);
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));
		}

		public void Invoke (string methodName, float time) { StartCoroutine(Delayed(methodName, time)); }

		IEnumerator Delayed (string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Call(methodName);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null) up.children.Remove(this);
				up = value;
				if (value != null) value.children.Add(this);
			}
		}

		// The parent's position and rotation add to the local ones; scale is not modelled
		public Vector3 position
		{
			// The parent's rotation does not turn the local offset here, unlike Unity, which
			// rotates localPosition by the parent before adding it.
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { Quaternion p = up == null ? Quaternion.identity : up.rotation; localRotation = new Quaternion(-p.x, -p.y, -p.z, p.w) * value; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public void Rotate (Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
	}

	public struct Vector2
	{
		public float x, y;
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 { x = v.x, y = v.y }; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString () { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			double h = angle * Math.PI / 360;
			float s = (float)Math.Sin(h) / axis.magnitude;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}

		// The engine's order: z first, then x, then y
		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1;
			double angle = Math.Acos(Math.Min(1, dot * sign));
			float sa = 1 - t, sb = t * sign;
			if (angle > 0.001)
			{
				sa = (float)(Math.Sin((1 - t) * angle) / Math.Sin(angle));
				sb = (float)(Math.Sin(t * angle) / Math.Sin(angle)) * sign;
			}
			return new Quaternion(a.x * sa + b.x * sb, a.y * sa + b.y * sb, a.z * sa + b.z * sb, a.w * sa + b.w * sb);
		}

		public override string ToString () { return string.Format("({0:F2}, {1:F2}, {2:F2}, {3:F2})", x, y, z, w); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float PingPong (float t, float length)
		{
			t %= 2 * length;
			return length - Math.Abs(t < 0 ? t + length : t - length);
		}

		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
	}

	// Scaled time: the host's frames advance it by their length times timeScale
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Input
	{
		internal static bool up;
		public static Vector3 mousePosition;
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject g = Host.scene.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy);
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// The position is ignored and the ray is empty, unlike Unity, which casts from the camera
		/// through that screen point.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position) { return new Ray(); }
	}

	public struct Ray { }

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// Hits the non-GUI object that the host put under the pointer
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			GameObject g = Host.Pointed();
			hitInfo = new RaycastHit { transform = g == null || g.guiTexture != null ? null : g.transform };
			return hitInfo.transform != null;
		}
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUILayer : Behaviour
	{
		// Answers the GUI element under the pointer
		public GUIElement HitTest (Vector3 screenPosition)
		{
			GameObject g = Host.Pointed();
			// The screen position is ignored, unlike Unity, which tests the elements' rectangles
			// at that point.
			return g == null ? null : g.guiTexture;
		}
	}

	public static class GUI
	{
		// True once, on the release over the button's label
		public static bool Button (Rect position, string text)
		{
			Host.labels.Add(text);
			// The rectangle is ignored and the button is matched by its label, unlike Unity, which
			// tests the click against the rectangle.
			return Input.up && Host.pointer == text;
		}
	}

	public class GUIStyle { }

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in Host.prefs for the run and are never saved, unlike Unity, which
		/// keeps them between runs.
		/// </summary>
		public static int GetInt (string key) { object v; return Host.prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt (string key, int value) { Host.prefs[key] = value; }
		public static string GetString (string key) { object v; return Host.prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString (string key, string value) { Host.prefs[key] = value; }
	}

	public static class Resources
	{
		public static Object Load (string path)
		{
			Object asset;
			Host.assets.TryGetValue(path, out asset);
			return asset;
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Only the clip's name is written; nothing plays, where Unity creates a temporary source
		/// at the position.
		/// </summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume = 1) { Debug.Log("sound: " + clip.name); }
	}

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Sprite : Object
	{
		public Texture2D texture;
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>
		/// Mode and mass are ignored and nothing moves the body, unlike Unity, where an impulse
		/// changes velocity by force over mass and the physics step moves it.
		/// </summary>
		public void AddForce (Vector3 force, ForceMode mode) { velocity = velocity + force; }
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Always LinuxPlayer here, whatever machine runs it.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		// Takes effect at the end of the frame
		public static void LoadLevel (string name) { Host.load = name; }
	}

	// The phone's Java side: writes the call it would make
	public class AndroidJavaClass
	{
		readonly string className;
		public AndroidJavaClass (string className) { this.className = className; }
		public void CallStatic (string methodName, params object[] args) { Debug.Log("java: " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
	}

	// The host's side of the engine, for the start program and the tests
	public static class Host
	{
		public class Routine
		{
			public Component owner;
			public IEnumerator it;
			public float wake;

			// Runs to the next yield; false once the routine has ended
			public bool Step ()
			{
				try
				{
					if (!it.MoveNext()) return false;
				}
				catch (Exception e)
				{
					Log(e);
					return false;
				}
				WaitForSeconds w = it.Current as WaitForSeconds;
				wake = Time.time + (w == null ? 0 : w.seconds);
				return true;
			}
		}

		public static readonly List<GameObject> scene = new List<GameObject>();
		public static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly HashSet<string> labels = new HashSet<string>();
		internal static bool building;
		internal static string load, pointer;

		// Builds the named scene's objects; they come to life once it returns
		public static Action<string> BuildScene;

		// One frame: Start, Update, coroutines, OnGUI, then a pending level load
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Each("Start", c => !c.started && (c.started = true));
			Each("Update", c => c.started);
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.wake <= Time.time + 0.001f && !r.Step()) routines.Remove(r);
			labels.Clear();
			Each("OnGUI", c => c.started);
			Input.up = false;
			pointer = null;
			if (load == null) return;
			string name = load;
			Clear();
			Application.loadedLevelName = name;
			building = true;
			BuildScene(name);
			building = false;
			foreach (GameObject g in scene.ToArray()) g.Sync();
		}

		static void Each (string method, Func<Component, bool> due)
		{
			foreach (Component c in scene.ToArray().SelectMany(g => g.components.ToArray()))
				if (c.live && (c as Behaviour)?.enabled != false && due(c)) c.Call(method);
		}

		// Puts the named object, or an OnGUI button's label, under the pointer and releases the button
		// for the next frame; false when there is no such thing
		public static bool Click (string name)
		{
			if (name != null && GameObject.Find(name) == null && !labels.Contains(name)) return false;
			pointer = name;
			Input.up = true;
			return true;
		}

		internal static GameObject Pointed () { return pointer == null ? null : GameObject.Find(pointer); }

		public static void Collide (GameObject a, GameObject b)
		{
			a.SendMessage("OnCollisionEnter", new Collision { gameObject = b });
			b.SendMessage("OnCollisionEnter", new Collision { gameObject = a });
		}

		// message is OnTriggerEnter or OnTriggerExit
		public static void Trigger (GameObject a, GameObject b, string message)
		{
			a.SendMessage(message, new Collider { gameObject = b });
			b.SendMessage(message, new Collider { gameObject = a });
		}

		// An asset for Resources.Load; a GameObject becomes a prefab, outside the scene
		public static void Register (Object asset)
		{
			assets[asset.name] = asset;
			GameObject g = asset as GameObject;
			if (g != null) g.Remove();
		}

		public static void Reset ()
		{
			Clear();
			prefs.Clear();
			assets.Clear();
			labels.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Application.loadedLevelName = null;
		}

		static void Clear ()
		{
			load = null;
			foreach (GameObject g in scene.ToArray())
				if (g.inScene && g.transform.parent == null) g.Remove();
			routines.Clear();
		}

		internal static void Log (Exception e) { Debug.Log(e.GetType().Name + ": " + e.Message); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>
	/// No members here, unlike Unity's interface.
	/// </summary>
	public interface ISocialPlatform { }
}
