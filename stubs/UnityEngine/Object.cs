/*
 * Stand-in for the Unity engine (not the engine itself): objects, game objects, components and
 * behaviours, with Unity's meaning for the members that the scripts call. No editor, no scene files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		// Every live object (game objects, components and assets), in the order they were made.
		internal static readonly List<Object> live = new List<Object>();
		internal bool destroyed;
		private string objectName = string.Empty;

		public Object() {
			live.Add(this);
		}

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		// The object leaves at the end of the frame.
		public static void Destroy(Object obj) {
			obj.destroyed = true;
		}

		public static void DestroyObject(Object obj) {
			Destroy(obj);
		}

		internal static void RemoveDestroyed() {
			foreach (Object obj in live.ToArray()) {
				if (obj.destroyed) {
					obj.Remove();
				}
			}
		}

		internal virtual void Remove() {
			destroyed = true;
			live.Remove(this);
		}
	}

	public sealed class GameObject : Object {

		internal readonly List<Component> components = new List<Component>();
		public int layer;
		private bool active = true;
		private readonly Transform own;

		public GameObject(string name) {
			this.name = name;
			own = AddComponent<Transform>();
		}

		public Transform transform { get { return own; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public bool activeSelf { get { return active; } }

		internal bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			// Like Unity's serializer, a script's public lists start empty rather than null.
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				if (field.GetValue(component) == null && field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>)) {
					field.SetValue(component, Activator.CreateInstance(field.FieldType));
				}
			}
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		internal override void Remove() {
			foreach (Transform child in transform) {
				child.gameObject.Remove();
			}
			foreach (Component component in components.ToArray()) {
				component.Remove();
			}
			if (transform.parent != null) {
				transform.parent.children.Remove(transform);
			}
			base.Remove();
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found = gameObject.components.OfType<T>().ToList();
			foreach (Transform child in transform) {
				found.AddRange(child.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		internal override void Remove() {
			gameObject.components.Remove(this);
			base.Remove();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool awoken;
		internal bool started;

		// Runs to the first yield now; the player loop resumes it once a frame.
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) {
				PlayerLoop.coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
			}
		}

		// Calls a message such as Update or OnTriggerEnter by name, as Unity does; it may be private.
		internal void Send(string message) {
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) {
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}
}
