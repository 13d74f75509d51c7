// Stand-in for the Unity engine's Animator, as the plain stand-in of a controller: parameters keep
// their values, and the scene gives each state (the entry state "", or a trigger's) its clip events,
// sent with SendMessage at their times once that state is entered. Not the engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Animator : Behaviour {
		class ClipEvent {
			public float time;
			public string function;
			public object argument;
		}

		Dictionary<string, List<ClipEvent>> states = new Dictionary<string, List<ClipEvent>>();
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		List<ClipEvent> pending = new List<ClipEvent>();
		float clock;

		public void AddEvent(string state, float time, string function, object argument = null) {
			if (!states.ContainsKey(state))
				states[state] = new List<ClipEvent>();
			states[state].Add(new ClipEvent { time = time, function = function, argument = argument });
		}

		public void SetTrigger(string name) {
			parameters[name] = true;
			Enter(name);
		}

		public void SetFloat(string name, float value) {
			parameters[name] = value;
		}

		public void SetInteger(string name, int value) {
			parameters[name] = value;
		}

		void Start() {
			Enter("");
		}

		void Enter(string state) {
			if (states.ContainsKey(state))
				pending = states[state].Select(e => new ClipEvent { time = clock + e.time, function = e.function, argument = e.argument }).ToList();
		}

		internal void Tick(float deltaTime) {
			clock += deltaTime;
			while (enabled && !destroyed) {
				var due = pending.Where(e => e.time <= clock).OrderBy(e => e.time).FirstOrDefault();
				if (due == null)
					return;
				pending.Remove(due);
				gameObject.SendMessage(due.function, due.argument);
			}
		}

		internal override void Cloned() {
			base.Cloned();
			parameters = new Dictionary<string, object>(parameters);
			pending = new List<ClipEvent>();
			clock = 0f;
		}
	}
}
