// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the members that
// the scripts, the example and the tests call. No rendering, physics or scene files: the host builds the scene in
// code, runs it with Engine.Run and delivers triggers and button presses with SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Destroys at once, unlike Unity, which delays destruction until after the current Update
		/// loop.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o)
				o.Kill();
		}

		internal virtual void Kill()
		{
			destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool CompareTag(string tag) => this.tag == tag;

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>
		/// Awake and Start wait for the next Engine.Frame, unlike Unity, which calls Awake inside
		/// AddComponent on an active object.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component component in components.ToList())
					received |= component.Call(methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal override void Kill()
		{
			base.Kill();
			scene.Remove(this);
			transform.SetParent(null);
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Kill();
			foreach (Component component in components)
				component.Kill();
		}
	}

	public class Component : Object
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool awoken;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public bool CompareTag(string tag) => gameObject.CompareTag(tag);

		// Calls the method of that name, public or private, as Unity calls its messages; false when there is none.
		internal bool Call(string methodName, object value = null)
		{
			if (!methods.TryGetValue((GetType(), methodName), out MethodInfo method))
				methods[(GetType(), methodName)] = method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || !this)
				return false;
			object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
			method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}

		internal override void Kill()
		{
			if (awoken)
				Call("OnDestroy");
			base.Kill();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it calls no OnEnable or OnDisable, unlike Unity's property.
		/// </summary>
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { behaviour = this, methodName = methodName, time = Engine.time + time, repeatRate = repeatRate });
		}
	}

	// The host's side of Unity's player loop: each frame Awake, Start, Update, LateUpdate, then the Invoke calls due.
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour behaviour;
			public string methodName;
			public double time;
			public float repeatRate;
		}

		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static double time;
		const float frameTime = 0.02f;

		public static void Run(float seconds)
		{
			for (int frame = 0; frame < Math.Round(seconds / frameTime); frame++)
				Frame();
		}

		public static void Frame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			foreach (Component component in Live().Where(c => !c.awoken))
			{
				component.awoken = true;
				component.Call("Awake");
			}
			foreach (Behaviour behaviour in Live().OfType<Behaviour>().Where(b => b.enabled && b.awoken && !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (Behaviour behaviour in Live().OfType<Behaviour>().Where(b => b.enabled && b.started))
				behaviour.Call("Update");
			foreach (Behaviour behaviour in Live().OfType<Behaviour>().Where(b => b.enabled && b.started))
				behaviour.Call("LateUpdate");
			Invocation due;
			while ((due = invokes.Where(i => i.time <= time).OrderBy(i => i.time).FirstOrDefault()) != null)
			{
				invokes.Remove(due);
				if (due.repeatRate > 0f)
				{
					due.time += due.repeatRate;
					invokes.Add(due);
				}
				due.behaviour.Call(due.methodName);
			}
		}

		// A snapshot of the components, each given out only while it stays alive and active in hierarchy.
		static IEnumerable<Component> Live()
		{
			foreach (Component component in GameObject.scene.SelectMany(g => g.components).ToList())
				if (component && component.gameObject.activeInHierarchy)
					yield return component;
		}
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

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		/// <summary>
		/// Euler angles are stored and summed as given, so -100 stays -100; Unity keeps a rotation
		/// and reports eulerAngles between 0 and 360.
		/// </summary>
		public Vector3 eulerAngles;
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain world position: moving a parent leaves its children where they are, unlike
		/// Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		internal Transform parent;
		internal readonly List<Transform> children = new List<Transform>();

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public Transform GetChild(int index) => children[index];

		/// <summary>
		/// Adds the angles to the stored Euler angles, unlike Unity, which composes the rotation in
		/// local space.
		/// </summary>
		public void Rotate(Vector3 eulers)
		{
			rotation.eulerAngles = rotation.eulerAngles + eulers;
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z));
			rotation.eulerAngles = new Vector3(pitch, MathF.Atan2(d.x, d.z), 0f) * (180f / MathF.PI);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory for the process only, unlike Unity, which saves PlayerPrefs to disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Application
	{
		public static string loadedLevelName;

		// Unity's scene change: every object of this scene goes; the host builds the scene that is named.
		public static void LoadLevel(string name)
		{
			// Objects go, and loadedLevelName changes, at once, unlike Unity, which loads the new
			// scene only after the current frame.
			foreach (GameObject gameObject in GameObject.scene.ToList())
				Object.Destroy(gameObject);
			Engine.invokes.Clear();
			loadedLevelName = name;
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class Material : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioListener : Behaviour
	{
	}

	public class Collider : Component
	{
	}

	public class Terrain : Behaviour
	{
		public TerrainData terrainData;
	}

	public class TerrainData : Object
	{
		float[,] heights = new float[0, 0];
		public Vector3 size;
		public int heightmapResolution { get => heights.GetLength(0); set => heights = new float[value, value]; }
		public int heightmapWidth => heights.GetLength(1);
		public int heightmapHeight => heights.GetLength(0);

		public float[,] GetHeights(int xBase, int yBase, int width, int height)
		{
			float[,] patch = new float[height, width];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
					patch[y, x] = heights[yBase + y, xBase + x];
			return patch;
		}

		public void SetHeights(int xBase, int yBase, float[,] patch)
		{
			for (int y = 0; y < patch.GetLength(0); y++)
				for (int x = 0; x < patch.GetLength(1); x++)
					heights[yBase + y, xBase + x] = patch[y, x];
		}

		public void SetHeightsDelayLOD(int xBase, int yBase, float[,] patch)
		{
			SetHeights(xBase, yBase, patch);
		}
	}

	public class SerializeField : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, unlike Unity, where AddComponent also adds the required component.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
	}

	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
}
