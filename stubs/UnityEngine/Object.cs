// Stand-in for the Unity engine's objects: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform, with only the members that the game's scripts and the start call. Not the engine.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) {
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Copies a GameObject with its components. Fields of the copy that pointed at the original or
		/// its components point at the copy; the copy keeps the original's active state.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var go = (GameObject)original;
			var copy = new GameObject(go.name) { tag = go.tag, active = go.active };
			var map = new Dictionary<object, object> { { go, copy } };
			copy.components.Clear();
			foreach (var c in go.components) {
				var cc = (Component)c.MemberwiseClone();
				map[c] = cc;
				copy.components.Add(cc);
			}
			foreach (var cc in copy.components) {
				for (var t = cc.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						var v = f.GetValue(cc);
						if (v != null && map.ContainsKey(v))
							f.SetValue(cc, map[v]);
					}
				}
				cc.Cloned();
			}
			copy.transform = (Transform)map[go.transform];
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// The object leaves the scene t seconds later, at the end of that frame.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f) {
			Engine.destroys.Add(new KeyValuePair<GameObject, float>((GameObject)obj, Engine.now + t));
		}

		public static T FindObjectOfType<T>() where T : Component {
			return Engine.scene.Where(o => o.active).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeInHierarchy {
			get { return active; }
		}

		public void SetActive(bool value) {
			active = value;
		}

		public T GetComponent<T>() where T : class {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		/// <summary>
		/// Calls every method of that name, with no parameter or one, on this object's scripts.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			bool found = false;
			foreach (var c in components.ToArray()) {
				found |= Engine.Call(c, methodName, value);
			}
			if (!found)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.scene.Where(o => o.active && o.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		internal virtual void Cloned() {
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool started;

		internal override void Cloned() {
			started = false;
		}
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			var e = rotation.eulerAngles;
			rotation.eulerAngles = new Vector3(Wrap(e.x + xAngle), Wrap(e.y + yAngle), Wrap(e.z + zAngle));
		}

		static float Wrap(float angle) {
			return (angle % 360f + 360f) % 360f;
		}
	}
}
