// Stand-in of the Unity engine (UnityEngine): objects, components and game objects of one static scene, for building and running the mod outside Unity. Not Unity's code; it renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName()
		{
			return objectName;
		}

		internal virtual void SetName(string value)
		{
			objectName = value;
		}

		internal static bool Alive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return Alive(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aliveA = Alive(a);
			bool aliveB = Alive(b);
			if (!aliveA || !aliveB)
			{
				return ReferenceEquals(a, b) || (!aliveA && !aliveB);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other) || (other == null && destroyed);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return destroyed ? "null" : name + " (" + GetType().FullName + ")";
		}

		public static void Destroy(Object obj)
		{
			if (Alive(obj) && !Engine.PendingDestroy.Contains(obj))
			{
				Engine.PendingDestroy.Add(obj);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
			{
				go.keptOnLoad = true;
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.Collect<T>(false);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return Cloner.Clone(original, null, default(Quaternion));
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Cloner.Clone(original, position, rotation);
		}
	}

	public class ScriptableObject : Object
	{
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject
		{
			get { return go; }
		}

		public Transform transform
		{
			get { return go?.transform; }
		}

		internal override string GetName()
		{
			return go != null ? go.name : base.GetName();
		}

		internal override void SetName(string value)
		{
			if (go != null)
			{
				go.name = value;
			}
			else
			{
				base.SetName(value);
			}
		}

		// Called on a copy made by Instantiate after its fields were copied, to unshare engine state.
		internal virtual void Cloned()
		{
		}

		public T GetComponent<T>()
		{
			return go != null ? go.GetComponent<T>() : default(T);
		}

		public T[] GetComponents<T>()
		{
			return go != null ? go.GetComponents<T>() : new T[0];
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return go != null ? go.GetComponentsInChildren<T>(includeInactive) : new T[0];
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float delay)
		{
			if (delay <= 0f)
			{
				Engine.Call(this, methodName, true);
			}
			else
			{
				Engine.PendingInvokes.Add(new Engine.PendingInvoke { Target = this, Method = methodName, Due = Time.time + delay });
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		internal bool keptOnLoad;
		bool activeSelfValue = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool joinScene)
		{
			this.name = name;
			Transform t = new Transform();
			t.go = this;
			components.Add(t);
			transform = t;
			if (joinScene)
			{
				inScene = true;
				Engine.Objects.Add(this);
			}
		}

		public Transform transform { get; }

		public GameObject gameObject
		{
			get { return this; }
		}

		public int layer { get; set; }

		public string tag { get; set; } = "Untagged";

		public bool activeSelf
		{
			get { return activeSelfValue; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform p = transform.parent;
				return activeSelfValue && (p == null || p.gameObject.activeInHierarchy);
			}
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			// Only stores the flag. Unity also runs OnEnable or OnDisable on the object's scripts
			// when this changes whether the object is active in the hierarchy.
			activeSelfValue = value;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour mb)
			{
				Engine.Behaviours.Add(mb);
				// Awake is requested at once, even on an inactive object and before the caller
				// sets any field. Unity defers Awake on an inactive object until that object is
				// activated.
				Engine.Call(mb, "Awake", false);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T found)
				{
					return found;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			AddOwn(list);
			return list.ToArray();
		}

		void AddOwn<T>(List<T> list)
		{
			foreach (Component c in components)
			{
				if (c is T found)
				{
					list.Add(found);
				}
			}
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectChildren(list, includeInactive);
			return list.ToArray();
		}

		void CollectChildren<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			AddOwn(list);
			foreach (Transform child in transform.children)
			{
				child.gameObject.CollectChildren(list, includeInactive);
			}
		}

		public T[] GetComponentsInParent<T>()
		{
			List<T> list = new List<T>();
			for (Transform t = transform; t != null; t = t.parent)
			{
				if (t.gameObject.activeInHierarchy)
				{
					t.gameObject.AddOwn(list);
				}
			}
			return list.ToArray();
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Objects)
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			if (name == null || !name.Contains('/'))
			{
				return null;
			}
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.Objects)
			{
				if (go.activeInHierarchy && MatchesPath(go.transform, parts, rooted))
				{
					return go;
				}
			}
			return null;
		}

		static bool MatchesPath(Transform t, string[] parts, bool rooted)
		{
			for (int i = parts.Length - 1; i >= 0; i--)
			{
				if (t == null || t.name != parts[i])
				{
					return false;
				}
				t = t.parent;
			}
			return !rooted || t == null;
		}
	}

	// Copies a GameObject with its children and components for Object.Instantiate.
	static class Cloner
	{
		public static T Clone<T>(T original, Vector3? position, Quaternion rotation) where T : Object
		{
			if (!Object.Alive(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				// An Object that is neither a GameObject nor a Component, such as a Material or
				// Mesh, comes back as the same instance. Unity returns a new copy.
				return original;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<(Component From, Component To)> pairs = new List<(Component, Component)>();
			GameObject copy = CopyTree(source, null, map, pairs);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = source.transform.position;
			copy.transform.localRotation = source.transform.rotation;
			if (position.HasValue)
			{
				copy.transform.localPosition = position.Value;
				copy.transform.localRotation = rotation;
			}
			foreach ((Component from, Component to) in pairs)
			{
				CopyFields(from, to, map);
				to.Cloned();
			}
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
		{
			GameObject copy = new GameObject(source.name, true);
			copy.layer = source.layer;
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.SetParent(parent, false);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform)
				{
					continue;
				}
				// AddComponent requests Awake here, before CopyFields fills the copy's fields. In
				// Unity, a clone's Awake runs with its serialized fields already copied.
				Component to = copy.AddComponent(c.GetType());
				map[c] = to;
				pairs.Add((c, to));
			}
			foreach (Transform child in source.transform.children)
			{
				CopyTree(child.gameObject, copy.transform, map, pairs);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour))
				{
					continue;
				}
				// Copies every instance field, including private and non-serialized ones, with
				// arrays and Lists copied one level deep and references into the copied tree
				// remapped. Unity carries over only serialized fields, so a private field without
				// SerializeField would start at its default in a Unity clone but keeps the
				// source's value here.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null)
			{
				return null;
			}
			if (value is Object)
			{
				return map.TryGetValue(value, out object mapped) ? mapped : value;
			}
			if (value is Array array && array.Rank == 1)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				}
				return copy;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					copy.Add(CopyValue(item, map));
				}
				return copy;
			}
			return value;
		}
	}
}
