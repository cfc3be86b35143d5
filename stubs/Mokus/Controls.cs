// Stands in for the maker's Unity UI library: data-bound items, repeaters and a radio toggle group.
using Assets.Mokus.UnityTools.UnityExtensions;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Mokus.UnityUtils.UI.Controls
{
	/// <summary>
	/// A UI object that shows one value.
	/// </summary>
	public abstract class RectTransformDataComponent<T> : RectTransformBehaviour
	{
		private T _data;
		private bool _enabledOnce;
		private bool _dirty;

		/// <summary>
		/// Setting it calls RefreshData, once the object has been woken.
		/// </summary>
		public T Data
		{
			get => _data;
			set
			{
				_data = value;
				_dirty = !_enabledOnce;
				if (_enabledOnce)
				{
					RefreshData();
				}
			}
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			_enabledOnce = true;
			if (_dirty)
			{
				_dirty = false;
				RefreshData();
			}
		}

		protected abstract void RefreshData();
	}

	/// <summary>
	/// One item per value, copied from its first child, the template, which stays hidden; item i is
	/// named after the template with i behind.
	/// </summary>
	public class Repeater<T> : RectTransformBehaviour
	{
		private readonly List<RectTransformDataComponent<T>> _items = new List<RectTransformDataComponent<T>>();
		private GameObject _template;
		private List<T> _data;

		public List<T> Data
		{
			get => _data;
			set
			{
				_data = value;
				Refresh();
			}
		}

		protected override void DoInitialize()
		{
			base.DoInitialize();
			_template = transform.GetChild(0).gameObject;
			_template.SetActive(false);
		}

		private void Refresh()
		{
			Initialize();
			for (var i = _items.Count - 1; i >= _data.Count; i--)
			{
				Destroy(_items[i].gameObject);
				_items.RemoveAt(i);
			}

			while (_items.Count < _data.Count)
			{
				var item = Instantiate(_template, transform);
				item.name = _template.name + _items.Count;
				item.SetActive(true);
				_items.Add(item.GetComponent<RectTransformDataComponent<T>>());
			}

			for (var i = 0; i < _data.Count; i++)
			{
				_items[i].Data = _data[i];
			}
		}

		public RectTransformDataComponent<T> GetItem(int index)
		{
			return _items[index];
		}

		public TItem Get<TItem>(Func<TItem, bool> predicate)
		{
			return _items.OfType<TItem>().FirstOrDefault(predicate);
		}
	}

	public class StringRepeater : Repeater<string>
	{
	}

	/// <summary>
	/// Keeps one toggle on at a time among the toggles below it, items added later included.
	/// </summary>
	public class ActiveToggleGroup : MonoBehaviour
	{
		private readonly HashSet<Toggle> _toggles = new HashSet<Toggle>();

		public event Action<Toggle> ActiveToggleChangeEvent;

		public Toggle ActiveToggle { get; private set; }

		private void Awake()
		{
			Toggles();
		}

		private void Update()
		{
			Toggles();
		}

		public void SelectFirstToggle()
		{
			Toggles().First(toggle => toggle.gameObject.activeInHierarchy).isOn = true;
		}

		public void DeselectAll()
		{
			SetActiveToggle(null);
			foreach (var toggle in Toggles())
			{
				toggle.isOn = false;
			}
		}

		/// <summary>
		/// Takes the toggle that is on as the active one, after toggles were set directly.
		/// </summary>
		public void RefreshActiveToggle()
		{
			ActiveToggle = Toggles().FirstOrDefault(toggle => toggle.isOn);
		}

		/// <summary>
		/// The toggles below, listening to the ones not seen before.
		/// </summary>
		private Toggle[] Toggles()
		{
			var toggles = gameObject.GetComponentsInChildren<Toggle>(true);
			foreach (var toggle in toggles.Where(_toggles.Add))
			{
				toggle.onValueChanged.AddListener(isOn => OnToggleChange(toggle, isOn));
			}

			return toggles;
		}

		private void OnToggleChange(Toggle toggle, bool isOn)
		{
			if (isOn)
			{
				SetActiveToggle(toggle);
				foreach (var other in Toggles().Where(other => other != toggle))
				{
					other.isOn = false;
				}
			}
			else if (toggle == ActiveToggle)
			{
				SetActiveToggle(null);
			}
		}

		private void SetActiveToggle(Toggle toggle)
		{
			if (ActiveToggle != toggle)
			{
				ActiveToggle = toggle;
				ActiveToggleChangeEvent.Dispatch(toggle);
			}
		}
	}
}
