// Stand-in for the Unity engine's sprites, UI, event system and analytics, with only the members
// that the game's scripts and the start call. Sprites are blank placeholders; the screen layout is
// the stand-in's own: each UI image covers 100 by 100 pixels around its position. Not the engine.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine {
	public class Sprite : Object {
	}

	public class SpriteRenderer : Behaviour {
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}
}

namespace UnityEngine.Events {
}

namespace UnityEngine.EventSystems {
	public class EventSystem {
		public static EventSystem current = new EventSystem();

		/// <summary>
		/// The active UI objects with an enabled Image under the pointer, the one made last first.
		/// </summary>
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) {
			foreach (var go in Engine.scene.AsEnumerable().Reverse()) {
				var image = go.GetComponent<Image>();
				var p = go.transform.position;
				if (go.active && image != null && image.enabled && Mathf.Abs(p.x - eventData.position.x) <= 50f && Mathf.Abs(p.y - eventData.position.y) <= 50f)
					raycastResults.Add(new RaycastResult { gameObject = go });
			}
		}
	}

	public class PointerEventData {
		public Vector2 position;

		public PointerEventData(EventSystem eventSystem) {
		}
	}

	public struct RaycastResult {
		public GameObject gameObject;
	}
}

namespace UnityEngine.Analytics {
	public static class Analytics {
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) {
			Debug.Log("Analytics " + customEventName + ": " + string.Join(", ", eventData.Select(kv => kv.Key + " " + kv.Value)));
		}
	}
}
