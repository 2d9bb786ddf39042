// stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only what the scripts use
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; } = "";

		// a destroyed object equals null and tests false
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return ReferenceEquals(a, b) || (!a && !b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return this == (o as Object); }
		public override int GetHashCode () { return base.GetHashCode(); }

		/// <summary>
		/// Unity's Instantiate also takes a component, cloning its object and returning the copied
		/// component; this stub casts the original to GameObject, so a component throws
		/// InvalidCastException.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Copy();
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Activate(copy);
			return copy;
		}

		// at the end of the frame
		public static void Destroy (Object obj) { Host.toDestroy.Add(obj); }

		public static void DestroyImmediate (Object obj) { Host.DestroyNow(obj); }

		public static void DontDestroyOnLoad (Object target) {
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.kept = true;
		}

		public static Object FindObjectOfType (Type type) {
			return Host.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c);
		}

		public static T FindObjectOfType<T> () where T : Component { return (T)FindObjectOfType(typeof(T)); }
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool kept, keptOut;
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name, params Type[] components) {
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Attach(transform);
			Host.objects.Add(this);
			foreach (Type t in components.Where(t => t != typeof(RectTransform))) AddComponent(t);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !keptOut && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (was && !activeInHierarchy) Host.Deactivate(this);
			if (!was && activeInHierarchy) Host.Activate(this);
		}

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (activeInHierarchy) Host.Wake(c);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		// a base type finds a subclass
		public Component GetComponent (Type type) {
			return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }

		public T[] GetComponents<T> () where T : Component {
			return components.Where(c => !c.destroyed).OfType<T>().ToArray();
		}

		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			if (activeInHierarchy) {
				foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) received |= Host.Call(b, methodName, value);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// active objects only
		public static GameObject Find (string name) {
			return Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		/// <summary>
		/// Here a tag that is not defined gives an empty array, and FindGameObjectWithTag gives
		/// null, unlike Unity, which throws for both.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Host.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}

		void Attach (Component c) {
			c.gameObject = this;
			components.Add(c);
		}

		// a copy with copies of its components and children
		internal GameObject Copy () {
			GameObject g = new GameObject(name, transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			g.tag = tag;
			g.active = active;
			g.transform.localPosition = transform.localPosition;
			g.transform.localRotation = transform.localRotation;
			g.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => c != transform)) g.Attach(c.Clone());
			foreach (Transform child in transform) child.gameObject.Copy().transform.SetParent(g.transform, false);
			return g;
		}
	}

	public class Component : Object {
		internal bool awoken, started, enabledCalled;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage (string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		/// <summary>
		/// MemberwiseClone copies fields shallowly, so a copied component still refers to the
		/// original's objects and shares its lists, while Unity's Instantiate copies serialized
		/// lists and points references inside the cloned hierarchy at the new copies.
		/// </summary>
		internal Component Clone () {
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = c.enabledCalled = false;
			return c;
		}
	}

	public class Behaviour : Component {
		bool on = true;

		// calls OnEnable and OnDisable as it changes
		public bool enabled {
			get { return on; }
			set {
				on = value;
				if (awoken && gameObject.activeInHierarchy) Host.Switch(this, value);
			}
		}
	}

	public class MonoBehaviour : Behaviour {

		public void Invoke (string methodName, float time) {
			Host.timers.Add(new Host.Timed { owner = this, method = methodName, due = Host.time + time });
		}

		public void StartCoroutine (IEnumerator routine) { Host.Resume(this, routine); }

		public void StartCoroutine (string methodName, object value) { Host.Call(this, methodName, value); }
	}

	public class Transform : Component, IEnumerable {
		List<Transform> children = new List<Transform>();
		Transform parentT;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			// Unlike Unity, world position here ignores each parent's localScale; Unity also
			// scales localPosition by the parents' scale.
			get { return parentT ? parentT.position + parentT.rotation * localPosition : localPosition; }
			set { localPosition = parentT ? Quaternion.Inverse(parentT.rotation) * (value - parentT.position) : value; }
		}

		public Quaternion rotation {
			get { return parentT ? parentT.rotation * localRotation : localRotation; }
			set { localRotation = parentT ? Quaternion.Inverse(parentT.rotation) * value : value; }
		}

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }

		public void SetParent (Transform newParent, bool worldPositionStays) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentT) parentT.children.Remove(this);
			parentT = newParent;
			if (parentT) parentT.children.Add(this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
		}

		public int childCount { get { return children.Count; } }

		public IEnumerator GetEnumerator () { return children.ToArray().GetEnumerator(); }

		public void Rotate (Vector3 axis, float angle) {
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}
	}

	public class RectTransform : Transform {
	}
}
