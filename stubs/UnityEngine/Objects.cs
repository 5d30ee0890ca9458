// A plain stand-in for the Unity engine, not Unity itself: objects, components and their copies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Unity makes a destroyed object compare equal to null; this stub has no such operator, so a
	/// removed object stays non-null and is only flagged gone.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool gone;

		public static Object Instantiate(Object original) =>
			Instantiate(original, ((GameObject)original).transform.position, ((GameObject)original).transform.rotation);

		/// <summary>
		/// Unity names a copy after its original with "(Clone)" added; here the copy keeps the
		/// original's name.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, copies);
			foreach (Object made in copies.Values)
				for (Type type = made.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(made) is Object value && copies.TryGetValue(value, out Object own))
							field.SetValue(made, own);
			copy.transform.parent = null;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeSelf)
				Engine.Enable(copy);
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
		{
			// the children are listed before the copy joins the level with the original's transform
			IEnumerable<GameObject> children = original.children;
			var copy = (GameObject)original.MemberwiseClone();
			copies[original] = copy;
			copy.components = original.components.Select(component =>
			{
				var made = (Component)component.MemberwiseClone();
				copies[component] = made;
				if (made is MonoBehaviour behaviour)
					behaviour.started = false;
				if (made is Renderer renderer)
				{
					renderer.material = (Material)renderer.material.MemberwiseClone();
					renderer.material.colors = new Dictionary<string, Color>(renderer.material.colors);
				}
				return made;
			}).ToList();
			Engine.objects.Add(copy);
			foreach (GameObject child in children)
				Copy(child, copies);
			return copy;
		}

		public static void Destroy(Object obj, float t = 0)
		{
			if (obj != null)
				Engine.Later(t, () => Engine.Remove(obj));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal IEnumerable<GameObject> children => Engine.objects.Where(o => o.transform.parent == transform).ToList();

		/// <summary>
		/// Unity calls OnDisable when an object goes inactive; this stub calls nothing then.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Engine.Enable(this);
		}

		/// <summary>
		/// Unity calls Awake before OnEnable on an added component; this stub never calls Awake.
		/// </summary>
		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			if (transform != null && activeInHierarchy)
				Engine.Call(component, "OnEnable");
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Later(time, () =>
			{
				if (gone)
					return;
				Engine.Call(this, methodName);
				if (repeatRate > 0)
					InvokeRepeating(methodName, repeatRate, repeatRate);
			});
		}
	}

	public class Transform : Component
	{
		// the offset from the parent; parent rotation and scale are not applied
		Vector3 offset;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		public Vector3 position
		{
			get => parent == null ? offset : parent.position + offset;
			set => offset = parent == null ? value : value - parent.position;
		}

		public Vector3 up => rotation * Vector3.up;
		public void Translate(Vector3 translation) => position = position + rotation * translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
	}

	public class Camera : Behaviour
	{
		public static Camera main => Engine.Live<Camera>().Find(camera => camera.enabled);

		/// <summary>
		/// Unlike Unity's projection, this ignores the camera's rotation and field of view: the ray
		/// is moved one world unit per pixel from the screen centre and points along +z.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) =>
			new Ray(transform.position + new Vector3(position.x - Screen.width / 2, position.y - Screen.height / 2, 0), Vector3.forward);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(Vector3 force) => velocity = velocity + force * 0.02f;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class TrailRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices, normals;
		public int[] triangles;
		public Vector2[] uv;
	}

	public class Material : Object
	{
		internal Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture;

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Color GetColor(string propertyName) => colors.GetValueOrDefault(propertyName);

		public void SetColor(string propertyName, Color color) => colors[propertyName] = color;
	}

	public class Texture : Object { }

	public class GUISkin : Object { }
}
