// Stand-in for Unity's UnityEngine (the engine is not here): the scene's objects and components,
// kept in memory with no rendering, physics or sound. Host runs the scripts' messages.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponentAttribute : Attribute {
		public RequireComponentAttribute(Type type) { }
	}

	public class Object {
		public string name;
		internal bool destroyed;

		// A component or transform goes with its object.
		internal virtual bool Gone { get { return destroyed; } }

		public static implicit operator bool(Object o) {
			return o != null && !o.Gone;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject go = Clone((GameObject)original);
			go.transform.position = position;
			go.transform.rotation = rotation;
			return go;
		}

		// A copy in the scene, with its components' fields and its children.
		static GameObject Clone(GameObject original) {
			GameObject go = new GameObject(original.name) { tag = original.tag, layer = original.layer };
			go.transform.position = original.transform.position;
			go.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components) {
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = go;
				if (copy is MonoBehaviour b) b.started = false;
				go.components.Add(copy);
			}
			foreach (Transform child in original.transform) Clone(child.gameObject).transform.parent = go.transform;
			return go;
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t) {
			// Only a GameObject can be destroyed here, because a component fails the cast. Unity's
			// Destroy can also remove a single component.
			Host.destroys.Add(((GameObject)obj, Time.time + t));
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal override bool Gone { get { return gameObject.Gone; } }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, SendMessageOptions options) {
			gameObject.SendMessage(methodName, null, options);
		}

		// This object first, then each parent.
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) {
			bool received = false;
			for (Transform t = transform; t; t = t.parent) received |= t.gameObject.Receive(methodName, value);
			GameObject.Check(received, methodName, options);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(string methodName) {
			object routine;
			Host.Call(this, methodName, null, out routine);
			Host.Step(this, (IEnumerator)routine);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			Check(Receive(methodName, value), methodName, options);
		}

		// Calls the message on each enabled MonoBehaviour that has it.
		internal bool Receive(string methodName, object value) {
			bool received = false;
			foreach (Component c in components.ToArray()) {
				object result;
				// Disabled behaviours are skipped here, whereas Unity still sends the message to
				// them.
				if (c is MonoBehaviour b && b.enabled && Host.Call(b, methodName, value, out result)) received = true;
			}
			return received;
		}

		internal static void Check(bool received, string methodName, SendMessageOptions options) {
			// A missing receiver throws here, whereas Unity only logs an error.
			if (!received && options == SendMessageOptions.RequireReceiver) throw new MissingMethodException("SendMessage " + methodName + " has no receiver");
		}

		public static GameObject Find(string name) {
			return Host.scene.Find(g => g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Host.scene.FindAll(g => g.tag == tag).ToArray();
		}
	}

	// World positions only: a child does not follow its parent.
	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}
	}
}
