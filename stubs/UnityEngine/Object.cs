// Stand-in for Unity's object model: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour with its lifecycle messages, called by reflection as Unity calls them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj, float t = 0f) => Host.Destroy(obj, t);

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectsOfType(typeof(T)).FirstOrDefault();

		public static Object[] FindObjectsOfType(Type type)
		{
			// Only components are searched, so asking for GameObject finds nothing, unlike Unity,
			// which returns the active GameObjects.
			Component[] found = Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Object[] array = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, array, found.Length);
			return array;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			Refresh();
		}

		internal void Refresh()
		{
			foreach (GameObject g in Descendants().ToList())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
					b.Sync();
		}

		internal IEnumerable<GameObject> Descendants() => transform.children.SelectMany(c => c.gameObject.Descendants()).Prepend(this);

		/// <summary>
		/// Matches whole names only; Unity also reads a name containing '/' as a path.
		/// </summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			(c as MonoBehaviour)?.Sync();
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Includes components on inactive descendants, unlike Unity's default, which skips
		/// inactive objects.
		/// </summary>
		public T GetComponentInChildren<T>() => Descendants().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				gameObject.Refresh();
			}
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				on = value;
				(this as MonoBehaviour)?.Sync();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		bool awoken;
		internal bool live, started;

		internal void Sync()
		{
			if (!awoken && !destroyed && gameObject.activeInHierarchy)
			{
				awoken = true;
				Call("Awake");
			}
			bool now = !destroyed && gameObject.activeInHierarchy && enabled;
			if (now != live)
			{
				live = now;
				Call(now ? "OnEnable" : "OnDisable");
			}
		}

		internal void Call(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			try
			{
				// The return value is dropped, so an IEnumerator Start does nothing, unlike Unity,
				// which runs it as a coroutine.
				method?.Invoke(this, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}
	}
}
