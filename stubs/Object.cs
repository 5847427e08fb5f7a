// Stand-in for the Unity engine's Object and GameObject (Unity 3/4 API): the scene's objects, their
// components and hierarchy. Unity can't be had here; this keeps only the members that the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object o) {
			return o is Object other ? this == other : o == null && destroyed;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public static Object FindObjectOfType(Type type) {
			return FindObjectsOfType(type).FirstOrDefault();
		}

		// Returns an array of the type asked for, so that callers may cast it.
		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject go in GameObject.Scene())
				found.AddRange(go.components.Where(c => type.IsInstanceOfType(c)));
			Array result = Array.CreateInstance(type, found.Count);
			Array.Copy(found.ToArray(), result, found.Count);
			return (Object[]) result;
		}

		/// <summary>
		/// Only a GameObject can be copied in this stub: a Component throws InvalidCastException,
		/// while Unity clones the component's whole object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) {
			GameObject source = (GameObject) original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		// Copies a GameObject with its components and children.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject) original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Removed at the end of the frame, or after the given game time.
		public static void Destroy(Object obj, float seconds = 0f) {
			Host.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + seconds));
		}

		// Scenes load additively here, so every object lasts until it is destroyed.
		public static void DontDestroyOnLoad(Object obj) {
		}

		internal virtual void DestroyNow() {
			destroyed = true;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool prefab;
		Transform ownTransform;

		/// <summary>
		/// Any string is accepted as a tag in this stub, while Unity rejects a tag that is not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public bool active = true;

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			all.Add(this);
			ownTransform = (Transform) AddComponent(typeof(Transform));
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		// The live objects of the scene: active, and not prefabs.
		internal static List<GameObject> Scene() {
			return all.Where(go => go.active && !go.prefab).ToList();
		}

		IEnumerable<GameObject> SelfAndChildren() {
			return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.SelfAndChildren()));
		}

		public void SetActiveRecursively(bool state) {
			foreach (GameObject go in SelfAndChildren())
				go.active = state;
		}

		// Adds the components that RequireComponent names first; Awake runs at once.
		public Component AddComponent(Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null)
					AddComponent(required.type);
			Component component = (Component) Activator.CreateInstance(type);
			component.owner = this;
			components.Add(component);
			Host.Call(component, "Awake");
			return component;
		}

		public Component GetComponent(Type type) {
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public T GetComponent<T>() where T : class {
			return GetComponent(typeof(T)) as T;
		}

		public T GetComponentInChildren<T>() where T : class {
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>() where T : class {
			return SelfAndChildren().Where(go => go.active).SelectMany(go => go.components.OfType<T>()).ToArray();
		}

		// Calls the named method, private ones too, on each MonoBehaviour of this object.
		public void SendMessage(string methodName, SendMessageOptions options) {
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				received |= Host.Call(behaviour, methodName);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) {
			return Scene().FirstOrDefault(go => go.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Scene().Where(go => go.tag == tag).ToArray();
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name) { tag = tag, active = active };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Where(c => !(c is Transform))) {
				Component clone = (Component) Activator.CreateInstance(component.GetType());
				for (Type t = component.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						field.SetValue(clone, field.GetValue(component));
				clone.owner = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform);
			foreach (Component clone in copy.components.ToList())
				Host.Call(clone, "Awake");
			return copy;
		}

		internal override void DestroyNow() {
			foreach (GameObject go in SelfAndChildren().ToList()) {
				go.destroyed = true;
				all.Remove(go);
				go.components.ForEach(c => c.destroyed = true);
			}
			transform.parent = null;
		}
	}

	public class Component : Object {
		internal GameObject owner;
		internal bool started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : class {
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class {
			return owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : class {
			return owner.GetComponentsInChildren<T>();
		}

		internal override void DestroyNow() {
			destroyed = true;
			owner.components.Remove(this);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent(Type type) {
			this.type = type;
		}
	}
}
