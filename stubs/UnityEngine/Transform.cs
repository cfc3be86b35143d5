// Stand-in for the Unity engine's Transform and RectTransform: the scene tree and plain positions.
namespace UnityEngine
{
	/// <summary>
	/// Place of an object in the scene tree.
	/// </summary>
	public class Transform : Component
	{
		private Transform _parent;
		private List<Transform> _children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => _parent;
			set => SetParent(value);
		}

		public int childCount => _children.Count;
		public Vector3 position => _parent == null ? localPosition : _parent.position + localPosition;
		internal IEnumerable<Transform> Children => _children.ToList();

		public Transform GetChild(int index)
		{
			return _children[index];
		}

		/// <summary>
		/// Moves this object under parent, waking or disabling it as its hierarchy becomes active or not.
		/// </summary>
		public void SetParent(Transform parent)
		{
			var wasActive = gameObject.activeInHierarchy;
			Attach(parent);
			if (gameObject.activeInHierarchy)
			{
				gameObject.Activate();
			}
			else if (wasActive)
			{
				gameObject.Deactivate();
			}
		}

		/// <summary>
		/// The descendant at a path of child names separated by '/', or null.
		/// </summary>
		public Transform Find(string path)
		{
			var current = this;
			foreach (var name in path.Split('/'))
			{
				current = current?._children.FirstOrDefault(child => child.name == name);
			}

			return current;
		}

		internal void Attach(Transform parent)
		{
			_parent?._children.Remove(this);
			_parent = parent;
			parent?._children.Add(this);
		}

		internal override Component CopyComponent()
		{
			var copy = (Transform) base.CopyComponent();
			copy._parent = null;
			return copy;
		}
	}

	/// <summary>
	/// Transform of a UI object, with its size.
	/// </summary>
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
		public Rect rect => new Rect(0, 0, sizeDelta.x, sizeDelta.y);
	}
}
