// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour): plain objects with Unity's lifecycle messages, drawing nothing.
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of every engine object.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Destruction here is immediate and sends no OnDestroy, and a destroyed object does not
		/// compare equal to null. Unity defers destruction to the end of the frame, calls
		/// OnDestroy, and makes == null true afterwards.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
			{
				gameObject.DestroyTree();
			}
			else if (obj is Component component)
			{
				component.gameObject.RemoveComponent(component);
			}
		}

		/// <summary>
		/// Copies the object tree with its components; fields that point inside the tree point at the copy.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			// The copy keeps the original's name here, whereas Unity appends (Clone) to it.
			var copies = new Dictionary<object, object>();
			var copy = original.CopyTree(copies);
			foreach (var component in copies.Values.OfType<Component>())
			{
				component.Remap(copies);
			}

			copy.transform.SetParent(parent);
			return copy;
		}

		internal Object Copy()
		{
			return (Object) MemberwiseClone();
		}
	}

	/// <summary>
	/// A node of the scene: a transform, components and an active flag.
	/// </summary>
	public class GameObject : Object
	{
		private List<Component> _components = new List<Component>();
		private bool _activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			// Every object here gets a RectTransform, whereas Unity's new GameObject gets a plain
			// Transform.
			AddComponent<RectTransform>();
		}

		public Transform transform => (Transform) _components[0];
		public bool activeSelf => _activeSelf;
		public bool activeInHierarchy => _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal IEnumerable<Component> Components => _components.ToList();

		public void SetActive(bool value)
		{
			if (_activeSelf == value)
			{
				return;
			}

			var wasActive = activeInHierarchy;
			_activeSelf = value;
			if (value)
			{
				Activate();
			}
			else if (wasActive)
			{
				Deactivate();
			}
		}

		public T AddComponent<T>() where T : Component
		{
			var component = (T) Activator.CreateInstance(typeof(T), true);
			Attach(component);
			if (activeInHierarchy && component is MonoBehaviour behaviour)
			{
				behaviour.Activate();
			}

			return component;
		}

		public T GetComponent<T>()
		{
			return _components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInParent<T>()
		{
			// Inactive parents are searched here too, whereas Unity's GetComponentInParent skips
			// inactive objects unless told to include them.
			for (var current = transform; current != null; current = current.parent)
			{
				var component = current.gameObject.GetComponent<T>();
				if (component != null)
				{
					return component;
				}
			}

			return default;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var result = new List<T>();
			Collect(result, includeInactive);
			return result.ToArray();
		}

		private void Collect<T>(List<T> result, bool includeInactive)
		{
			if (includeInactive || activeInHierarchy)
			{
				result.AddRange(_components.OfType<T>());
				foreach (var child in transform.Children)
				{
					child.gameObject.Collect(result, includeInactive);
				}
			}
		}

		private void Attach(Component component)
		{
			component.gameObject = this;
			_components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				Player.Behaviours.Add(behaviour);
			}
		}

		internal void RemoveComponent(Component component)
		{
			(component as MonoBehaviour)?.Deactivate();
			_components.Remove(component);
			Player.Behaviours.Remove(component as MonoBehaviour);
		}

		/// <summary>
		/// Wakes and enables the behaviours of this active object and its active children.
		/// </summary>
		internal void Activate()
		{
			foreach (var behaviour in Components.OfType<MonoBehaviour>())
			{
				if (activeInHierarchy)
				{
					behaviour.Activate();
				}
			}

			foreach (var child in transform.Children)
			{
				if (child.gameObject.activeInHierarchy)
				{
					child.gameObject.Activate();
				}
			}
		}

		internal void Deactivate()
		{
			foreach (var behaviour in Components.OfType<MonoBehaviour>())
			{
				behaviour.Deactivate();
			}

			foreach (var child in transform.Children)
			{
				child.gameObject.Deactivate();
			}
		}

		internal void DestroyTree()
		{
			Deactivate();
			transform.Attach(null);
			foreach (var component in GetComponentsInChildren<MonoBehaviour>(true))
			{
				Player.Behaviours.Remove(component);
			}
		}

		internal GameObject CopyTree(Dictionary<object, object> copies)
		{
			var copy = (GameObject) Copy();
			copies[this] = copy;
			copy._components = new List<Component>();
			foreach (var component in _components)
			{
				var componentCopy = component.CopyComponent();
				copies[component] = componentCopy;
				copy.Attach(componentCopy);
			}

			foreach (var child in transform.Children)
			{
				child.gameObject.CopyTree(copies).transform.Attach(copy.transform);
			}

			return copy;
		}
	}

	/// <summary>
	/// A part of a game object.
	/// </summary>
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name
		{
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>()
		{
			return gameObject.GetComponentInParent<T>();
		}

		/// <summary>
		/// A copy that shares no events or collections with the original.
		/// </summary>
		internal virtual Component CopyComponent()
		{
			var copy = (Component) Copy();
			foreach (var field in copy.Fields())
			{
				var value = field.GetValue(copy);
				if (value is Delegate)
				{
					field.SetValue(copy, null);
				}
				else if (value is System.Collections.ICollection && !(value is Array) || value is Events.UnityEventBase)
				{
					// Collections are replaced by new empty ones here, so a list field starts
					// empty in the copy, whereas Unity's Instantiate copies the items of
					// serialized lists.
					field.SetValue(copy, Activator.CreateInstance(value.GetType()));
				}
			}

			return copy;
		}

		/// <summary>
		/// Points the fields that point inside the copied tree at the copies.
		/// </summary>
		internal void Remap(Dictionary<object, object> copies)
		{
			foreach (var field in Fields())
			{
				var value = field.GetValue(this);
				if (value != null && copies.TryGetValue(value, out var copy))
				{
					field.SetValue(this, copy);
				}
			}
		}

		private IEnumerable<FieldInfo> Fields()
		{
			for (var type = GetType(); type != typeof(Object); type = type.BaseType)
			{
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					yield return field;
				}
			}
		}
	}

	/// <summary>
	/// A component that can be enabled and disabled.
	/// </summary>
	public class Behaviour : Component
	{
		private bool _enabled = true;

		public bool enabled
		{
			get => _enabled;
			set
			{
				_enabled = value;
				if (this is MonoBehaviour behaviour)
				{
					if (value && gameObject.activeInHierarchy)
					{
						behaviour.Activate();
					}
					else if (!value)
					{
						behaviour.Deactivate();
					}
				}
			}
		}
	}

	/// <summary>
	/// A script: gets Awake, OnEnable, OnDisable, Start and Update, found by name at any visibility.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		private static readonly Dictionary<(Type, string), MethodInfo> Messages = new Dictionary<(Type, string), MethodInfo>();
		private bool _awoken;
		private bool _enabledSent;

		internal bool Started { get; private set; }
		internal bool IsActiveAndEnabled => enabled && gameObject.activeInHierarchy;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		internal override Component CopyComponent()
		{
			var copy = (MonoBehaviour) base.CopyComponent();
			copy._awoken = copy._enabledSent = copy.Started = false;
			return copy;
		}

		internal void Activate()
		{
			if (!_awoken)
			{
				_awoken = true;
				Send("Awake");
			}

			if (IsActiveAndEnabled && !_enabledSent)
			{
				_enabledSent = true;
				Send("OnEnable");
			}
		}

		internal void Deactivate()
		{
			if (_enabledSent)
			{
				_enabledSent = false;
				Send("OnDisable");
			}
		}

		internal void RunStart()
		{
			if (!Started)
			{
				Started = true;
				Send("Start");
			}
		}

		/// <summary>
		/// Calls the most derived method of that name; an exception is printed, as the engine does.
		/// </summary>
		internal void Send(string message)
		{
			var key = (GetType(), message);
			if (!Messages.TryGetValue(key, out var method))
			{
				for (var type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
				{
					method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				}

				Messages[key] = method;
			}

			try
			{
				method?.Invoke(this, null);
			}
			catch (TargetInvocationException exception)
			{
				Player.Report(exception.InnerException);
			}
		}
	}
}
