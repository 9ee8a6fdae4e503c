// Stand-in for the Unity engine (UnityEngine), plain and just enough for the game's scripts: a scene
// of GameObjects, the MonoBehaviour messages and coroutines, the maths, PlayerPrefs in memory and WWW
// over HttpClient. Engine is the host's part: it runs the frames in game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a?.Alive(), b?.Alive());
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();
		Object Alive() => destroyed ? null : this;

		/// <summary>
		/// Destruction takes effect at once here and only on the given GameObject: a component
		/// argument throws InvalidCastException and child objects stay in the scene. Unity accepts
		/// components, destroys the whole hierarchy and waits until after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj) {
			GameObject gameObject = (GameObject)obj;
			gameObject.destroyed = true;
			foreach (Component component in gameObject.components) component.destroyed = true;
			Engine.scene.Remove(gameObject);
		}

		/// <summary>
		/// A component argument throws InvalidCastException here; Unity also accepts a component
		/// and keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;

		// A new active GameObject with a copy of each of the original's components.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// The clone comes out active even from an inactive original, its components are
			// shallow copies and children are not copied; Unity clones the whole hierarchy and
			// keeps the original's active state.
			GameObject source = (GameObject)original, copy = new GameObject(source.name + "(Clone)");
			copy.active = false;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in source.components.Skip(1)) {
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				clone.awoken = clone.started = false;
				copy.components.Add(clone);
			}
			copy.SetActive(true);
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object =>
			Engine.scene.Where(g => g.active).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf => active;

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (active) Engine.Awake(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Only Awake is sent on activation; Unity also sends OnEnable then, and OnDisable on
		/// deactivation.
		/// </summary>
		public void SetActive(bool value) {
			active = value;
			if (value) foreach (Component component in components.ToList()) Engine.Awake(component);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		// Positions and rotations are kept in world space only, so the local rotation is the world one.
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 right => rotation * Vector3.right;
		public Vector3 forward => rotation * Vector3.forward;

		public Transform FindChild(string name) =>
			Engine.scene.Select(g => g.transform).FirstOrDefault(t => t.parent == this && t.gameObject.name == name);
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(string methodName) =>
			StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Engine.Any).Invoke(this, Engine.Any, null, null, null));

		public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, body = routine });

		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>
	/// The host's part, which Unity plays itself: Frame runs one frame of the given length in game
	/// time; Reset empties the scene and PlayerPrefs, as a new start of the game.
	/// </summary>
	public static class Engine {
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions;
		internal static List<GameObject> scene = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static float time;

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public WWW download;
			public float until;
		}

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			time += deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started && Live(b))) {
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours()) if (Live(behaviour)) Send(behaviour, "Update");
			foreach (Routine routine in routines.ToList()) {
				if (!Live(routine.owner)) routines.Remove(routine);
				else if (routine.download != null ? routine.download.isDone : time >= routine.until) {
					routines.Remove(routine);
					Step(routine);
				}
			}
		}

		public static void Reset() {
			foreach (GameObject gameObject in scene.ToList()) Object.Destroy(gameObject);
			routines.Clear();
			time = 0;
			Application.loadedLevel = 0;
			PlayerPrefs.ints.Clear();
		}

		// Runs a coroutine up to its next yield, then waits for what it yielded.
		internal static void Step(Routine routine) {
			if (!routine.body.MoveNext()) return;
			routine.download = routine.body.Current as WWW;
			routine.until = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
			routines.Add(routine);
		}

		internal static void Awake(Component component) {
			if (component.awoken) return;
			component.awoken = true;
			Send(component, "Awake");
		}

		internal static void Send(Component component, string message, params object[] args) {
			MethodInfo method = component.GetType().GetMethod(message, Any);
			method?.Invoke(component, Any, null, method.GetParameters().Length == 0 ? null : args, null);
		}

		internal static List<MonoBehaviour> Behaviours() =>
			scene.Where(g => g.active).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

		static bool Live(Component component) => !component.destroyed && component.gameObject.active;
	}

	public static class Application {
		public static int loadedLevel;
		public static bool isPlaying = true;
		// The device the game runs on.
		public static RuntimePlatform platform = RuntimePlatform.Android;

		// What DontDestroyOnLoad did not keep leaves the scene; the kept behaviours hear of the load.
		public static void LoadLevel(int index) {
			// No objects of the new level are created here, whereas Unity loads the level's own
			// objects.
			Debug.Log("Application: LoadLevel " + index);
			foreach (GameObject gameObject in Engine.scene.Where(g => !g.kept).ToList()) Object.Destroy(gameObject);
			loadedLevel = index;
			foreach (MonoBehaviour behaviour in Engine.Behaviours()) Engine.Send(behaviour, "OnLevelWasLoaded", index);
		}

		// The device would open the page.
		public static void OpenURL(string url) => Debug.Log("Application: OpenURL " + url);
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public class WWW {
		public string text = "", error;
		Task download;

		public WWW(string url) {
			Debug.Log("WWW: GET " + url);
			download = Get(url);
		}

		public bool isDone => download.IsCompleted;

		// HttpClient honours the http_proxy setting.
		async Task Get(string url) {
			try {
				HttpResponseMessage response = await new HttpClient().GetAsync(url);
				text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) {
				error = e.Message;
			}
		}

		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>
	/// Values live only in memory, only ints are kept, and Engine.Reset clears them; Unity keeps
	/// PlayerPrefs on disk across runs.
	/// </summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Gizmos {
		public static Color color;
		/// <summary>
		/// Draws nothing here, unlike Unity, which shows the sphere in the Scene view.
		/// </summary>
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public struct Color {
		public float r, g, b, a;
		public static Color red => new Color { r = 1, a = 1 };
	}

	public static class SystemInfo {
		public static string operatingSystem => System.Runtime.InteropServices.RuntimeInformation.OSDescription;
	}

	public class HideInInspector : Attribute { }

	public static class Random {
		static System.Random random = new System.Random();
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Mathf {
		internal const float Deg2Rad = (float)Math.PI / 180, Rad2Deg = 1 / Deg2Rad;
		public static float Abs(float f) => Math.Abs(f);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => a * (1 / d);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		// A critically damped spring over Time.deltaTime that settles on target in about smoothTime.
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime) {
			float omega = 2 / smoothTime, x = omega * Time.deltaTime;
			float decay = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
			Vector3 change = current - target, pull = (currentVelocity + change * omega) * Time.deltaTime;
			currentVelocity = (currentVelocity - pull * omega) * decay;
			return target + (change + pull) * decay;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// Degrees about z, then x, then y, as Unity turns them.
		public static Quaternion Euler(float x, float y, float z) => Turn(y, Vector3.up) * Turn(x, Vector3.right) * Turn(z, Vector3.forward);

		static Quaternion Turn(float degrees, Vector3 axis) {
			float half = degrees * Mathf.Deg2Rad / 2, sin = (float)Math.Sin(half);
			return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, (float)Math.Cos(half));
		}

		// Looks along forward with the world's up: a turn about y, then a pitch, no roll.
		public static Quaternion LookRotation(Vector3 forward) {
			if (forward.magnitude < 1e-5f) return identity;
			Vector3 f = forward.normalized;
			return Euler(-(float)Math.Asin(f.y) * Mathf.Rad2Deg, (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}
}
