// Stand-in for the part of the Unity engine that these scripts call (Unity is a host program and is
// not rebuilt here). Objects, components and a player loop that runs Awake, Start, Update, LateUpdate,
// coroutines and delayed destroys on a fixed frame time; the host (example/) builds the scenes,
// sets the screen and mouse, and delivers mouse messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// The rotation argument is ignored and the clone keeps the original's angles, unlike
		/// Unity, which gives the clone that rotation.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original is Component ? ((Component)(Object)original).gameObject : (GameObject)(Object)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = PlayerLoop.CloneTree(source, map);
			foreach (Object copy in map.Values)
			{
				if (copy is Component)
					PlayerLoop.Remap(copy, map);
			}
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			PlayerLoop.AwakeTree(clone);
			return (T)map[original];
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			PlayerLoop.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		public Transform transform;

		/// <summary>As in Unity, a RectTransform among the types replaces the plain Transform; the host adds other components.</summary>
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			PlayerLoop.objects.Add(this);
		}

		internal GameObject Copy()
		{
			return (GameObject)MemberwiseClone();
		}

		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			// No OnEnable or OnDisable is called here, unlike Unity, which sends them when an
			// object is activated or deactivated.
			activeSelfValue = value;
			if (value)
				PlayerLoop.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			PlayerLoop.AwakeTree(this);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return GetComponent(typeof(T)) as T;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
			{
				if (type.IsInstanceOfType(component))
					return component;
			}
			return null;
		}

		/// <summary>Calls the named method on each behaviour; one that returns IEnumerator runs as a coroutine.</summary>
		public void SendMessage(string methodName)
		{
			// A message that no behaviour handles is dropped silently here, unlike Unity, which by
			// default logs an error when there is no receiver.
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour)
					PlayerLoop.Call(component, methodName);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken;
		internal bool started;

		internal Component Copy()
		{
			Component copy = (Component)MemberwiseClone();
			copy.awoken = false;
			copy.started = false;
			return copy;
		}

		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.StartCoroutine(this, routine);
		}

		public static void print(object message)
		{
			Console.WriteLine("log: " + message);
		}
	}

	/// <summary>World position and rotation are the parent's plus the local ones (no parent rotation or scale).</summary>
	public class Transform : Component
	{
		internal Transform parentValue;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localEulerAngles { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentValue; }
			set
			{
				if (parentValue != null)
					parentValue.children.Remove(this);
				parentValue = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
			set { localPosition = parentValue == null ? value : value - parentValue.position; }
		}

		public Vector3 eulerAngles
		{
			// The angles are plain sums and may be negative or above 360, unlike Unity, which
			// returns them in 0 to 360.
			get { return parentValue == null ? localEulerAngles : parentValue.eulerAngles + localEulerAngles; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			// Adds the angles to the Euler components, unlike Unity, which composes a rotation
			// about the local axes; only for a turn about y on an otherwise unrotated transform do
			// the results agree.
			localEulerAngles += new Vector3(xAngle, yAngle, zAngle);
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
			Vector3 parentAngles = parentValue == null ? Vector3.zero : parentValue.eulerAngles;
			localEulerAngles = new Vector3(pitch, yaw, 0) - parentAngles;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }
		public Vector2 sizeDelta { get; set; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored and the texture has no size, unlike Unity's, which is
		/// created with those dimensions.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Font : Object { }

	public class AudioClip : Object
	{
		/// <summary>Seconds; set by the host for its placeholder clips.</summary>
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public float volume = 1;
		private bool playing;
		private float oneShotEnd;

		public virtual void Awake()
		{
			if (playOnAwake && clip)
				Play();
		}

		public bool isPlaying { get { return playing || Time.time < oneShotEnd; } }

		public void Play()
		{
			playing = loop;
			oneShotEnd = Time.time + clip.length;
			Heard(clip);
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			oneShotEnd = Math.Max(oneShotEnd, Time.time + oneShot.length);
			Heard(oneShot);
		}

		public void Stop()
		{
			playing = false;
			oneShotEnd = 0;
		}

		// A muted source plays nothing that can be heard.
		private void Heard(AudioClip played)
		{
			if (volume > 0)
				PlayerLoop.sounds.Add(played.name);
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				// Returns the first enabled camera on an active object in scene order, whatever
				// its tag, unlike Unity, which looks for the camera tagged MainCamera.
				foreach (GameObject go in PlayerLoop.objects)
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled && go.activeInHierarchy)
						return camera;
				}
				return null;
			}
		}
	}

	/// <summary>Placed by its transform's position in screen fractions plus pixelInset in pixels.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public FontStyle fontStyle;
		public Font font;
		public Vector2 pixelOffset;
		public Material material = new Material();
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public struct Vector2
	{
		public float x;
		public float y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", x, y, width, height); }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	public static class Time
	{
		/// <summary>A fixed 64 frames a second: 1/64 adds up without rounding, so tweens and waits agree.</summary>
		public static float deltaTime = 1f / 64;
		public static float time;
	}

	public static class Mathf
	{
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Clamp01(float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }

		public static float SmoothStep(float from, float to, float t)
		{
			t = Clamp01(t);
			t = t * t * (3 - 2 * t);
			return from + (to - from) * t;
		}
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();
		public static void InitState(int seed) { generator = new System.Random(seed); }
		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) { return generator.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	/// <summary>Kept across launches in a plain file in the working folder, a key=value line each.</summary>
	public static class PlayerPrefs
	{
		private const string path = "PlayerPrefs.txt";
		private static Dictionary<string, int> values;

		private static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path))
						{
							int cut = line.LastIndexOf('=');
							if (cut > 0)
								values[line.Substring(0, cut)] = int.Parse(line.Substring(cut + 1));
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			// Writes the file on every SetInt, unlike Unity, which keeps changes in memory until
			// PlayerPrefs.Save or quitting.
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(path, lines);
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			PlayerLoop.requestedScene = name;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	/// <summary>
	/// The host's side of the engine: the scene's objects and the frame. Awake runs for every
	/// component of an active object at the first frame, or at once for what is activated, added or
	/// instantiated later; Start runs before a behaviour's first Update.
	/// </summary>
	public static class PlayerLoop
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> sounds = new List<string>();
		public static string requestedScene;
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		private static List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		private static Dictionary<IEnumerator, float> resumeAt = new Dictionary<IEnumerator, float>();
		private static bool running;
		private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Empties the scene, as loading another one does; static fields keep their values.</summary>
		public static void Clear()
		{
			objects.Clear();
			destroys.Clear();
			coroutines.Clear();
			resumeAt.Clear();
			requestedScene = null;
			running = false;
		}

		/// <summary>Takes an object out of the scene: like an asset, only its clones run and show.</summary>
		public static void MakePrefab(GameObject prefab)
		{
			foreach (GameObject go in Tree(prefab))
				objects.Remove(go);
		}

		public static void Frame()
		{
			if (!running)
			{
				running = true;
				foreach (GameObject go in objects.ToArray())
				{
					if (go.transform.parent == null)
						AwakeTree(go);
				}
			}
			foreach (Behaviour behaviour in Behaviours())
			{
				if (behaviour.awoken && !behaviour.started && Runs(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (Behaviour behaviour in Behaviours())
			{
				if (behaviour.started && Runs(behaviour))
					Call(behaviour, "Update");
			}
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> routine in coroutines.ToArray())
			{
				// Deactivating or destroying the owner's object ends its coroutines, as in Unity.
				if (routine.Key.destroyed || !routine.Key.gameObject.activeInHierarchy)
					coroutines.Remove(routine);
				else if (Time.time >= resumeAt[routine.Value])
					Step(routine);
			}
			foreach (Behaviour behaviour in Behaviours())
			{
				if (behaviour.started && Runs(behaviour))
					Call(behaviour, "LateUpdate");
			}
			foreach (KeyValuePair<Object, float> pending in destroys.ToArray())
			{
				if (Time.time >= pending.Value)
				{
					destroys.Remove(pending);
					Remove(pending.Key);
				}
			}
			Time.time += Time.deltaTime;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			KeyValuePair<MonoBehaviour, IEnumerator> pair = new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine);
			coroutines.Add(pair);
			Step(pair);
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits game time.
		private static void Step(KeyValuePair<MonoBehaviour, IEnumerator> routine)
		{
			bool more;
			try
			{
				more = routine.Value.MoveNext();
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e);
				more = false;
			}
			if (!more)
			{
				coroutines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.Value.Current as WaitForSeconds;
			resumeAt[routine.Value] = Time.time + (wait != null ? wait.seconds : Time.deltaTime);
		}

		// Calls a parameterless method by name, as Unity sends its messages; an exception is logged
		// and the frame goes on, as in Unity.
		internal static void Call(Component component, string methodName)
		{
			MethodInfo method;
			string key = component.GetType().FullName + "." + methodName;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (method == null)
				return;
			try
			{
				object result = method.Invoke(component, null);
				if (result is IEnumerator && component is MonoBehaviour)
					StartCoroutine((MonoBehaviour)component, (IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("error: " + e.InnerException);
			}
		}

		internal static void AwakeTree(GameObject root)
		{
			if (!running || !root.activeInHierarchy)
				return;
			foreach (GameObject go in Tree(root))
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component component in go.components.ToArray())
				{
					if (!component.awoken)
					{
						component.awoken = true;
						Call(component, "Awake");
					}
				}
			}
		}

		internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = source.Copy();
			map[source] = go;
			go.components = new List<Component>();
			foreach (Component component in source.components)
			{
				Component copy = component.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
				map[component] = copy;
			}
			go.transform = (Transform)map[source.transform];
			go.transform.parentValue = null;
			go.transform.children = new List<Transform>();
			objects.Add(go);
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, map).transform.parent = go.transform;
			return go;
		}

		// Points a clone's references to the original's objects at their clones; each clone gets
		// its own material.
		internal static void Remap(Object copy, Dictionary<Object, Object> map)
		{
			for (Type type = copy.GetType(); type != typeof(Object); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(copy);
					if (value is Material)
						field.SetValue(copy, new Material((Material)value));
					else if (value is Object && field.Name != "parentValue" && map.ContainsKey((Object)value))
						field.SetValue(copy, map[(Object)value]);
				}
			}
		}

		private static void Remove(Object obj)
		{
			Component component = obj as Component;
			if (component != null)
			{
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject root = (GameObject)obj;
			foreach (GameObject go in Tree(root))
			{
				go.destroyed = true;
				objects.Remove(go);
			}
			root.transform.parent = null;
		}

		internal static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> tree = new List<GameObject> { root };
			for (int i = 0; i < tree.Count; i++)
			{
				foreach (Transform child in tree[i].transform.children)
					tree.Add(child.gameObject);
			}
			return tree;
		}

		private static List<Behaviour> Behaviours()
		{
			List<Behaviour> behaviours = new List<Behaviour>();
			foreach (GameObject go in objects)
			{
				foreach (Component component in go.components)
				{
					if (component is Behaviour)
						behaviours.Add((Behaviour)component);
				}
			}
			return behaviours;
		}

		private static bool Runs(Behaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			PlayerLoop.requestedScene = sceneName;
		}
	}
}
