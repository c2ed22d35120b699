// Stand-in for the Unity engine (namespace UnityEngine): only the members that the game's scripts and
// the host in example/ call. No physics, rendering or input: the Engine class runs the scripts on a
// fixed time step, sends messages by name, and prints what a device would show or play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Example")]

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// Destruction takes effect at once here; Unity destroys the object after the current
		/// frame's updates.
		/// </summary>
		public static void Destroy(Object o) {
			GameObject go = o as GameObject;
			if (go) go.DestroyTree();
			else if (o != null) o.destroyed = true;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			// Only deactivation reaches the scripts here, as OnDisable; Unity also sends OnEnable
			// when an object becomes active.
			if (was && !activeInHierarchy) Disable();
		}

		IEnumerable<GameObject> Children() { return all.Where(g => g.transform.parent == transform).ToList(); }

		void Disable() {
			foreach (Component c in components.ToList())
				if (c is MonoBehaviour b && b.enabled && b.awoken) Engine.Call(c, "OnDisable");
			foreach (GameObject child in Children())
				if (child.activeSelf) child.Disable();
		}

		internal void DestroyTree() {
			if (activeInHierarchy) Disable();
			foreach (GameObject child in Children()) child.DestroyTree();
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			all.Remove(this);
		}

		public static GameObject Find(string name) { return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponentInChildren<T>() where T : class {
			return GetComponent<T>() ?? Children().Where(g => g.activeInHierarchy).Select(g => g.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		/// <summary>
		/// A method that no component defines is silently skipped here, whereas Unity by default
		/// logs an error for a message with no receiver.
		/// </summary>
		public void SendMessage(string methodName) {
			foreach (Component c in components.ToList()) Engine.Call(c, methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
		internal virtual void Tick(float deltaTime) { }
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}

	public class Behaviour : Component {
		/// <summary>
		/// This is a plain field here, so turning it off sends no OnDisable, as Unity would.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public class Sprite : Object { }
	public class Material : Object { }
	public class AudioClip : Object { }

	public class Renderer : Behaviour {
		public Material material;
		/// <summary>What iTween's fades change; Unity keeps it in the material's or sprite's color.</summary>
		public float alpha = 1f;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class AnimationEvent {
		public float time;
		public string functionName;
	}

	/// <summary>A clip as the game's assets hold it: its length and the events it sends to its object.</summary>
	public class AnimationClip : Object {
		public float length;
		public AnimationEvent[] events = new AnimationEvent[0];
	}

	public class Animator : Behaviour {
		public float speed = 1f;
		/// <summary>The clips the host gives, which Unity would read from the animator controller.</summary>
		public AnimationClip[] clips = new AnimationClip[0];
		AnimationClip playing;
		float clipTime;
		int nextEvent;

		public void Play(string stateName) {
			playing = clips.FirstOrDefault(c => c.name == stateName);
			clipTime = 0;
			nextEvent = 0;
			Console.WriteLine("animation " + stateName + " on " + gameObject.name);
		}

		internal override void Tick(float deltaTime) {
			if (playing == null) return;
			clipTime += deltaTime * speed;
			AnimationClip clip = playing;
			while (playing == clip && nextEvent < clip.events.Length && clip.events[nextEvent].time <= clipTime)
				gameObject.SendMessage(clip.events[nextEvent++].functionName);
			if (playing == clip && clipTime >= clip.length) playing = null;
		}
	}

	public static class AudioSource {
		/// <summary>
		/// This prints the clip's name instead of playing it; the position, and the volume in the
		/// overload below, are ignored.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("sound " + clip.name); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { PlayClipAtPoint(clip, position); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Screen {
		/// <summary>
		/// The screen is a fixed 1280 by 720 here, whereas Unity reports the device's size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public class Camera {
		public static Camera main = new Camera();
		public float orthographicSize = 5f;
	}

	public static class Application {
		public static string bundleIdentifier = "com.example.alphabet";
		public static AsyncOperation LoadLevelAsync(int index) { return Engine.Load(index, false); }
		public static AsyncOperation LoadLevelAdditiveAsync(int index) { return Engine.Load(index, true); }
		/// <summary>
		/// This prints the address instead of opening it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public class AsyncOperation {
		public float progress;
		public bool allowSceneActivation = true;
		public bool isDone;
		internal int level, frame;
		internal bool additive;
	}

	public static class Resources {
		/// <summary>
		/// This body is empty and returns nothing, whereas Unity returns an AsyncOperation and
		/// frees unreferenced assets.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public class TouchScreenKeyboard {
		/// <summary>The keyboard on screen, which the host types into.</summary>
		public static TouchScreenKeyboard opened;
		public string text;
		public bool active = true;
		public static TouchScreenKeyboard Open(string text) { return opened = new TouchScreenKeyboard { text = text }; }
	}

	/// <summary>
	/// The engine's frame loop, which the host drives: scene builders by build index, a fixed time
	/// step, the scripts' Awake, Start and Update, coroutines, tweens, animators and scene loads.
	/// </summary>
	public static class Engine {
		/// <summary>
		/// The time step is fixed at 0.02 seconds, so 50 frames make one second; Unity's frame time
		/// varies.
		/// </summary>
		public const float deltaTime = 0.02f;
		public static float time;
		public static int frameCount;
		public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static List<AsyncOperation> loads = new List<AsyncOperation>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public float until;
		}
		static List<Routine> routines = new List<Routine>();

		internal class Tween {
			public GameObject target;
			public string kind;
			public Hashtable args;
			public float duration, elapsed;
			public Action<float> apply;
		}
		internal static List<Tween> tweens = new List<Tween>();

		/// <summary>Calls a method by name on one component, private ones too, and prints what it throws.</summary>
		internal static void Call(Component c, string method) {
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) return;
			try {
				m.Invoke(c, null);
			} catch (TargetInvocationException e) {
				Console.WriteLine("Exception: " + e.InnerException);
			}
		}

		internal static AsyncOperation Load(int index, bool additive) {
			AsyncOperation op = new AsyncOperation { level = index, additive = additive, frame = frameCount };
			loads.Add(op);
			return op;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r) {
			try {
				if (!r.body.MoveNext()) { routines.Remove(r); return; }
			} catch (Exception e) {
				Console.WriteLine("Exception: " + e);
				routines.Remove(r);
				return;
			}
			r.wait = r.body.Current;
			if (r.wait is WaitForSeconds w) r.until = time + w.seconds;
		}

		static bool Ready(Routine r, bool endOfFrame) {
			if (r.wait is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (r.wait is WaitForSeconds) return time >= r.until - 0.0001f;
			if (r.wait is AsyncOperation op) return op.isDone;
			return true;
		}

		static void StepRoutines(bool endOfFrame) {
			foreach (Routine r in routines.ToList()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (routines.Contains(r) && Ready(r, endOfFrame)) Step(r);
			}
		}

		static IEnumerable<MonoBehaviour> Live() {
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		/// <summary>Runs one frame.</summary>
		public static void Frame() {
			frameCount++;
			time += deltaTime;
			// Awake runs here at the start of the next frame, not when the component is added or
			// its scene loads, as in Unity.
			foreach (MonoBehaviour b in Live().Where(b => !b.awoken)) {
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (MonoBehaviour b in Live().Where(b => b.enabled && !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in Live())
				if (b && b.enabled && b.started) Call(b, "Update");
			StepRoutines(false);
			StepTweens();
			foreach (Component c in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList())
				if (c) c.Tick(deltaTime);
			StepRoutines(true);
			StepLoads();
		}

		/// <summary>Runs the frames of the given number of seconds, at least one.</summary>
		public static void Run(float seconds) {
			do Frame(); while ((seconds -= deltaTime) > 0.0001f);
		}

		static void StepTweens() {
			foreach (Tween t in tweens.ToList()) {
				if (!t.target) { tweens.Remove(t); continue; }
				t.elapsed += deltaTime;
				t.apply(Math.Min(1f, t.elapsed / t.duration));
				if (t.elapsed < t.duration - 0.0001f || !tweens.Remove(t)) continue;
				if (t.args["oncomplete"] is string method)
					((t.args["oncompletetarget"] as GameObject) ?? t.target).SendMessage(method);
			}
		}

		static void StepLoads() {
			foreach (AsyncOperation op in loads.ToList()) {
				if (op.frame == frameCount) continue;
				op.progress = 0.9f;
				if (!op.allowSceneActivation) continue;
				loads.Remove(op);
				if (!op.additive)
					foreach (GameObject g in GameObject.all.ToList()) Object.Destroy(g);
				scenes[op.level]();
				Console.WriteLine("scene " + op.level + " loaded");
				op.progress = 1f;
				op.isDone = true;
			}
		}
	}
}
