// Stand-in for the Unity engine: input, GUI, scene loading and the frame loop that the host drives.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 s here, while in Unity it is the measured length of the last frame.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1920 by 1080 here, whereas Unity reports the real window size.
		/// </summary>
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Physics
	{
		/// <summary>
		/// Zero here, unlike Unity's default of (0, -9.81, 0).
		/// </summary>
		public static Vector3 gravity;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		internal static string next;

		// The load happens at the end of the frame.
		public static void LoadLevel(string name)
		{
			next = name;
		}
	}

	public static class Input
	{
		// Held by the host: the axes until changed, the rest for one frame.
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> buttons = new HashSet<string>();
		public static bool key;
		public static Vector2? click;

		/// <summary>
		/// An axis never set gives 0 here, where Unity throws for a name not set up in its input
		/// manager; the value also comes back as set, without Unity's keyboard smoothing.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetButtonDown(string buttonName)
		{
			return buttons.Contains(buttonName);
		}

		public static bool anyKeyDown { get { return key || buttons.Count > 0 || click != null; } }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && click != null;
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		// Each call of the last frame, in screen coordinates, for the host to show.
		public static List<string> calls = new List<string>();
		static Stack<Vector2> groups = new Stack<Vector2>();

		static Rect Record(string kind, Rect r, string what)
		{
			if (groups.Count > 0) {
				r.x += groups.Peek().x;
				r.y += groups.Peek().y;
			}
			calls.Add(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}, {3:0.##}, {4:0.##}) {5}", kind, r.x, r.y, r.width, r.height, what));
			return r;
		}

		public static void BeginGroup(Rect position)
		{
			BeginGroup(position, "", null);
		}

		public static void BeginGroup(Rect position, string text, GUIStyle style)
		{
			Rect r = Record("BeginGroup", position, text);
			groups.Push(new Vector2(r.x, r.y));
		}

		public static void EndGroup()
		{
			groups.Pop();
			calls.Add("EndGroup");
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("DrawTexture", position, image.name);
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			Record("Box", position, text);
		}

		/// <summary>
		/// True in the frame of a click inside the rectangle, whereas Unity's button reports a
		/// click when the mouse is released over it.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Record("Button", position, text);
			return Input.click != null && r.Contains(Input.click.Value);
		}
	}

	// Not part of Unity: what the host uses to register scenes, build prefabs and run frames.
	public static class Host
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		internal static bool building;
		static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();

		// An object outside the scene, for Instantiate to copy.
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, false);
		}

		static void Send(Component c, string message, params object[] args)
		{
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return;
			}
			try {
				m.Invoke(c, args);
			}
			catch (TargetInvocationException e) {
				// Unity logs an exception and goes on.
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		internal static void Awake(Component c)
		{
			Send(c, "Awake");
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled) {
				b.Enable();
			}
		}

		// Loads a scene at once; a new run also drops what DontDestroyOnLoad kept.
		public static void Load(string name, bool newRun = false)
		{
			if (!scenes.ContainsKey(name)) {
				Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject g in objects) {
				if (newRun || !g.kept) {
					Gone(g);
				}
			}
			objects.RemoveAll(g => g.gone);
			touching.Clear();
			if (newRun) {
				Input.axes.Clear();
			}
			Application.loadedLevelName = name;
			Console.WriteLine("scene loaded: " + name);
			int first = objects.Count;
			building = true;
			scenes[name]();
			building = false;
			foreach (GameObject g in objects.GetRange(first, objects.Count - first)) {
				foreach (Component c in g.components.ToArray()) {
					Awake(c);
				}
			}
		}

		static void Gone(GameObject g)
		{
			g.gone = true;
			foreach (Component c in g.components) {
				c.gone = true;
			}
		}

		static void Each(string message)
		{
			foreach (GameObject g in objects.ToArray()) {
				foreach (Component c in g.components.ToArray()) {
					MonoBehaviour m = c as MonoBehaviour;
					if (m != null && m.started && m.enabled) {
						Send(m, message);
					}
				}
			}
		}

		// Trigger messages go to every script of the object, enabled or not, as in Unity.
		static void Tell(CircleCollider2D self, string message, CircleCollider2D other)
		{
			foreach (Component c in self.gameObject.components.ToArray()) {
				if (c is MonoBehaviour) {
					Send(c, message, other);
				}
			}
		}

		static void Trigger(string message, CircleCollider2D a, CircleCollider2D b)
		{
			Tell(a, message, b);
			Tell(b, message, a);
		}

		// Moves the bodies, then sends the trigger messages of the circles that overlap.
		static void Step()
		{
			List<CircleCollider2D> circles = new List<CircleCollider2D>();
			foreach (GameObject g in objects) {
				Rigidbody2D body = g.GetComponent<Rigidbody2D>();
				if (body != null) {
					Vector3 p = g.transform.position;
					g.transform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
				}
				CircleCollider2D circle = g.GetComponent<CircleCollider2D>();
				if (circle != null && circle.enabled) {
					circles.Add(circle);
				}
			}
			HashSet<(CircleCollider2D, CircleCollider2D)> now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
			for (int i = 0; i < circles.Count; i++) {
				for (int j = i + 1; j < circles.Count; j++) {
					CircleCollider2D a = circles[i], b = circles[j];
					bool body = a.rigidbody2D != null || b.rigidbody2D != null;
					bool near = Vector2.Distance(a.transform.position, b.transform.position) < a.radius + b.radius;
					if (body && near && (a.isTrigger || b.isTrigger)) {
						now.Add((a, b));
					}
				}
			}
			foreach ((CircleCollider2D, CircleCollider2D) p in now) {
				Trigger(touching.Contains(p) ? "OnTriggerStay2D" : "OnTriggerEnter2D", p.Item1, p.Item2);
			}
			foreach ((CircleCollider2D, CircleCollider2D) p in touching) {
				// A destroyed object sends no exit.
				if (!now.Contains(p) && !p.Item1.gone && !p.Item2.gone) {
					Trigger("OnTriggerExit2D", p.Item1, p.Item2);
				}
			}
			touching = now;
		}

		// One frame in Unity's order.
		public static void Frame()
		{
			for (int i = 0; i < objects.Count; i++) {
				foreach (Component c in objects[i].components.ToArray()) {
					MonoBehaviour m = c as MonoBehaviour;
					if (m != null && m.enabled && !m.started) {
						m.started = true;
						Send(m, "Start");
					}
				}
			}
			Each("FixedUpdate");
			Step();
			Each("Update");
			GUI.calls.Clear();
			Each("OnGUI");
			foreach (GameObject g in objects) {
				if (g.dying) {
					Gone(g);
				}
				foreach (Component c in g.components) {
					c.gone |= c.dying;
				}
				g.components.RemoveAll(c => c.gone);
			}
			objects.RemoveAll(g => g.gone);
			Input.buttons.Clear();
			Input.key = false;
			Input.click = null;
			string level = Application.next;
			Application.next = null;
			if (level != null) {
				Load(level);
			}
		}
	}
}
