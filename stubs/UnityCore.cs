// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with Unity's lifecycle (Awake and OnEnable on activation, Start
// before the first update), Find over active objects and SendMessage by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public class Object
	{
		string objectName = "";
		public virtual string name { get => objectName; set => objectName = value; }

		public static void Destroy(Object obj)
		{
			// Removal happens at once and sends no OnDisable or OnDestroy. Unity instead destroys
			// the object after the current update loop and calls those messages.
			if (obj is Component c) c.gameObject.components.Remove(c);
			else if (obj is GameObject go) go.Destroy();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, and passing a Component throws
			// InvalidCastException. Unity's Instantiate also accepts a component and returns that
			// component on the copy.
			var clone = ((GameObject)original).Clone(null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.Activated();
			return clone;
		}

		internal Object CloneMembers() => (Object)MemberwiseClone();
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeSelf; set => SetActive(value); }

		public void SetActive(bool value) => ChangeActive(() => activeSelf = value);
		public void SetActiveRecursively(bool value) => ChangeActive(() => { foreach (var t in transform.Subtree()) t.gameObject.activeSelf = value; });

		// Awake on first activation, then OnEnable, for every object of the subtree made active.
		void ChangeActive(Action change)
		{
			var asleep = transform.Subtree().Where(t => !t.gameObject.activeInHierarchy).ToList();
			change();
			Wake(asleep);
		}

		internal void Activated() => Wake(transform.Subtree());

		static void Wake(IEnumerable<Transform> subtree)
		{
			if (Engine.building) return;
			foreach (var t in subtree.Where(t => t.gameObject.activeInHierarchy).ToList())
				foreach (var c in t.gameObject.components.ToList()) c.Wake();
		}

		internal void Destroy()
		{
			foreach (var t in transform.Subtree()) Engine.objects.Remove(t.gameObject);
			transform.parent = null;
		}

		internal GameObject Clone(Transform parent)
		{
			var go = new GameObject(name) { activeSelf = activeSelf };
			go.transform.parent = parent;
			go.transform.localPosition = transform.localPosition;
			go.transform.localRotation = transform.localRotation;
			go.transform.localScale = transform.localScale;
			foreach (var c in components.Where(c => !(c is Transform)))
			{
				var copy = (Component)c.CloneMembers();
				copy.gameObject = go;
				copy.awoken = copy.started = false;
				go.components.Add(copy);
			}
			foreach (var child in transform.children.ToList()) child.gameObject.Clone(go.transform);
			return go;
		}

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (!Engine.building && activeInHierarchy) c.Wake();
			return c;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		static Component[] Typed(Type type, IEnumerable<Component> found)
		{
			var list = found.Where(type.IsInstanceOfType).ToList();
			var array = (Component[])Array.CreateInstance(type, list.Count);
			for (int i = 0; i < list.Count; i++) array[i] = list[i];
			return array;
		}

		public Component[] GetComponents(Type type) => Typed(type, components);
		IEnumerable<Component> ActiveInChildren() => transform.Subtree().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components);
		public Component[] GetComponentsInChildren(Type type) => Typed(type, ActiveInChildren());
		public T GetComponentInChildren<T>() where T : class => ActiveInChildren().OfType<T>().FirstOrDefault();

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
		public Camera camera => GetComponent<Camera>();
		public AudioSource audio => GetComponent<AudioSource>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		// Calls the method on each component: with the value when it takes one parameter, without
		// it when it takes none.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var c in components.ToList())
				{
					var m = Engine.FindMethod(c.GetType(), methodName);
					if (m == null) continue;
					var ps = m.GetParameters();
					object[] args = ps.Length == 0 ? null : new[] { Engine.Convert(value, ps[0].ParameterType) };
					Engine.Invoke(c, m, args);
					received = true;
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				throw new MissingMethodException($"SendMessage {methodName} has no receiver on {name}");
		}

		// Active objects only; a name with '/' is a path from a root object.
		public static GameObject Find(string name)
		{
			var parts = name.Split('/');
			foreach (var go in Engine.objects.ToList())
			{
				if (!go.activeInHierarchy) continue;
				if (parts.Length == 1) { if (go.name == name) return go; continue; }
				if (go.transform.parent != null || go.name != parts[0]) continue;
				Transform t = go.transform;
				for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		internal void Wake()
		{
			if (!awoken) { awoken = true; Engine.Call(this, "Awake"); }
			if (this is Behaviour b && b.enabled) Engine.Call(this, "OnEnable");
		}

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public Component[] GetComponents(Type type) => gameObject.GetComponents(type);
		public Component[] GetComponentsInChildren(Type type) => gameObject.GetComponentsInChildren(type);
		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Animation animation => gameObject.animation;
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				bool was = isEnabled;
				isEnabled = value;
				if (!was && value && awoken && gameObject.activeInHierarchy) Engine.Call(this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		internal IEnumerable<Transform> Subtree() => new[] { this }.Concat(children.ToList().SelectMany(c => c.Subtree()));

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.TransformPoint(localPosition);
			set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parent == null ? inParent : parent.TransformPoint(inParent);
		}
		public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = parent == null ? p : parent.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRotation) * (inParent - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;

		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				var s = localScale;
				var inverse = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1 / s.x, 1 / s.y, 1 / s.z))
					* Matrix4x4.TRS(Vector3.zero, Quaternion.Inverse(localRotation), Vector3.one)
					* Matrix4x4.TRS(-localPosition, Quaternion.identity, Vector3.one);
				return parent == null ? inverse : inverse * parent.worldToLocalMatrix;
			}
		}

		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
		public void LookAt(Transform target) => LookAt(target, Vector3.up);
		public void LookAt(Transform target, Vector3 worldUp) => rotation = Quaternion.LookRotation(target.position - position, worldUp);
		public Transform Find(string childName) => children.FirstOrDefault(c => c.gameObject.name == childName);
	}
}
