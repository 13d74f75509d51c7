// Stand-in for the Unity engine's player loop, scene loading, Application, Time, Debug and Input,
// with only the members that the game's scripts and the start call. Engine is the stand-in's own
// hook for the start: it registers the scene builders and advances frames. Not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>>();
		internal static float now;
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool inFrame;
		static int levelToLoad = -1;

		public static IEnumerable<GameObject> Objects {
			get { return scene.ToArray(); }
		}

		public static void RegisterScene(int index, Action build) {
			builders[index] = build;
		}

		/// <summary>
		/// Starts the scripts that have not started, updates the started ones, sends the animators'
		/// due events, then destroys what is due and loads the level asked for.
		/// </summary>
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			now += deltaTime;
			inFrame = true;
			var objects = scene.Where(o => o.active).ToList();
			foreach (var go in objects) {
				foreach (var b in go.components.OfType<Behaviour>().ToList()) {
					if (go.active && !go.destroyed && b.enabled && !b.started) {
						b.started = true;
						Call(b, "Start", null);
					}
				}
			}
			foreach (var go in objects) {
				foreach (var b in go.components.OfType<Behaviour>().ToList()) {
					if (go.active && !go.destroyed && b.enabled && b.started)
						Call(b, "Update", null);
				}
			}
			foreach (var a in scene.Where(o => o.active).Select(o => o.GetComponent<Animator>()).Where(a => a != null).ToList()) {
				if (a.started)
					a.Tick(deltaTime);
			}
			foreach (var d in destroys.Where(d => d.Value <= now).ToList()) {
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
			inFrame = false;
			if (levelToLoad >= 0)
				Load(levelToLoad);
		}

		internal static void LoadLevel(int index) {
			levelToLoad = index;
			if (!inFrame)
				Load(index);
		}

		static void Load(int index) {
			levelToLoad = -1;
			foreach (var go in scene.ToList())
				DestroyNow(go);
			destroys.Clear();
			builders[index]();
		}

		static void DestroyNow(GameObject go) {
			if (go.destroyed)
				return;
			go.destroyed = true;
			scene.Remove(go);
			foreach (var c in go.components) {
				c.destroyed = true;
				Call(c, "OnDestroy", null);
			}
		}

		/// <summary>
		/// Calls the component's method of that name, public or not, with no parameter or one, as
		/// Unity does; an exception in it is logged and the frame goes on.
		/// </summary>
		internal static bool Call(Component c, string methodName, object value) {
			var key = c.GetType().FullName + "." + methodName;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			if (m == null)
				return false;
			var ps = m.GetParameters();
			var args = ps.Length == 0 ? null : new[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try {
				m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
			return true;
		}
	}

	public static class Application {
		public static bool isMobilePlatform;
		public static bool quit;

		public static void LoadLevel(int index) {
			Engine.LoadLevel(index);
		}

		public static void Quit() {
			quit = true;
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.Error.WriteLine("Error: " + message);
		}
	}

	public static class Input {
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Touch[] touches = new Touch[0];

		public static float GetAxis(string axisName) {
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}
	}

	public struct Touch {
		public Vector2 position;
	}
}
