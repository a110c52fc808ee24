// Stand-in for the Unity engine: a plain replacement of the UnityEngine members that the game's
// scripts call, and Engine, the host's part (frames, input, reset). What reaches the outside (a
// URL, a Java call, Quit, a sound, a log line) is written to the console.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>Not part of Unity: runs frames as Unity's player loop does, holds the input that
	/// the host sets, and resets all state for a test.</summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly List<string> output = new List<string>(), labels = new List<string>();
		public static float time;
		internal static readonly List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static int levelToLoad = -1;

		public static void Out(string line)
		{
			System.Console.WriteLine(line);
			output.Add(line);
		}
		public static void Reset()
		{
			objects.Clear(); touches.Clear(); keys.Clear(); output.Clear(); labels.Clear();
			invokes.Clear(); doomed.Clear();
			time = 0;
			levelToLoad = -1;
			Application.loadedLevel = 0;
			Screen.width = 720;
			Screen.height = 1280;
			Camera.main = new Camera();
			PlayerPrefs.ints.Clear();
			ChartboostSDK.Chartboost.cached.Clear();
		}
		/// <summary>One frame: Start where due, Update, OnGUI, due Invokes, Destroys, a level load.</summary>
		public static void Frame(float seconds = 0.02f)
		{
			time += seconds;
			List<MonoBehaviour> all = objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in all)
			{
				if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; b.Call("Start"); }
			}
			foreach (MonoBehaviour b in all)
			{
				if (b.started && b.gameObject.activeInHierarchy) b.Call("Update");
			}
			labels.Clear();
			foreach (MonoBehaviour b in all)
			{
				// OnGUI runs once per frame here, while Unity may call it several times per frame,
				// once per GUI event.
				if (b.started && b.gameObject.activeInHierarchy) b.Call("OnGUI");
			}
			foreach (var due in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
			{
				invokes.Remove(due);
				if (objects.Contains(due.target.gameObject)) due.target.Call(due.method);
			}
			// Removal calls neither OnDisable nor OnDestroy, unlike Unity, which calls both on
			// destroyed objects.
			foreach (GameObject o in doomed.ToList()) Remove(o);
			doomed.Clear();
			if (levelToLoad >= 0)
			{
				Application.loadedLevel = levelToLoad;
				levelToLoad = -1;
				foreach (GameObject o in objects.ToList())
				{
					if (o.transform.parent == null && !o.kept) Remove(o);
				}
				Out("level " + Application.loadedLevel + " loaded");
			}
		}
		/// <summary>Runs frames for the given seconds.</summary>
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds; t += 0.02f) Frame();
		}
		/// <summary>One frame with a finger on a world point, in the given phase.</summary>
		public static void Finger(TouchPhase phase, float x, float y)
		{
			touches.Clear();
			touches.Add(new Touch { phase = phase, position = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)) });
			Frame();
		}
		/// <summary>A finger put down on a world point for one frame, then lifted.</summary>
		public static void Tap(float x, float y)
		{
			Finger(TouchPhase.Began, x, y);
			Finger(TouchPhase.Ended, x, y);
			touches.Clear();
		}
		static void Remove(GameObject o)
		{
			foreach (Transform child in o.transform.children.ToList()) Remove(child.gameObject);
			o.transform.parent = null;
			objects.Remove(o);
		}
	}

	public class Object {
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Clone();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		public static void Destroy(Object obj)
		{
			// Only a GameObject can be destroyed here: passing a component fails the cast, where
			// Unity would remove just that component.
			Engine.doomed.Add((GameObject)obj);
		}
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		public string name;
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			// Deactivating calls no OnDisable, unlike Unity.
			Enabled();
		}
		// Awake on the first activation, OnEnable on each, through the active children too.
		void Enabled()
		{
			if (!activeInHierarchy) return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Enable();
			foreach (Transform child in transform.children.ToList()) child.gameObject.Enabled();
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}
		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour b && activeInHierarchy) b.Enable();
		}
		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}
		public void SendMessage(string methodName)
		{
			// A method no component has is skipped silently, while Unity's SendMessage logs an
			// error by default.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName);
		}
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name + "(Clone)") { layer = layer, active = false };
			// Children are not copied and components are shallow copies, unlike Unity's
			// Instantiate, which copies the whole hierarchy.
			foreach (Component c in components.Skip(1)) copy.Attach(c.Copy());
			copy.SetActive(active);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
		internal Component Copy()
		{
			Component copy = (Component)MemberwiseClone();
			if (copy is MonoBehaviour b) b.awoken = b.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((Engine.time + time, this, methodName));
		}
		internal void Enable()
		{
			if (!awoken) { awoken = true; Call("Awake"); }
			Call("OnEnable");
		}
		internal void Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion rotation;

		public Transform parent {
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Vector3 position {
			// Only the parent's offset is added; Unity also applies the parents' rotation and
			// scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Quaternion {
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf {
		public static int FloorToInt(float f) { return (int)System.Math.Floor(f); }
	}

	public enum TextureFormat { RGBA32 }

	public class Texture2D {
		public readonly int width, height;
		readonly Color[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
		/// <summary>
		/// Out-of-range coordinates throw here; Unity clamps or repeats them by the texture's wrap
		/// mode.
		/// </summary>
		public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public Color[] GetPixels() { return GetPixels(0, 0, width, height); }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
			{
				for (int i = 0; i < blockWidth; i++) block[j * blockWidth + i] = GetPixel(x + i, y + j);
			}
			return block;
		}
		public void SetPixels(Color[] colors) { colors.CopyTo(pixels, 0); }
		// Unity uploads the pixels to the GPU here; the stand-in draws nothing.
		public void Apply() { }
	}

	public class Sprite {
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, rect = rect };
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public int sortingOrder;
	}

	/// <summary>A box of the given size in world units, centred on its object.</summary>
	public class Collider2D : Component {
		public Vector2 size = new Vector2(1, 1);
		internal bool Contains(Vector2 point)
		{
			Vector3 centre = transform.position;
			// The box ignores the object's rotation and scale, which Unity's box collider applies.
			return System.Math.Abs(point.x - centre.x) <= size.x / 2 && System.Math.Abs(point.y - centre.y) <= size.y / 2;
		}
	}

	public static class Physics2D {
		// The colliders of active objects under the point, in the layers of the mask, lowest z first.
		public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask = ~0)
		{
			return Engine.objects.Where(o => o.activeInHierarchy && ((1 << o.layer) & layerMask) != 0)
				.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null && c.Contains(point))
				.OrderBy(c => c.transform.position.z).ToArray();
		}
		public static Collider2D OverlapPoint(Vector2 point, int layerMask = ~0)
		{
			return OverlapPointAll(point, layerMask).FirstOrDefault();
		}
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }
		public void Play()
		{
			// isPlaying stays true until Stop, while Unity's turns false once the clip ends.
			isPlaying = true;
			Engine.Out("sound: " + gameObject.name);
		}
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Component {
		// Not part of Unity: the triggers set, as the animation would see them.
		public readonly List<string> triggers = new List<string>();
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	/// <summary>An orthographic camera at the world's origin, drawing on the whole screen.</summary>
	public class Camera {
		public static Camera main = new Camera();
		public float orthographicSize = 6.4f;
		/// <summary>
		/// The aspect is fixed when the camera is made, while Unity's follows the screen unless
		/// set.
		/// </summary>
		public float aspect = (float)Screen.width / Screen.height;

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return new Vector3((position.x / (orthographicSize * aspect) + 1) * Screen.width / 2, (position.y / orthographicSize + 1) * Screen.height / 2, position.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3((position.x * 2 / Screen.width - 1) * orthographicSize * aspect, (position.y * 2 / Screen.height - 1) * orthographicSize, position.z);
		}
	}

	public static class Screen {
		public static int width = 720, height = 1280;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum KeyCode { Escape = 27 }

	/// <summary>Reads what the host set on Engine; touch 0 also drives the mouse, as on a phone.</summary>
	public static class Input {
		public static int touchCount { get { return Engine.touches.Count; } }
		public static Touch GetTouch(int index) { return Engine.touches[index]; }
		public static Vector3 mousePosition { get { return touchCount > 0 ? Engine.touches[0].position : new Vector3(); } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touchCount > 0 && Engine.touches[0].phase == TouchPhase.Began; }
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public enum RuntimePlatform { Android = 11 }

	public static class Application {
		public static int loadedLevel;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		// The level loads at the end of the frame; all but DontDestroyOnLoad objects go.
		public static void LoadLevel(int index) { Engine.levelToLoad = index; }
		public static void OpenURL(string url) { Engine.Out("open URL: " + url); }
		public static void Quit() { Engine.Out("quit"); }
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		// Kept in memory only.
		public static void Save() { }
	}

	public static class Debug {
		public static void Log(object message) { Engine.Out("log: " + message); }
	}

	public class GUIStyle {
		public int fontSize;
	}

	public static class GUI {
		/// <summary>
		/// Draws nothing: only the text is recorded, and the position and style are ignored.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Engine.labels.Add(text); }
	}

	/// <summary>A Java object on the Android side; its calls are written out.</summary>
	public class AndroidJavaObject {
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName, params object[] args)
		{
			Engine.Out("java: " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => a ?? "null")) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
		public FieldType GetStatic<FieldType>(string fieldName) where FieldType : AndroidJavaObject
		{
			// Gives an object named after the field instead of reading the Java field.
			return (FieldType)new AndroidJavaObject(className + "." + fieldName);
		}
	}
}
