// Stand-in for the Unity engine (UnityEngine with its UI, Events and SceneManagement parts): no renderer,
// a frame loop with simple trigger contacts, and the members that src/, the example and the tests call.
// Host is not Unity's: it is what the program that runs the game uses to do Unity's part.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal virtual bool Gone => false;

		// A destroyed object, or a component of one, compares equal to null.
		public static bool operator ==(Object a, Object b) => a is null || a.Gone ? b is null || b.Gone : ReferenceEquals(a, b);

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static GameObject Instantiate(GameObject original) => original.Copy(null);

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Copy(null);
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// Here the object compares equal to null at once and leaves the object list at the end of
		/// the frame. In Unity, destruction waits until after the current Update loop.
		/// </summary>
		public static void Destroy(GameObject obj) => obj.destroyed = true;

		public static T[] FindObjectsOfType<T>() where T : Object =>
			Host.objects.Where(o => o.Playing).SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToArray();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal bool destroyed, prefab;
		internal string scene;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			scene = Host.creating ?? SceneManager.GetActiveScene().name;
			Host.objects.Add(this);
		}

		internal override bool Gone => destroyed;

		internal bool Playing => activeSelf && !destroyed && !prefab && (transform.parent is null || transform.parent.gameObject.Playing);

		public void SetActive(bool value) => activeSelf = value;

		public bool CompareTag(string tag) => this.tag == tag;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : Component =>
			GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c is not null);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				Host.Send(behaviour, methodName);
			foreach (Transform child in transform.children.ToList())
				child.gameObject.BroadcastMessage(methodName, options);
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.Playing && o.name == name);

		public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(o => o.Playing && o.tag == tag);

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(parent is null ? name + "(Clone)" : name) { tag = tag, activeSelf = activeSelf };
			copy.transform.position = transform.position;
			if (parent is not null)
				copy.transform.SetParent(parent);
			foreach (Component component in components)
			{
				Component clone = (Component)component.MemberwiseCopy();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
					behaviour.started = false;
				if (clone is UI.Button button)
					button.onClick = new Events.UnityEvent();
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		internal override bool Gone => gameObject.Gone;

		internal object MemberwiseCopy() => MemberwiseClone();

		public bool CompareTag(string tag) => gameObject.CompareTag(tag);

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.time + time));

		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		internal Transform parent;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// Angles simply add up here, with no wrapping; Unity reads eulerAngles back within 0 to
		/// 360.
		/// </summary>
		public void Rotate(Vector3 eulers) => eulerAngles += eulers;

		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			this.parent?.children.Remove(this);
			this.parent = parent;
			parent.children.Add(this);
		}

		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		internal Vector3 force;

		public void AddForce(Vector3 force) => this.force += force;
	}

	public class Collider : Component
	{
		internal float radius = 0.5f;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);

		internal float magnitude => MathF.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Quaternion
	{
		public static Quaternion identity => default;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public static class Time
	{
		/// <summary>
		/// Fixed here; in Unity, deltaTime gives each frame's real length.
		/// </summary>
		public static readonly float deltaTime = 0.02f;
	}

	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();

		public static bool GetKey(string name) => held.Contains(name);

		public static bool GetKeyDown(string name) => down.Contains(name);

		/// <summary>
		/// Keys give -1, 0 or 1 at once here, while Unity smooths keyboard axes toward those values
		/// over several frames.
		/// </summary>
		public static float GetAxis(string axisName) => axisName == "Horizontal" ? Key("right", "d") - Key("left", "a") : Key("up", "w") - Key("down", "s");

		static float Key(string arrow, string letter) => held.Contains(arrow) || held.Contains(letter) ? 1 : 0;
	}

	public static class Application
	{
		public static bool CanStreamedLevelBeLoaded(string levelName) => Host.scenes.Any(s => s.name == levelName);
	}

	/// <summary>
	/// Values live only in memory here and are lost when the process ends; Unity saves them to
	/// disk.
	/// </summary>
	public static class PlayerPrefs
	{
		// A key holds the type it was last set with; a Get of another type answers the default.
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.GetValueOrDefault(key) is int value ? value : defaultValue;

		public static float GetFloat(string key, float defaultValue = 0) => values.GetValueOrDefault(key) is float value ? value : defaultValue;

		public static string GetString(string key, string defaultValue = "") => values.GetValueOrDefault(key) is string value ? value : defaultValue;

		public static void SetInt(string key, int value) => values[key] = value;

		public static void SetFloat(string key, float value) => values[key] = value;

		public static void SetString(string key, string value) => values[key] = value;

		public static void DeleteAll() => values.Clear();
	}

	public static class Host
	{
		internal static List<(string name, Action create)> scenes = new List<(string, Action)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<Action> pending = new List<Action>();
		internal static string creating;
		internal static float time;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>The build's scenes in order, each a name and the code that creates its objects.</summary>
		public static void Build(params (string name, Action create)[] build) => scenes = build.ToList();

		/// <summary>Keeps a prefab and its children out of every scene; its copies are ordinary objects.</summary>
		public static void Prefab(GameObject prefab)
		{
			prefab.prefab = true;
			foreach (Transform child in prefab.transform.children)
				Prefab(child.gameObject);
		}

		/// <summary>The keys held from now on; a key that was not held before is down in the next frame.</summary>
		public static void Hold(params string[] keys)
		{
			Input.down = keys.Except(Input.held).ToHashSet();
			Input.held = keys.ToHashSet();
		}

		/// <summary>Runs one frame of Time.deltaTime.</summary>
		public static void Frame()
		{
			List<MonoBehaviour> fresh = Behaviours().Where(b => !b.started).ToList();
			fresh.ForEach(b => b.started = true);
			fresh.ForEach(b => Send(b, "Awake"));
			fresh.ForEach(b => Send(b, "Start"));
			Behaviours().ForEach(b => Send(b, "FixedUpdate"));
			Physics();
			Behaviours().ForEach(b => Send(b, "Update"));
			time += Time.deltaTime;
			foreach (var invoke in invokes.Where(i => i.due <= time + 0.001f).ToList())
			{
				invokes.Remove(invoke);
				Send(invoke.target, invoke.method);
			}
			Behaviours().ForEach(b => Send(b, "LateUpdate"));
			List<Action> loads = pending.ToList();
			pending.Clear();
			loads.ForEach(load => load());
			objects.RemoveAll(o => o.destroyed);
			Input.down.Clear();
		}

		static List<MonoBehaviour> Behaviours() => objects.Where(o => o.Playing).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		// Messages reach private methods by name; an exception is printed and play goes on, as in Unity.
		internal static void Send(MonoBehaviour behaviour, string method, params object[] args)
		{
			if (!behaviour.gameObject.Playing)
				return;
			try
			{
				behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		/// <summary>
		/// Unlike Unity, there is no gravity, mass, drag or blocking here: bodies move by velocity
		/// and force alone. Any new overlap involving a Rigidbody is reported as OnTriggerEnter,
		/// with no OnTriggerExit and no collision messages.
		/// </summary>
		static void Physics()
		{
			foreach (Rigidbody body in objects.Where(o => o.Playing).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
			{
				body.velocity += body.force * Time.deltaTime;
				body.force = Vector3.zero;
				body.transform.position += body.velocity * Time.deltaTime;
			}
			List<Collider> colliders = objects.Where(o => o.Playing).SelectMany(o => o.components.OfType<Collider>()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.GetComponent<Rigidbody>() is not null || b.GetComponent<Rigidbody>() is not null)
						&& (a.transform.position - b.transform.position).magnitude < a.radius + b.radius)
						now.Add((a, b));
				}
			foreach (var (a, b) in now.Except(touching).ToList())
			{
				a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, "OnTriggerEnter", b));
				b.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, "OnTriggerEnter", a));
			}
			touching = now;
		}

		internal static void Load(string name, LoadSceneMode mode)
		{
			int index = scenes.FindIndex(s => s.name == name);
			if (index < 0)
			{
				Console.Error.WriteLine($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			if (mode == LoadSceneMode.Single)
			{
				objects.ForEach(o => o.destroyed = !o.prefab);
				SceneManager.active = new Scene(name, index);
			}
			creating = name;
			scenes[index].create();
			creating = null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public record struct Scene(string name, int buildIndex);

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		internal static Scene active;

		public static Scene GetActiveScene() => active;

		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Host.pending.Add(() => Host.Load(sceneName, mode));

		/// <summary>
		/// Returns nothing here, whereas Unity returns an AsyncOperation.
		/// </summary>
		public static void UnloadSceneAsync(string sceneName) =>
			Host.pending.Add(() => Host.objects.Where(o => o.scene == sceneName).ToList().ForEach(Object.Destroy));
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		event UnityAction listeners;

		public void AddListener(UnityAction call) => listeners += call;

		public void Invoke() => listeners?.Invoke();
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Button : Component
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}
