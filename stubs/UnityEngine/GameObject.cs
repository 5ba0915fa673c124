// Stand-in for Unity's GameObject (components, activation, tags, find, SendMessage).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeField = true, inScene, keepOnLoad;
		Transform _transform;

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			_transform = new Transform();
			_transform.go = this;
			components.Add(_transform);
			if (inScene) { this.inScene = true; Engine.objects.Add(this); }
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return activeField; } }
		public bool activeInHierarchy
		{
			get { return inScene && !destroyed && activeField && (_transform.parent == null || _transform.parent.go.activeInHierarchy); }
		}
		public bool CompareTag(string tag) { return this.tag == tag; }

		public void SetActive(bool value)
		{
			if (activeField == value) return;
			activeField = value;
			Engine.SyncTree(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform) && !(_transform is RectTransform)) return ReplaceTransform(new RectTransform());
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var t in r.types) if (GetComponent(t) == null) AddComponent(t);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is Behaviour b) Engine.Sync(b);
			return c;
		}

		internal Transform ReplaceTransform(Transform t)
		{
			var old = _transform;
			t.go = this;
			t.localPosition = old.localPosition; t.localRotation = old.localRotation; t.localScale = old.localScale;
			t.parentField = old.parentField; t.children = old.children;
			foreach (var c in t.children) c.parentField = t;
			if (t.parentField != null) t.parentField.children[t.parentField.children.IndexOf(old)] = t;
			components[components.IndexOf(old)] = t;
			_transform = t;
			return t;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			var c = GetComponent<T>();
			foreach (var child in _transform.children) if (c == null) c = child.go.GetComponentInChildren<T>();
			return c;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		/// <summary>
		/// When no component has the method nothing is logged, unlike Unity's default
		/// SendMessageOptions.RequireReceiver, which logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			foreach (var m in components.OfType<MonoBehaviour>().ToArray())
				Engine.CallMethod(m, methodName, new[] { value }, false);
		}

		/// <summary>
		/// Matches the name exactly only, whereas Unity's Find also accepts a hierarchy path with
		/// '/' separators.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }
		/// <summary>
		/// Any tag string is accepted and gives null when unmatched, whereas Unity throws for a tag
		/// that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray(); }
	}
}
