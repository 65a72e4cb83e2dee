// Stand-in for the Unity engine, which can't run here: only the parts the scripts, the example and the tests call.
// Host is not the engine's API: it is the engine's side of a run, which the example and the tests drive
// (frames, held keys, the scene asked for).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static object sceneAsked;
		public static bool quit;
		internal static List<GameObject> scene = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();

		class Routine
		{
			public IEnumerator body;
			public float wait;
		}

		/// <summary>Plays one frame of the given length in seconds.</summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			var pending = Scripts().Where(s => !s.started).ToList();
			// OnEnable runs only once, together with Start, on a script's first frame; Unity also
			// calls it each time the object is activated again, which SetActive does not do here.
			foreach (var s in pending) Call(s, "OnEnable");
			foreach (var s in pending) { s.started = true; Call(s, "Start"); }
			var due = routines.ToList();
			foreach (var s in Scripts()) Call(s, "Update");
			foreach (var r in due.Where(routines.Contains))
			{
				r.wait -= Time.deltaTime;
				if (r.wait <= 0) { routines.Remove(r); Resume(r.body); }
			}
		}

		/// <summary>Ends the scene and sets every engine state back to a fresh start.</summary>
		public static void Reset()
		{
			EndScene();
			keys.Clear();
			sceneAsked = null;
			quit = false;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			AudioListener.pause = false;
			PlayerPrefs.values.Clear();
		}

		internal static void EndScene()
		{
			foreach (var o in scene) o.alive = false;
			scene = new List<GameObject>();
			routines.Clear();
		}

		internal static void Resume(IEnumerator body)
		{
			if (body.MoveNext()) routines.Add(new Routine { body = body, wait = body.Current is WaitForSeconds w ? w.seconds : 0 });
		}

		static List<MonoBehaviour> Scripts()
		{
			return scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Call(MonoBehaviour script, string method)
		{
			if (script.gameObject.alive && script.gameObject.activeSelf) script.Receive(method, null);
		}
	}

	public class GameObject
	{
		public string name;
		public readonly Transform transform;
		internal bool alive = true;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive(bool value) { active = value; }

		public static GameObject Find(string name)
		{
			return Host.scene.FirstOrDefault(o => o.active && o.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Calls the method, public or private, on each script of this object that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var s in components.OfType<MonoBehaviour>().ToList()) received |= s.Receive(methodName, value);
			// A method that no script has throws here, whereas Unity's SendMessage logs an error
			// instead.
			if (!received) throw new System.MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Host.Resume(routine); }

		internal bool Receive(string method, object value)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			return true;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition, eulerAngles;
		public string name { get { return gameObject.name; } }
	}

	public class Rigidbody : Component { public bool isKinematic; }

	public class Collider : Component { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() { return string.Format("({0}, {1}, {2})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Host.keys.Contains(key); }
	}

	public static class AudioListener { public static bool pause; }

	public static class Application
	{
		public static void LoadLevel(string name) { Load(name); }
		public static void LoadLevel(int index) { Load(index); }

		static void Load(object level)
		{
			Host.sceneAsked = level;
			Host.EndScene();
		}

		public static void Quit()
		{
			Host.quit = true;
			Debug.Log("Application.Quit: the game quit");
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)System.Math.Floor(f); }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are lost when the process ends, whereas Unity's
		/// PlayerPrefs keeps them on disk.
		/// </summary>
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}
}

namespace UnityEngine.UI
{
	public class Image : Component { public Color color = new Color(1, 1, 1, 1); }
}

// Imported by tk2dScript, nothing of it used.
namespace UnityEngine.SocialPlatforms { }
