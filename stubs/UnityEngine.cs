// A plain stand-in for the Unity engine: it draws nothing and holds only what the scripts and host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator ==(Vector3 a, Vector3 b) => Distance(a, b) < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt(Dot(a - b, a - b));
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Vector2 { public float x, y; }

	public static class Mathf
	{
		public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max);
		public static int FloorToInt(float f) => (int)MathF.Floor(f);
		// Its own easing: a fixed share of the way each frame.
		public static float SmoothDamp(float from, float to, ref float velocity, float smoothTime)
		{
			velocity = (to - from) / smoothTime;
			return from + velocity * Math.Min(Time.deltaTime, smoothTime);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at one sixtieth of a second here; in Unity it is the measured length of the last
		/// frame.
		/// </summary>
		public const float deltaTime = 1f / 60;
		public static float time;
	}

	public static class Input
	{
		public static bool clicked;
		public static Vector3 mousePosition;
		public static Dictionary<string, float> axes = new();
		public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
		/// <summary>
		/// An axis that was never set gives 0 here, and a set value applies at once; Unity throws
		/// for an axis not set up in its input settings and smooths keyboard axes over time.
		/// </summary>
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	}

	public class Object
	{
		public string name;
		/// <summary>
		/// Removes a GameObject at once, where Unity destroys it after the current Update loop; a
		/// component passed here stays, unlike Unity, which removes it.
		/// </summary>
		public static void Destroy(Object o) => GameObject.all.Remove(o as GameObject);
		public static T[] FindObjectsOfType<T>() =>
			GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = new();
		public List<Component> components = new();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public Transform transform;
		public GameObject(string name) { this.name = name; all.Add(this); transform = AddComponent<Transform>(); }
		public bool activeInHierarchy => activeSelf && all.Contains(this) && (transform.parent?.gameObject.activeInHierarchy ?? true);
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() where T : Component =>
			FindObjectsOfType<T>().Where(c => c.transform.IsChildOf(transform)).ToArray();
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		public Transform parent;
		public bool IsChildOf(Transform t) => this == t || parent != null && parent.IsChildOf(t);
		// In the object's own frame, turned about y.
		public void Translate(Vector3 v)
		{
			float a = eulerAngles.y * MathF.PI / 180, c = MathF.Cos(a), s = MathF.Sin(a);
			position += new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
		}
	}

	public class RectTransform : Transform { }
	public class Behaviour : Component { public bool enabled = true; }
	public class Canvas : Behaviour { }
	public class Material : Object { }
	public class MeshRenderer : Behaviour { public Material material; }
	public class Collider : Component { public float radius = 0.5f; public bool isTrigger; }
	public struct RaycastHit { public Collider collider; }
	public struct Ray { public Vector3 origin, direction; }

	public static class Physics
	{
		// The nearest sphere on the mask's layers along the ray.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			float Along(Collider c) => Vector3.Dot(c.transform.position - ray.origin, ray.direction);
			hit = new RaycastHit { collider = Object.FindObjectsOfType<Collider>().Where(c => (layerMask >> c.gameObject.layer & 1) == 1
				&& Along(c) >= 0 && Along(c) <= maxDistance
				&& Vector3.Distance(ray.origin + ray.direction * Along(c), c.transform.position) <= c.radius).MinBy(Along) };
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
		// Straight down: screen x, y are world x, z.
		public Ray ScreenPointToRay(Vector3 p) =>
			new Ray { origin = new Vector3(p.x, transform.position.y, p.y), direction = new Vector3(0, -1, 0) };
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation = true;
		public string scene;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) Engine.routines.Add(routine);
		}
	}

	public class UnityEvent
	{
		Action listeners = delegate { };
		public void AddListener(Action a) => listeners += a;
		public void Invoke() => listeners();
	}

	public class UnityEvent<T>
	{
		Action<T> listeners = delegate { };
		public void AddListener(Action<T> a) => listeners += a;
		public void Invoke(T v) => listeners(v);
	}

	public static class Engine
	{
		internal static List<IEnumerator> routines = new();
		static HashSet<(Collider, Collider)> overlaps = new();

		// Found by name; an exception is printed and the frame goes on.
		static void Send(IEnumerable<MonoBehaviour> scripts, string message, params object[] args)
		{
			foreach (MonoBehaviour m in scripts.ToList())
			{
				try { m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, args); }
				catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.Message); }
			}
		}

		public static void Frame()
		{
			AsyncOperation op = SceneManager.pending;
			if (op?.allowSceneActivation == true)
			{
				SceneManager.pending = null;
				GameObject.all.Clear();
				routines.Clear();
				SceneManager.scenes[SceneManager.active = op.scene]();
			}
			List<MonoBehaviour> scripts = Object.FindObjectsOfType<MonoBehaviour>().Where(m => m.enabled).ToList();
			Send(scripts.Where(m => !m.started && (m.started = true)), "Start");
			// Triggers come before Update, as in Unity.
			Collider[] cs = Object.FindObjectsOfType<Collider>();
			HashSet<(Collider, Collider)> now = (from a in cs where a.isTrigger from b in cs where a != b
				&& Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius select (a, b)).ToHashSet();
			// Only the trigger's own object is told here, and no Rigidbody is needed; Unity also
			// tells the other collider's object and needs a Rigidbody on one side.
			foreach ((Collider a, Collider b) in now.Except(overlaps)) Send(a.gameObject.components.OfType<MonoBehaviour>(), "OnTriggerEnter", b);
			foreach ((Collider a, Collider b) in overlaps.Except(now)) Send(a.gameObject.components.OfType<MonoBehaviour>(), "OnTriggerExit", b);
			overlaps = now;
			// A routine started in Update resumes next frame.
			List<IEnumerator> waiting = routines.ToList();
			Send(scripts, "Update");
			foreach (IEnumerator r in waiting)
				if (!r.MoveNext()) routines.Remove(r);
			Time.time += Time.deltaTime;
			Input.clicked = false;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static Dictionary<string, Action> scenes = new();
		public static string active;
		internal static AsyncOperation pending;
		public static void LoadScene(string name) => LoadSceneAsync(name);
		public static AsyncOperation LoadSceneAsync(string name) => pending = new AsyncOperation { scene = name };
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
	public class Button : Behaviour { public bool interactable = true; public UnityEvent onClick = new(); }

	public class Slider : Behaviour
	{
		float v;
		public UnityEvent<float> onValueChanged = new();
		/// <summary>
		/// There is no range clamp and no change check here; Unity's Slider clamps to
		/// minValue..maxValue, 0 to 1 by default, and fires onValueChanged only when the value
		/// changes.
		/// </summary>
		public float value { get => v; set => onValueChanged.Invoke(v = value); }
	}
}
