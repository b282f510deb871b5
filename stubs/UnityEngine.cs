// Stand-in for the Unity engine: a plain frame loop and scene, plus Host, the player's part that the example and tests drive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class SerializeField : Attribute { }

	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class Object
	{
		public string name;
		internal static List<Object> doomed = new List<Object>();

		public static void Destroy(Object obj)
		{
			if (obj != null)
				doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;

		/// <summary>
		/// Copies only the name, tag, position, scale and shallow copies of the components;
		/// children are not copied and the rotation is ignored, unlike Unity, which clones the
		/// whole hierarchy and applies the rotation.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				clone.awoken = clone.started = false;
				copy.components.Add(clone);
			}
			return copy as T;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool keep;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add(this);
		}

		public static GameObject Find(string name) => all.Find(g => g.name == name);

		/// <summary>
		/// Transform is never in components, so GetComponent&lt;Transform&gt;() gives null here,
		/// unlike Unity, where every GameObject has one.
		/// </summary>
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(required.type.IsInstanceOfType))
					AddComponent(required.type);
			// Awake waits for the next Step here, unlike Unity, which calls Awake inside
			// AddComponent on an active object.
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		IEnumerable<GameObject> Tree() => transform.children.SelectMany(t => t.gameObject.Tree()).Prepend(this);

		public void BroadcastMessage(string methodName)
		{
			bool received = false;
			foreach (Component c in Tree().SelectMany(g => g.components).ToList())
				received |= Host.Call(c, methodName);
			if (!received)
				Debug.Log("BroadcastMessage " + methodName + " has no receiver!");
		}

		internal void Remove()
		{
			all.Remove(this);
			transform.parent = null;
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Remove();
		}
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles, localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
		/// <summary>
		/// Euler angles simply add up here and can go below 0 or past 360, unlike Unity, which
		/// reports them between 0 and 360.
		/// </summary>
		public void Rotate(Vector3 eulers) => eulerAngles += eulers;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => default(Quaternion);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public BoxCollider collider;
		public Transform transform => collider.transform;
	}

	public class BoxCollider : Component { }

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class EllipsoidParticleEmitter : Component
	{
		public int particleCount;
		public void Emit(int count) => particleCount += count;
	}

	/// <summary>Orthographic along +z; screen (0, 0) is the camera's position, a pixel a world unit.</summary>
	public class Camera : Component
	{
		public static Camera main;
		public Camera() { main = this; }
		public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;
		public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = ScreenToWorldPoint(position) };
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			float nearest = maxDistance;
			Vector3 o = ray.origin;
			foreach (BoxCollider box in GameObject.all.SelectMany(g => g.components).OfType<BoxCollider>()) {
				Vector3 p = box.transform.position, s = box.transform.localScale * 0.5f;
				float distance = Math.Max(0, p.z - s.z - o.z);
				if (Math.Abs(o.x - p.x) <= s.x && Math.Abs(o.y - p.y) <= s.y && o.z <= p.z + s.z && distance <= nearest) {
					nearest = distance;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 acceleration, mousePosition;
		public static bool mouseHeld;
		public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysLast = new HashSet<KeyCode>();
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
		public static bool GetKeyDown(KeyCode key) => GetKey(key) && !keysLast.Contains(key);
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public static class Mathf
	{
		public static float Repeat(float t, float length) => Math.Clamp(t - MathF.Floor(t / length) * length, 0, length);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Application
	{
		public static bool quit;
		public static void Quit() => quit = true;
	}

	public static class Host
	{
		public static void Reset()
		{
			GameObject.all.Clear();
			Object.doomed.Clear();
			Time.time = 0;
			Input.acceleration = Input.mousePosition = default(Vector3);
			Input.mouseHeld = Application.quit = false;
			Input.keysHeld.Clear();
			Input.keysLast.Clear();
			SceneManagement.SceneManager.activeIndex = 0;
		}

		public static GameObject Make(string name, float x = 0, float y = 0, float scale = 1, GameObject parent = null)
		{
			GameObject g = new GameObject(name);
			g.transform.position = new Vector3(x, y, 0);
			g.transform.localScale = new Vector3(scale, scale, scale);
			g.transform.parent = parent?.transform;
			return g;
		}

		/// <summary>Sets a serialized field, as the inspector does.</summary>
		public static T Set<T>(this T component, string field, object value) where T : Component
		{
			component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
			return component;
		}

		internal static bool Call(Component c, string methodName)
		{
			MethodInfo method = c is MonoBehaviour ? c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
			method?.Invoke(c, null);
			return method != null;
		}

		static List<MonoBehaviour> Live() => GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

		public static void Step(float deltaTime, int frames = 1)
		{
			for (; frames > 0 && !Application.quit; frames--) {
				Time.deltaTime = deltaTime;
				Time.time += deltaTime;
				for (List<MonoBehaviour> fresh; (fresh = Live().FindAll(c => !c.started)).Count > 0;) {
					foreach (MonoBehaviour c in fresh.FindAll(c => !c.awoken)) {
						c.awoken = true;
						Call(c, "Awake");
					}
					foreach (MonoBehaviour c in fresh) {
						c.started = true;
						Call(c, "Start");
					}
				}
				// FixedUpdate runs once per frame with the frame's deltaTime, unlike Unity, which
				// runs it on a fixed timestep, zero or more times a frame.
				Live().ForEach(c => Call(c, "FixedUpdate"));
				Live().ForEach(c => Call(c, "Update"));
				foreach (Object o in Object.doomed) {
					if (o is Component c)
						c.gameObject.components.Remove(c);
					else
						((GameObject)o).Remove();
				}
				Object.doomed.Clear();
				Input.keysLast = new(Input.keysHeld);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		internal static int activeIndex;

		public static Scene GetActiveScene() => new Scene { buildIndex = activeIndex };

		public static void LoadScene(int sceneBuildIndex)
		{
			// Only queues unkept root objects for removal and records the index, adding no scene
			// content, unlike Unity, which replaces them with the loaded scene's objects.
			foreach (GameObject g in GameObject.all)
				if (!g.keep && g.transform.parent == null)
					Object.Destroy(g);
			activeIndex = sceneBuildIndex;
		}
	}
}
