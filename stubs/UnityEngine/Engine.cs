/*
 * Stand-in for the Unity engine (not the engine itself): the player loop, levels, input, GUI records,
 * time, resources and the log. The host (the start or a test) builds levels in code, sets input and
 * runs frames with PlayerLoop.Frame; nothing is drawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class PlayerLoop {

		internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour behaviour in Active().Where(b => !b.awoken)) {
				behaviour.awoken = true;
				behaviour.Send("Awake");
			}
			foreach (MonoBehaviour behaviour in Active().Where(b => b.enabled && !b.started)) {
				behaviour.started = true;
				behaviour.Send("Start");
			}
			Call("Update");
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> routine in coroutines.ToArray()) {
				if (routine.Key.destroyed || !routine.Value.MoveNext()) {
					coroutines.Remove(routine);
				}
			}
			Call("LateUpdate");
			GUI.drawn.Clear();
			Call("OnGUI");
			Input.click = null;
			Object.RemoveDestroyed();
			Application.EndFrame();
		}

		// Behaviours on active objects; inactive ones (or with an inactive parent) get no calls.
		private static MonoBehaviour[] Active() {
			return Object.live.OfType<MonoBehaviour>().Where(b => b.gameObject.activeInHierarchy).ToArray();
		}

		private static void Call(string message) {
			foreach (MonoBehaviour behaviour in Active().Where(b => b.enabled && b.started)) {
				behaviour.Send(message);
			}
		}
	}

	public sealed class AsyncOperation {

		internal readonly string level;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }

		internal AsyncOperation(string level) {
			this.level = level;
		}
	}

	public class Application {

		// Builds a level's objects, by the level's name.
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static string loadedLevelName { get; private set; }
		public static bool isPlaying { get; private set; }
		private static string nextLevel;
		private static AsyncOperation loading;

		static Application() {
			loadedLevelName = string.Empty;
			isPlaying = true;
		}

		// The level changes at the end of the frame.
		public static void LoadLevel(string name) {
			nextLevel = name;
		}

		// Progress rises over four frames to 1; then the level changes.
		public static AsyncOperation LoadLevelAsync(string name) {
			loading = new AsyncOperation(name);
			return loading;
		}

		public static void Quit() {
			isPlaying = false;
		}

		internal static void EndFrame() {
			if (loading != null) {
				loading.progress = Math.Min(1, loading.progress + 0.25f);
				if (loading.progress == 1) {
					loading.isDone = true;
					nextLevel = loading.level;
					loading = null;
				}
			}
			if (nextLevel != null) {
				string name = nextLevel;
				nextLevel = null;
				Load(name);
			}
		}

		private static void Load(string name) {
			Action build;
			if (!levels.TryGetValue(name, out build)) {
				Debug.Log("Level '" + name + "' couldn't be loaded because it has no builder in Application.levels");
				return;
			}
			foreach (GameObject gameObject in Object.live.OfType<GameObject>().ToArray()) {
				Object.Destroy(gameObject);
			}
			Object.RemoveDestroyed();
			loadedLevelName = name;
			build();
		}
	}

	public class Input {

		internal static Vector2? click;
		private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		private static readonly HashSet<string> held = new HashSet<string>();

		public static bool anyKey { get { return held.Count > 0 || axes.Values.Any(value => value != 0); } }

		public static float GetAxis(string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetButton(string buttonName) {
			return held.Contains(buttonName);
		}

		public static bool GetKey(string name) {
			return held.Contains(name);
		}

		public static void SetAxis(string name, float value) {
			axes[name] = value;
		}

		// A held name answers GetButton and GetKey.
		public static void SetHeld(string name, bool down) {
			if (down) {
				held.Add(name);
			}
			else {
				held.Remove(name);
			}
		}

		// A click at GUI coordinates (top left is 0, 0) for the next frame's GUI.Button calls.
		public static void Click(float x, float y) {
			click = new Vector2(x, y);
		}
	}

	public class GUI {

		// The texts of the labels and buttons drawn in the last frame, in order.
		public static readonly List<string> drawn = new List<string>();

		public static bool Button(Rect position, string text) {
			drawn.Add(text);
			Vector2? click = Input.click;
			return click.HasValue && click.Value.x >= position.x && click.Value.x < position.x + position.width && click.Value.y >= position.y && click.Value.y < position.y + position.height;
		}

		public static void Label(Rect position, string text) {
			drawn.Add(text);
		}
	}

	public class GUILayout {
		public static void Label(string text) {
			GUI.drawn.Add(text);
		}
	}

	public class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public class Time {
		public static float deltaTime { get; internal set; }
	}

	public class Resources {

		public static Object[] FindObjectsOfTypeAll(Type type) {
			return Object.live.Where(type.IsInstanceOfType).ToArray();
		}

		// Frees the assets that no component of the scene reaches through its fields.
		public static void UnloadUnusedAssets() {
			HashSet<object> used = new HashSet<object>();
			foreach (Component component in Object.live.OfType<Component>().ToArray()) {
				Mark(component, used);
			}
			foreach (Object asset in Object.live.Where(o => !(o is GameObject || o is Component || used.Contains(o))).ToArray()) {
				asset.Remove();
			}
		}

		private static void Mark(object value, HashSet<object> used) {
			for (Type type = value.GetType(); type != null; type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object reached = field.GetValue(value);
					IEnumerable many = reached as IEnumerable;
					foreach (object item in many != null && !(reached is string) ? many : new object[] { reached }) {
						if (item is Object && !(item is GameObject || item is Component) && used.Add(item)) {
							Mark(item, used);
						}
					}
				}
			}
		}
	}

	public class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}
}
