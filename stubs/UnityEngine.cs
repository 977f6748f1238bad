// Stand-in for the Unity engine: only the members the game's scripts call, and a host side (Engine)
// that runs their frames. It is not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public static void Destroy(Object o) { Engine.Destroyed.Add(o); }
		/// <summary>
		/// Only a null check here: a destroyed object still tests true, unlike Unity, where a
		/// destroyed object tests false.
		/// </summary>
		public static implicit operator bool(Object o) { return (object)o != null; }
	}

	public class GameObject : Object
	{
		public string tag;
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.Objects.Add(this); }

		public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name); }

		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// Unity runs Awake and OnEnable at once when a never-woken object is activated, and
		/// OnDisable when one is deactivated; this stub runs no OnDisable and leaves a first Awake
		/// to the next Engine.Frame.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeSelf;
			activeSelf = value;
			if (value && !was)
				foreach (var c in components.Where(c => c.awake).ToList()) Engine.Call(c, "OnEnable", null);
		}

		// Unity logs an error for a message that no component takes; here it is dropped.
		public void SendMessage(string method) { SendMessage(method, null); }
		public void SendMessage(string method, object value) { foreach (var c in components.ToList()) Engine.Call(c, method, value); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake, started;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	/// <summary>
	/// enabled is ignored in this stub: Engine.Frame still calls Start and Update on a disabled
	/// behaviour, unlike Unity, which skips them.
	/// </summary>
	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string method, float time) { InvokeRepeating(method, time, 0); }
		public void InvokeRepeating(string method, float time, float repeat) { Engine.Timers.Add(new Engine.Timer { owner = this, method = method, due = Engine.Clock + time, repeat = repeat }); }
		public void CancelInvoke(string method) { Engine.Timers.RemoveAll(t => t.owner == this && t.method == method); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public class Transform : Component
	{
		public Vector3 position;
		Vector3 angles;
		// Read back between 0 and 360, as in the engine.
		public Vector3 eulerAngles { get { return angles; } set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); } }
		// With no parenting, local and world angles are the same.
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		/// <summary>
		/// Adds to the Euler values, unlike Unity, which turns the rotation about the local axes;
		/// the results differ once more than one axis is turned.
		/// </summary>
		public void Rotate(float x, float y, float z) { eulerAngles = new Vector3(angles.x + x, angles.y + y, angles.z + z); }
		static float Wrap(float a) { return (a % 360 + 360) % 360; }
	}

	public class Collider : Component { }
	public class Rigidbody : Component { public bool isKinematic; }
	public class ParticleSystem : Component { public bool playOnAwake; }
	public class Material : Object { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class RenderSettings { public static Material skybox; }

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out var v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }
	public static class Random { public static int Range(int min, int max) { return System.Random.Shared.Next(min, max); } }
	public static class Mathf { public static float Round(float f) { return (float)Math.Round(f); } }
	public static class Time { public static float timeScale = 1, deltaTime; }
	public static class Application { public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); } }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class HideInInspector : Attribute { }

	// The host side: what the engine does between the scripts' calls.
	public static class Engine
	{
		internal class Timer { public MonoBehaviour owner; public string method; public float due, repeat; }
		public static List<GameObject> Objects = new List<GameObject>();
		internal static List<Timer> Timers = new List<Timer>();
		internal static List<Object> Destroyed = new List<Object>();
		public static float Clock;

		public static void Frame(float length)
		{
			Time.deltaTime = length * Time.timeScale;
			Clock += Time.deltaTime;
			foreach (var c in Live().Where(c => !c.awake)) { c.awake = true; Call(c, "Awake", null); Call(c, "OnEnable", null); }
			foreach (var c in Live().Where(c => c.awake && !c.started)) { c.started = true; Call(c, "Start", null); }
			foreach (var c in Live().Where(c => c.started)) Call(c, "Update", null);
			foreach (var t in Timers.Where(t => t.due <= Clock + 0.001f).ToList())
				if (Timers.Contains(t))
				{
					if (t.repeat > 0) t.due += t.repeat; else Timers.Remove(t);
					Call(t.owner, t.method, null);
				}
			foreach (var o in Destroyed) { Objects.Remove(o as GameObject); Timers.RemoveAll(t => t.owner.gameObject == o); }
			Destroyed.Clear();
		}

		public static void Run(float seconds, float frame)
		{
			for (int i = 0; i < Math.Round(seconds / frame); i++) Frame(frame);
		}

		// For a scene load: its objects and timers go.
		public static void Clear() { Objects.Clear(); Timers.Clear(); Destroyed.Clear(); }

		static List<Component> Live() { return Objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList(); }

		// Finds the method by name, public or private; an exception in it is logged and the frame goes on.
		internal static void Call(Component c, string method, object value)
		{
			var m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			try { m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }

	public static class SceneManager
	{
		static string active;
		// Unity loads at the end of the frame: the host carries out this request and clears it.
		public static string Loading;
		/// <summary>
		/// Returns the last requested name at once, unlike Unity, whose active scene changes only
		/// when the load is done.
		/// </summary>
		public static Scene GetActiveScene() { return new Scene { name = active }; }
		public static void LoadScene(string name) { active = Loading = name; }
	}
}
