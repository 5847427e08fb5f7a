// Stand-in for the Unity engine's MonoBehaviour, coroutines and frame loop (Unity 3/4 API), with the small host
// side that the example and the tests drive: run frames for a game time, press a button for a frame, clear the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		// A coroutine runs to its first yield at once.
		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Host.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}
	}

	public class YieldInstruction {
	}

	public class WaitForSeconds : YieldInstruction {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		object waitFor;
		float waitUntil;
		int startFrame;

		internal bool Ready() {
			if (waitFor is Coroutine other)
				return other.done;
			if (waitFor is WWW www)
				return www.isDone;
			if (waitFor is WaitForSeconds)
				return Time.time >= waitUntil;
			return Host.frame > startFrame;
		}

		internal void Step() {
			done = !routine.MoveNext();
			waitFor = routine.Current;
			startFrame = Host.frame;
			if (waitFor is WaitForSeconds wait)
				waitUntil = Time.time + wait.seconds;
		}
	}

	public static class Host {
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static List<string> pressed = new List<string>();
		static List<string> levels = new List<string>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static int frame;

		public static float frameTime = 0.05f;
		// Builds the scene that Application.LoadLevelAdditive names; the host sets it.
		public static Action<string> loadLevel;
		public static bool quit;

		// Calls a method of that name with no parameters, private ones too; false when there is none.
		internal static bool Call(Component component, string name) {
			Type type = component.GetType();
			string key = type.FullName + "." + name;
			if (!methods.TryGetValue(key, out MethodInfo method)) {
				for (; method == null && type != null; type = type.BaseType)
					method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = method;
			}
			if (method == null)
				return false;
			object result = method.Invoke(component, null);
			if (result is IEnumerator routine)
				((MonoBehaviour) component).StartCoroutine(routine);
			return true;
		}

		internal static void LoadLevel(string name) {
			levels.Add(name);
		}

		// Presses a button for the next frame.
		public static void Press(string button) {
			pressed.Add(button);
		}

		internal static bool IsPressed(string button) {
			return pressed.Contains(button);
		}

		// Runs frames until the given game time has passed, or until the application quits.
		public static void Run(float seconds) {
			for (float end = Time.time + seconds - frameTime / 2; Time.time < end && !quit; )
				Frame();
		}

		public static void Frame() {
			frame++;
			Time.deltaTime = frameTime;
			Time.time += frameTime;
			List<MonoBehaviour> behaviours = GameObject.Scene().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && b.enabled)) {
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && b.enabled && b.gameObject.active && !b.destroyed))
				Call(behaviour, "Update");
			foreach (Coroutine coroutine in coroutines.ToList())
				if (!coroutine.done && !coroutine.owner.destroyed && coroutine.Ready())
					coroutine.Step();
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
			foreach (KeyValuePair<Object, float> entry in destroyQueue.Where(e => e.Value <= Time.time).ToList()) {
				destroyQueue.Remove(entry);
				if (entry.Key != null)
					entry.Key.DestroyNow();
			}
			pressed.Clear();
			List<string> loading = levels.ToList();
			levels.Clear();
			foreach (string level in loading) {
				if (loadLevel != null)
					loadLevel(level);
			}
		}

		// Empties the scene and the loop's state.
		public static void Clear() {
			foreach (GameObject go in GameObject.all.ToList())
				go.DestroyNow();
			coroutines.Clear();
			destroyQueue.Clear();
			pressed.Clear();
			levels.Clear();
			quit = false;
			Time.time = 0;
		}

		// Takes an object out of the scene: it is only a template for Instantiate, as a prefab is.
		public static void Prefab(GameObject go) {
			go.prefab = true;
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
		}

		internal static void Quit() {
			foreach (GameObject go in GameObject.Scene())
				go.SendMessage("OnApplicationQuit", SendMessageOptions.DontRequireReceiver);
			quit = true;
		}
	}
}
