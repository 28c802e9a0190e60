// Stand-in for Unity's engine, not Unity itself: objects, game objects, components and transforms,
// only as far as the game's scripts and the other stand-ins use them.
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

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !Alive(a) && !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object obj) => Engine.doomed.Add(obj);
		/// <summary>
		/// Only a GameObject is accepted here, and a component argument fails the cast, while Unity
		/// keeps that component's game object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		public static Object Instantiate(Object original)
		{
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.localPosition, t.localRotation);
		}

		/// <summary>A deep copy of the hierarchy; every field that points into it is pointed at the copy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = Copy((GameObject)original, null, map);
			root.name = original.name + "(Clone)";
			root.transform.localPosition = position;
			root.transform.localRotation = rotation;
			foreach (Component copy in map.Values.OfType<Component>())
				for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(copy, Remap(f.GetValue(copy), map));
			Engine.Wake(root);
			return root;
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(g.name) { tag = g.tag, active = g.active };
			map[g] = copy;
			map[g.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = g.transform.localPosition;
			copy.transform.localRotation = g.transform.localRotation;
			copy.transform.localScale = g.transform.localScale;
			foreach (Component c in g.components.Skip(1))
			{
				var n = (Component)c.MemberwiseClone();
				n.gameObject = copy;
				if (n is MonoBehaviour b)
					b.awoken = b.started = false;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in g.transform.children)
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array array)
			{
				array = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
					array.SetValue(Remap(array.GetValue(i), map), i);
				return array;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool asset = !Engine.loaded;
		internal bool active = true, kept;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			if (!asset)
				Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			Engine.Wake(this);
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T>() where T : Component => Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(t => t.gameObject.Tree()).Prepend(this);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(string type) => AddComponent(typeof(GameObject).Assembly.GetType("UnityEngine." + type));

		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type));
			Engine.Wake(this);
			return c;
		}

		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				Engine.Call(b, methodName, value);
		}

		/// <summary>
		/// Matches whole names only, unlike Unity's Find, which also takes a path with slashes
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.Active.FirstOrDefault(g => g.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public bool CompareTag(string tag) => gameObject.tag == tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field, so changing it calls no OnEnable or OnDisable, unlike Unity's enabled
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				// Keeps the local position, rotation and scale, so the world pose changes with the
				// new parent, whereas Unity's parent setter keeps the world pose.
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Matrix4x4 localToWorldMatrix => parent == null ? Local : parent.localToWorldMatrix * Local;
		public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;
		Matrix4x4 Local => Matrix4x4.TRS(localPosition, localRotation, localScale);
		Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;
		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		public Vector3 position
		{
			get => localToWorldMatrix.MultiplyPoint(Vector3.zero);
			set => localPosition = parent == null ? value : parent.worldToLocalMatrix.MultiplyPoint(value);
		}

		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
	}
}
