// A plain stand-in for the Unity engine, not Unity itself: the player loop, levels, physics, input and settings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// the level names in build order, and the host's maker of a level's objects
		public static string[] levels;
		public static Action<string> builder;

		// the loaded level's objects
		public static readonly List<GameObject> objects = new List<GameObject>();

		static readonly List<(float due, Action action)> timers = new List<(float due, Action action)>();
		internal static string pending;
		internal static Vector3 lastMouse;

		// one frame of the player loop, called by the host
		public static void Frame()
		{
			// deltaTime is always timeScale/60 in this stub; Unity takes it from the real frame
			// time.
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			foreach (Rigidbody body in Live<Rigidbody>())
			{
				body.velocity = body.velocity + Physics.gravity * Time.deltaTime;
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			}
			List<MonoBehaviour> behaviours = Live<MonoBehaviour>();
			foreach (string method in new[] { "Start", "Update", "OnGUI" })
				foreach (MonoBehaviour behaviour in behaviours)
					// Start once for those not started yet, then Update and OnGUI for the started
					if (!behaviour.gone && behaviour.enabled && behaviour.gameObject.activeInHierarchy && behaviour.started == (method != "Start"))
					{
						behaviour.started = true;
						Call(behaviour, method);
					}
			for (int due; (due = timers.FindIndex(timer => timer.due <= Time.time)) >= 0;)
			{
				Action action = timers[due].action;
				timers.RemoveAt(due);
				action();
			}
			if (pending != null)
			{
				foreach (GameObject gameObject in objects.ToList())
					Remove(gameObject);
				timers.Clear();
				Application.loadedLevelName = pending;
				pending = null;
				builder(Application.loadedLevelName);
			}
			lastMouse = Input.mousePosition;
		}

		internal static List<T> Live<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

		internal static void Later(float time, Action action) => timers.Add((Time.time + time, action));

		internal static void Call(Object target, string method) =>
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);

		// OnEnable for the object and its active children
		internal static void Enable(GameObject gameObject)
		{
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
				if (behaviour.enabled)
					Call(behaviour, "OnEnable");
			foreach (GameObject child in gameObject.children)
				if (child.activeSelf)
					Enable(child);
		}

		internal static void Remove(Object obj)
		{
			obj.gone = true;
			if (obj is Component component)
				component.gameObject.components.Remove(component);
			else if (obj is GameObject gameObject && objects.Remove(gameObject))
			{
				foreach (GameObject child in gameObject.children)
					Remove(child);
				gameObject.components.ForEach(c => c.gone = true);
			}
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// both load at the end of the frame
		public static void LoadLevel(string name) => Engine.pending = name;
		public static void LoadLevel(int index) => LoadLevel(Engine.levels[index]);
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// bodies never collide here
		public static void IgnoreLayerCollision(int layer1, int layer2) { }

		// each collider is a sphere at its object's position, of radius half its scale's x
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			foreach (Collider collider in Engine.Live<Collider>().Where(c => c.enabled))
			{
				Vector3 to = collider.transform.position - ray.origin, d = ray.direction;
				float along = to.x * d.x + to.y * d.y + to.z * d.z;
				float across = to.x * to.x + to.y * to.y + to.z * to.z - along * along;
				float radius = collider.transform.localScale.x / 2;
				float enter = along - MathF.Sqrt(radius * radius - across);
				if (across <= radius * radius && enter >= 0 && enter <= maxDistance)
				{
					maxDistance = enter;
					hitInfo.point = ray.origin + d * enter;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 600 screen here; Unity reports the real one.
		/// </summary>
		public const int width = 800, height = 600;
	}

	public static class Input
	{
		// set by the host
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static int touchCount => touches.Length;
		public static bool GetMouseButton(int button) => button == 0 && held.Contains(KeyCode.Mouse0);
		public static bool GetKey(KeyCode key) => held.Contains(key);

		// "Mouse X": the mouse's x move since the last frame
		public static float GetAxis(string axisName) => mousePosition.x - Engine.lastMouse.x;
	}

	public static class GUI
	{
		public static GUISkin skin;

		// true while the left button is held with the mouse inside the rect, whose y counts down from the top
		public static bool Button(Rect position, string text)
		{
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			// Unity, unlike this stub, returns true once, when a click is released inside the
			// rect.
			return Input.GetMouseButton(0) && x >= position.x && x <= position.x + position.width && y >= position.y && y <= position.y + position.height;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		/// <summary>
		/// Values live only in memory here and go when the process ends; Unity keeps them on disk.
		/// </summary>
		public static int GetInt(string key) => values.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => values[key] = value;
	}
}
