// Stands in for the Unity engine: the scene, level loading and the frame loop, which Unity runs and no script calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> scene = new List<GameObject>();
		// Set by the host.
		public static Action<string> build;
		public static bool quit;
		internal static string nextLevel;
		internal static List<(GameObject obj, float at)> doomed = new List<(GameObject, float)>();

		public static void Load(string level) {
			scene.Clear();
			doomed.Clear();
			Physics2D.touching.Clear();
			Application.loadedLevelName = level;
			Time.timeSinceLevelLoad = 0f;
			build(level);
		}

		public static void Frame() {
			// Every frame lasts a fixed 0.02 s times timeScale, unlike Unity, where deltaTime
			// follows real frame time.
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			StartNew();
			if (Time.deltaTime > 0f) {
				Physics2D.Step(Time.deltaTime);
			}
			scene.ToList().ForEach(obj => Send(obj, "Update"));
			GUI.drawn.Clear();
			scene.ToList().ForEach(obj => Send(obj, "OnGUI"));
			doomed.FindAll(doom => doom.at <= Time.time).ForEach(doom => Remove(doom.obj));
			doomed.RemoveAll(doom => doom.at <= Time.time);
			Input.click = null;
			string level = nextLevel;
			nextLevel = null;
			if (level != null) {
				Load(level);
			}
		}

		internal static List<T> Active<T>() {
			return scene.Where(obj => obj.activeInHierarchy).SelectMany(obj => obj.components.OfType<T>()).ToList();
		}

		// Messages are found by name, as Unity finds them, and reach active objects only.
		internal static void Send(GameObject obj, string message, params object[] args) {
			foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList()) {
				if (obj.activeInHierarchy) {
					Call(behaviour, message, args);
				}
			}
		}

		private static void Call(MonoBehaviour behaviour, string message, params object[] args) {
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(behaviour, args);
		}

		private static void StartNew() {
			List<MonoBehaviour> fresh = Active<MonoBehaviour>().Where(behaviour => !behaviour.started).ToList();
			fresh.ForEach(behaviour => behaviour.started = true);
			// Awake waits for the next frame and runs just before Start, unlike Unity, which calls
			// it as the object is created.
			fresh.ForEach(behaviour => Call(behaviour, "Awake"));
			fresh.ForEach(behaviour => Call(behaviour, "Start"));
		}

		private static void Remove(GameObject obj) {
			scene.Remove(obj);
			obj.transform.children.ForEach(child => Remove(child.gameObject));
		}
	}
}
