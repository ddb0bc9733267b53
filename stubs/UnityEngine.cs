// Stand-in for the Unity engine: only the members this project calls, plus Engine, the engine's
// loop, which a host drives by loading a scene and running frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.UI { }

namespace UnityEngine {

	public class Object { public string name; }

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name, Transform parent = null) {
			this.name = name;
			transform = new Transform { gameObject = this, parent = parent };
			Engine.objects.Add(this);
		}
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Awake runs at once here even when the object or a parent is inactive, unlike Unity,
		/// which delays Awake until the object first becomes active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake");
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}
	public class Transform : Component {
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}
	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal void Call(string message) =>
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
		internal readonly List<(IEnumerator routine, float due)> coroutines = new();
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext())
				coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
		public void StopAllCoroutines() => coroutines.Clear();
	}
	public class Collider : Component { public bool enabled = true; }
	public class Camera : Behaviour { }
	public class Sprite : Object { }
	public class Animator : Behaviour {
		public void SetTrigger(string trigger) => Debug.Log(gameObject.name + " animator trigger " + trigger);
	}
	public class AudioClip : Object { }
	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) => Debug.Log("sound " + clip.name);
	}
	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class TextAsset : Object { public string text; }

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}
	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public enum KeyCode { None, Escape }
	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class Screen { public static int sleepTimeout; }
	public static class Time { public static float time, deltaTime; }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	/// <summary>held and mouseDown are set by the host for the coming frame.</summary>
	public static class Input {
		public static KeyCode held, last;
		public static bool mouseDown;
		public static bool GetKey(KeyCode key) => key == held;
		public static bool GetKeyDown(KeyCode key) => key == held && key != last;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
	}

	/// <summary>Preferences kept as key=value lines in a file in the working folder.</summary>
	public static class PlayerPrefs {
		public const string file = "playerprefs.txt";
		static Dictionary<string, string> Read() => File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();
		public static string GetString(string key) => Read().GetValueOrDefault(key, "");
		public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;
		public static void SetInt(string key, int value) => SetString(key, value.ToString());
		/// <summary>
		/// Each set rewrites the file at once, unlike Unity, which keeps changes in memory until
		/// Save or quit.
		/// </summary>
		public static void SetString(string key, string value) {
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources {
		public static T Load<T>(string path) where T : TextAsset, new() =>
			new T { name = path, text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt")) };
	}

	public static class Application {
		/// <summary>
		/// Always 0 in this stub, whatever scene is loaded, unlike Unity, which gives the index of
		/// the loaded scene.
		/// </summary>
		public static int loadedLevel => 0;
		public static void OpenURL(string url) => Debug.Log("open " + url);
		/// <summary>
		/// The level argument is ignored and Engine rebuilds its one scene, whereas Unity loads the
		/// scene with the given index.
		/// </summary>
		public static void LoadLevel(int level) => Engine.reload = true;
	}

	/// <summary>The engine's loop. LoadLevel rebuilds the scene at a frame's start or end; statics survive.</summary>
	public static class Engine {
		public const float step = 0.1f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		static Action build;
		internal static bool reload;

		public static void Load(Action scene) {
			build = scene;
			reload = true;
			Settle();
		}

		static void Settle() {
			if (!reload) return;
			reload = false;
			objects.Clear();
			build();
		}

		static IEnumerable<MonoBehaviour> Behaviours() => objects.ToArray()
			.SelectMany(o => o.components.ToArray().OfType<MonoBehaviour>())
			.Where(b => !reload && b.enabled && b.gameObject.activeInHierarchy);

		public static void Frame() {
			Settle();
			Time.deltaTime = step;
			Time.time += step;
			foreach (var b in Behaviours().Where(b => !b.started)) { b.started = true; b.Call("Start"); }
			foreach (var b in Behaviours()) b.Call("Update");
			foreach (var b in Behaviours())
				foreach (var c in b.coroutines.ToArray()) {
					if (reload || c.due > Time.time + step / 2) continue;
					b.coroutines.Remove(c);
					b.StartCoroutine(c.routine);
				}
			Input.last = Input.held;
			Settle();
		}

		public static void Run(float seconds) {
			for (int i = 0; i < Math.Round(seconds / step); i++) Frame();
		}
	}
}
