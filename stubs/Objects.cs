// Stand-in for the Unity engine's object model (not Unity): Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour, with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool Dead(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !Dead(o);
		}

		public override bool Equals(object o)
		{
			return o is Object && this == (Object)o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Destroys at once when there is no delay, unlike Unity, which defers destruction to the
		/// end of the current frame, so here the object tests as null on the very next line.
		/// </summary>
		public static void Destroy(Object o, float delay = 0)
		{
			if (delay > 0)
				Engine.timers.Add(new Engine.Timer { action = () => DestroyNow(o), due = Engine.time + delay });
			else
				DestroyNow(o);
		}

		internal static void DestroyNow(Object o)
		{
			if (Dead(o))
				return;
			o.destroyed = true;
			Component c = o as Component;
			GameObject go = o as GameObject;
			if (!ReferenceEquals(c, null))
				c.gameObject.components.Remove(c);
			if (!ReferenceEquals(go, null))
			{
				foreach (Component part in go.components)
					part.destroyed = true;
				foreach (Transform child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				Engine.objects.Remove(go);
			}
			Engine.coroutines.RemoveAll(r => r.owner.destroyed);
			Engine.timers.RemoveAll(t => t.owner != null && t.owner.destroyed);
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			// Only a GameObject is copied and any other original gives null, while Unity's
			// Instantiate of a component copies its whole game object and returns the copied
			// component.
			return go == null ? null : go.Clone(null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = (GameObject)Instantiate(original);
			go.transform.position = position;
			go.transform.rotation = rotation;
			return go;
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : (GameObject)o;
			go.transform.root.gameObject.keep = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;
		public Transform transform;
		public string tag = "Untagged";

		/// <summary>Like Unity's: a RectTransform among the types replaces the Transform.</summary>
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
			foreach (Type t in types.Where(t => t != typeof(RectTransform)))
				AddComponent(t);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			if (value)
				AwakeAll();
			else
				Engine.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
		}

		internal void AwakeAll()
		{
			if (Engine.building || !activeInHierarchy)
				return;
			foreach (Behaviour b in components.OfType<Behaviour>().Where(b => !b.awoken).ToArray())
			{
				b.awoken = true;
				Engine.Invoke(b, "Awake", null);
			}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.AwakeAll();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			AwakeAll();
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return components.OfType<T>().Concat(transform.children.Where(c => c.gameObject.activeSelf)
				.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public bool CompareTag(string value)
		{
			return tag == value;
		}

		public void SendMessage(string method, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
				received |= Engine.Invoke(m, method, value, value != null);
			if (!received)
				Console.WriteLine("SendMessage " + method + " has no receiver on " + name);
		}

		/// <summary>Calls the physics callback on the object's scripts that have it, as Unity does.</summary>
		internal void Message(string method, object value)
		{
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
				if (!destroyed)
					Engine.Invoke(m, method, value, true);
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			return Engine.objects.FirstOrDefault(go => go.activeInHierarchy && go.OnPath(names, names.Length - 1));
		}

		bool OnPath(string[] names, int i)
		{
			if (name != names[i])
				return false;
			if (i == 0)
				return true;
			Transform p = transform.parent;
			return names[i - 1] == "" ? p == null : p != null && p.gameObject.OnPath(names, i - 1);
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => c != transform))
			{
				// Each component is copied field by field, so lists and references to other
				// objects are shared with the original. Unity's Instantiate copies serialized
				// lists and points references within the copied hierarchy at the copies.
				Component made = c.Copy();
				made.gameObject = copy;
				made.awoken = made.started = false;
				copy.components.Add(made);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Clone(copy.transform);
			if (parent == null)
				copy.AwakeAll();
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public override string name
		{
			get { return gameObject.name; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}

		public bool CompareTag(string value)
		{
			return gameObject.CompareTag(value);
		}

		public Rigidbody rigidbody
		{
			get { return gameObject.rigidbody; }
		}

		public Renderer renderer
		{
			get { return gameObject.renderer; }
		}

		public Collider collider
		{
			get { return gameObject.collider; }
		}

		public Animation animation
		{
			get { return gameObject.animation; }
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it calls no OnEnable or OnDisable, which setting Unity's enabled
		/// property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Console.WriteLine("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { routine = routine, owner = this };
			c.Advance();
			return c;
		}

		public Coroutine StartCoroutine(string method)
		{
			MethodInfo m = Engine.Method(GetType(), method);
			if (m != null)
				return StartCoroutine((IEnumerator)m.Invoke(this, null));
			Console.WriteLine("Coroutine '" + method + "' couldn't be started!");
			return null;
		}

		public void Invoke(string method, float time)
		{
			InvokeRepeating(method, time, 0);
		}

		public void InvokeRepeating(string method, float time, float repeatRate)
		{
			Engine.timers.Add(new Engine.Timer { owner = this, method = method, due = Engine.time + time, repeat = repeatRate });
		}

		public void CancelInvoke(string method)
		{
			Engine.timers.RemoveAll(t => t.owner == this && t.method == method);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root
		{
			get { return parent == null ? this : parent.root; }
		}

		public Vector3 position
		{
			// Parents' localScale plays no part in world position here, whereas Unity scales the
			// local position by each parent's scale.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward
		{
			get { return rotation * new Vector3(0, 0, 1); }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform FindChild(string childName)
		{
			return children.FirstOrDefault(c => c.name == childName);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}

		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			float pitch = -Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
			rotation = Quaternion.Euler(pitch, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		/// <summary>The old form: about an axis through its own position, by an angle in radians.</summary>
		public void RotateAround(Vector3 axis, float angle)
		{
			rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation;
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void Translate(float x, float y, float z)
		{
			position += rotation * new Vector3(x, y, z);
		}
	}

	public class RectTransform : Transform { }
}
