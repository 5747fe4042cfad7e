// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems and
// UnityEngine.SceneManagement), with only the members the game's scripts and the player call.
// Nothing is drawn or heard: objects, components, scenes, game time, coroutines, invokes and
// PlayerPrefs do their real work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.copy();
			copy.name += "(Clone)";
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// Takes the object and its children out of the scene; their coroutines and invokes stop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
			{
				gameObject.transform.siblings.Remove(gameObject.transform);
				gameObject.destroy();
			}
		}

		public static Object FindObjectOfType(Type type) => SceneManager.all().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object
	{
		public string tag;
		public bool activeSelf = true;
		public Transform transform;
		internal bool destroyed;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			SceneManager.roots.Add(transform);
		}

		public GameObject gameObject => this;
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Like the tag search, sees only objects active in the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => SceneManager.all().FirstOrDefault(g => g.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => SceneManager.all().Where(g => g.tag == tag).ToArray();

		internal GameObject copy()
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.position = transform.position;
			copy.components.AddRange(components.Skip(1).Select(c => c.copy(copy)));
			foreach (Transform child in transform)
				child.gameObject.copy().transform.SetParent(copy.transform, false);
			return copy;
		}

		internal void destroy()
		{
			destroyed = true;
			foreach (Transform child in transform)
				child.gameObject.destroy();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component copy(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	/// <summary>
	/// Positions are world positions: a parent's move doesn't carry its children.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Transform parent;
		internal List<Transform> children = new List<Transform>();
		internal List<Transform> siblings => parent == null ? SceneManager.roots : parent.children;

		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.GetEnumerator();

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			siblings.Remove(this);
			parent = newParent;
			siblings.Add(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => Time.schedule(this, time, () => call(methodName));

		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)call(methodName));

		/// <summary>
		/// Runs the routine up to its first yield now, and each later part once the time it waits
		/// for has passed.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Time.schedule(this, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine(routine));
		}

		internal object call(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float time;
		static List<(float at, MonoBehaviour owner, Action run)> queue = new List<(float, MonoBehaviour, Action)>();

		internal static void schedule(MonoBehaviour owner, float delay, Action run) => queue.Add((time + delay, owner, run));
		internal static void clear() => queue.Clear();

		/// <summary>
		/// Lets game time pass, running what falls due in time order; an exception is logged, as
		/// the console would show it, and time goes on.
		/// </summary>
		public static void Pass(float seconds)
		{
			float end = time + seconds;
			while (queue.Count > 0 && queue.Min(q => q.at) <= end)
			{
				var next = queue.OrderBy(q => q.at).First();
				queue.Remove(next);
				time = next.at;
				if (!next.owner.gameObject.destroyed)
					try { next.run(); } catch (Exception e) { Debug.Log(e.GetBaseException()); }
			}
			time = end;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public static Color white = new Color(1, 1, 1, 1);
		public override string ToString() => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
	}

	public record struct Color32(byte r, byte g, byte b, byte a)
	{
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180;
		public static float Sin(float f) => MathF.Sin(f);
		public static float Cos(float f) => MathF.Cos(f);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt in the working folder, one "key TAB value" a line, written at each
	/// change.
	/// </summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;
		public static string GetString(string key) => prefs.GetValueOrDefault(key, "");
		public static void SetInt(string key, int value) => SetString(key, value.ToString());
		public static void SetString(string key, string value) { prefs[key] = value; save(); }
		public static void DeleteAll() { prefs.Clear(); save(); }
		static void save() => File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
	}

	public static class Application
	{
		public static event Action quitting;
		public static void Quit() => quitting?.Invoke();
		public static void LoadLevel(string name) => SceneManager.LoadScene(name);
		public static void OpenURL(string url) => Debug.Log("Opening " + url);
	}

	/// <summary>
	/// Loads Resources/PATH.txt from beside the build output; text assets are all the game loads.
	/// </summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object => new TextAsset { text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt")) } as T;
	}

	public class TextAsset : Object { public string text; }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Animator : Behaviour { }
	public class Collider2D : Behaviour { }
	public class SpriteRenderer : Component { public Sprite sprite; }
	public class TextMesh : Component { public string text; }

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => isPlaying = true;
	}
}

namespace UnityEngine.UI
{
	public class Image : Component { public Color color = Color.white; public Sprite sprite; }
	public class Text : Component { public string text; }
	public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current = new EventSystem();
		public GameObject currentSelectedGameObject;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// The scenes of the build by name, each building its objects as its scene file holds them.
		/// </summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<Transform> roots = new List<Transform>();

		/// <summary>
		/// Replaces the open scene, ending its invokes and coroutines, then calls Awake, then Start,
		/// of each MonoBehaviour active in the new one.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			roots.Clear();
			Time.clear();
			scenes[sceneName]();
			List<MonoBehaviour> scripts = all().SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
			scripts.ForEach(s => s.call("Awake"));
			scripts.ForEach(s => s.call("Start"));
		}

		internal static IEnumerable<GameObject> all() => roots.SelectMany(t => active(t.gameObject));
		static IEnumerable<GameObject> active(GameObject g) => g.activeSelf ? g.transform.children.SelectMany(c => active(c.gameObject)).Prepend(g) : Enumerable.Empty<GameObject>();
	}
}
