// Stand-in for the Unity engine (UnityEngine and its UI, scene management and event system
// namespaces): Unity can't run here. It holds only the members that the scripts in src/ call, doing
// the plain work that they rely on, and the class Host, which Unity has not: the example host and the
// tests play the engine's loop with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		// Takes effect at the end of the frame, as in Unity.
		public static void Destroy(Object obj)
		{
			Host.destroyed.Add(obj);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public void SetParent(Transform newParent)
		{
			if (parent != null)
				parent.children.Remove(this);
			parent = newParent;
			if (parent != null)
				parent.children.Add(this);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class GameObject : Object
	{
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, destroyed;

		// The object becomes part of the loaded scene.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			// As Unity's serializer does, every serialized string field starts empty, not null.
			for (Type type = typeof(T); type != null; type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (field.FieldType == typeof(string) && (field.IsPublic || field.IsDefined(typeof(SerializeField))) && field.GetValue(component) == null)
						field.SetValue(component, "");
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// The object itself first, then its children in order.
		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
		}

		// Active objects only; null when none has the name.
		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Runs the first step at once; each yield waits one frame.
		public void StartCoroutine(IEnumerator routine)
		{
			if (Host.Step(routine))
				Host.coroutines.Add((routine, Host.frame));
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
		public bool interactable = true;
	}

	public class TextAsset : Object
	{
		public string text;
	}

	// name is the Resources path that the sprite was loaded from.
	public class Sprite : Object
	{
	}

	public class Texture2D : Object
	{
		private Color[] pixels;

		public Texture2D(int width, int height)
		{
			pixels = new Color[width * height];
			Host.textures.Add(this);
		}

		public void SetPixels(Color[] colors)
		{
			pixels = colors;
		}

		public void Apply()
		{
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color green
		{
			get { return new Color(0f, 1f, 0f, 1f); }
		}

		public static Color white
		{
			get { return new Color(1f, 1f, 1f, 1f); }
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum TextAnchor
	{
		UpperLeft,
		MiddleCenter,
	}

	public enum KeyCode
	{
		None,
		Escape,
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			fontSize = other.fontSize;
			alignment = other.alignment;
			normal.background = other.normal.background;
			normal.textColor = other.normal.textColor;
		}
	}

	public class GUISkin
	{
		public GUIStyle box = new GUIStyle(), button = new GUIStyle();
	}

	// What is drawn goes into Host.drawn for the frame.
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();

		public static void Box(Rect position, string text, GUIStyle style)
		{
			Host.drawn.Add("Box \"" + text + "\"");
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Host.drawn.Add("Label \"" + text + "\"");
		}

		// True in the frame in which the host pressed the button with this text.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Host.drawn.Add("Button \"" + text + "\"");
			return text == Host.button;
		}
	}

	// Set by the host before Global is first touched.
	public static class Screen
	{
		public static int width, height;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return ints.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static bool HasKey(string key)
		{
			return ints.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	// Reads the Resources folder copied beside the built assembly.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null)
				return null;
			if (Path.GetExtension(file) == ".png")
				return new Sprite { name = path };
			return new TextAsset { name = path, text = File.ReadAllText(file) };
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}

		// The textures made and not destroyed.
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			return Host.textures.OfType<T>().ToArray();
		}
	}

	public static class Input
	{
		// True only in the frame in which the host pressed the key.
		public static bool GetKeyDown(KeyCode key)
		{
			return key == Host.key;
		}
	}

	public static class Time
	{
		public static float deltaTime
		{
			get { return 1f / 60f; }
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.log.Add(message.ToString());
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			Host.quit = true;
		}
	}

	// There is no Java side here: the object is the .NET object of that class name.
	public class AndroidJavaObject
	{
		private readonly object target;

		public AndroidJavaObject(string className, params object[] args)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(className)).First(found => found != null);
			target = Activator.CreateInstance(type, args);
		}

		public void Call(string methodName, params object[] args)
		{
			Call<object>(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return (T)target.GetType().GetMethod(methodName).Invoke(target, args);
		}
	}

	/// <summary>
	/// Unity has no such class: the engine's loop, which the example host and the tests drive.
	/// </summary>
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(IEnumerator routine, int frame)> coroutines = new List<(IEnumerator, int)>();
		internal static readonly HashSet<Object> destroyed = new HashSet<Object>();
		internal static readonly List<Texture2D> textures = new List<Texture2D>();
		private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static string pending;
		internal static int frame;
		public static KeyCode key;
		public static string button, scene;
		public static bool quit;
		public static readonly List<string> log = new List<string>(), drawn = new List<string>();

		// The builder makes the scene's objects, as loading the scene file does in Unity.
		public static void Register(string sceneName, Action build)
		{
			builders[sceneName] = build;
		}

		public static IEnumerable<GameObject> Objects
		{
			get { return objects.Where(o => o.activeInHierarchy); }
		}

		private static IEnumerable<MonoBehaviour> Behaviours
		{
			get { return Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }
		}

		// A fade, a load or a Start is still to come.
		public static bool Busy
		{
			get { return pending != null || coroutines.Count > 0 || Behaviours.Any(b => !b.started); }
		}

		// One frame: Start where it is due, Update, OnGUI, a step of each coroutine, the destroys,
		// then a pending scene load. The key and GUI button that the host pressed last for this frame.
		public static void Frame()
		{
			drawn.Clear();
			IEnumerable<MonoBehaviour> live = Behaviours;
			foreach (MonoBehaviour behaviour in live.Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in live)
				Call(behaviour, "Update");
			foreach (MonoBehaviour behaviour in live)
				Call(behaviour, "OnGUI");
			foreach (var coroutine in coroutines.Where(c => c.frame < frame).ToList())
				if (!Step(coroutine.routine))
					coroutines.Remove(coroutine);
			foreach (GameObject gone in destroyed.OfType<GameObject>())
			{
				gone.destroyed = true;
				gone.transform.SetParent(null);
				objects.Remove(gone);
			}
			textures.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			key = KeyCode.None;
			button = null;
			frame++;
			if (pending != null)
			{
				objects.Clear();
				coroutines.Clear();
				scene = pending;
				pending = null;
				EventSystem.current.currentSelectedGameObject = null;
				builders[scene]();
			}
		}

		private static void Call(MonoBehaviour behaviour, string method)
		{
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
				Run(() => info.Invoke(behaviour, null), behaviour.GetType().Name + "." + method);
		}

		internal static bool Step(IEnumerator routine)
		{
			bool more = false;
			Run(() => more = routine.MoveNext(), routine.GetType().Name);
			return more;
		}

		// An exception in a script is logged and the frame goes on, as in Unity.
		public static void Run(Action action, string where)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException)
					e = e.InnerException;
				log.Add(e.GetType().Name + ": " + e.Message + " (" + where + ")");
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
		public int fontSize;
	}

	public class Image : Component
	{
		public Color color = Color.white;
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene changes at the end of the frame.
		public static void LoadScene(string sceneName)
		{
			Host.pending = sceneName;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current = new EventSystem();

		// Set by the host to the button it clicks.
		public GameObject currentSelectedGameObject;
	}
}
