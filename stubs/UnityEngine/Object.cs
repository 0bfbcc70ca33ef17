// Stand-in for the Unity engine: objects, components and the behaviours that the scripts use.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		// dying: Destroy was called and takes effect at the end of the frame; gone: destroyed
		internal bool dying, gone;

		/// <summary>
		/// Components are copied field by field, so reference fields such as an Animator's table of
		/// bools are shared with the source, whereas Unity gives the clone its own copies.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)", false);
			clone.tag = source.tag;
			clone.components.Clear();
			foreach (Component c in source.components) {
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Host.objects.Add(clone);
			clone.live = true;
			foreach (Component c in clone.components) {
				Host.Awake(c);
			}
			return clone;
		}

		public static void Destroy(Object obj)
		{
			obj.dying = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		static bool Dead(Object o)
		{
			return (object)o == null || o.gone;
		}

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			return Dead(a) ? Dead(b) : (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool live, kept;

		public GameObject(string name) : this(name, true) {}

		internal GameObject(string name, bool live)
		{
			this.name = name;
			AddComponent<Transform>();
			if (live) {
				Host.objects.Add(this);
				this.live = true;
			}
		}

		public Transform transform {
			get {
				if (gone) {
					throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
				}
				return (Transform)components[0];
			}
		}
		public GameObject gameObject { get { return this; } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			// A scene that is being built is awoken when it is complete.
			if (live && !Host.building) {
				Host.Awake(c);
			}
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}

		/// <summary>
		/// A tag no object has gives null, as in Unity, but a tag that is not defined also gives
		/// null here, where Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject g in Host.objects) {
				if (g.tag == tag) {
					return g;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				bool was = on;
				on = value;
				if (value && !was) {
					Enable();
				}
			}
		}

		internal virtual void Enable() {}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		// A source that plays on awake also plays whenever it is enabled again.
		public bool playOnAwake;

		public void Play()
		{
			System.Console.WriteLine("sound: " + gameObject.name + (loop ? " (loop)" : ""));
		}

		internal override void Enable()
		{
			if (playOnAwake && gameObject.live && !gameObject.dying) {
				Play();
			}
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			bool value;
			bools.TryGetValue(name, out value);
			return value;
		}
	}

	public class Sprite : Object {}

	// Blank placeholder art: only its size and name.
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUISkin(params string[] names)
		{
			foreach (string n in names) {
				styles[n] = new GUIStyle();
			}
		}

		public GUIStyle GetStyle(string styleName)
		{
			return styles[styleName];
		}
	}

	public class MissingReferenceException : System.Exception
	{
		public MissingReferenceException(string message) : base(message) {}
	}

	public sealed class WaitForSeconds
	{
		/// <summary>
		/// The seconds are ignored here, whereas in Unity yielding this object suspends a coroutine
		/// for that long.
		/// </summary>
		public WaitForSeconds(float seconds) {}
	}
}
