// Stands in for the maker's Unity libraries: a factory dictionary, tweens, a camera behaviour base
// and application helpers.
using UnityEngine;

namespace Mokus2D.Collections
{
	/// <summary>
	/// Makes the value of a key once, on first use, and keeps it.
	/// </summary>
	public class FactoryDictionary<TKey, TValue>
	{
		private readonly Dictionary<TKey, TValue> _values = new Dictionary<TKey, TValue>();
		private readonly Func<TKey, TValue> _factory;

		public FactoryDictionary(Func<TKey, TValue> factory)
		{
			_factory = factory;
		}

		public TValue GetOrCreate(TKey key)
		{
			if (!_values.TryGetValue(key, out var value))
			{
				value = _factory(key);
				_values[key] = value;
			}

			return value;
		}
	}
}

namespace Mokus2D.Effects.Tween
{
	public static class Easing
	{
		public static class Cubic
		{
			public static float EaseInOut(float k)
			{
				return k < 0.5f ? 4 * k * k * k : 1 - (float) Math.Pow(-2 * k + 2, 3) / 2;
			}
		}
	}
}

namespace Mokus2D.Effects.Tweening.Properties
{
	/// <summary>
	/// A value of a transform that a tween can read, set and interpolate.
	/// </summary>
	public class TweenProperty<T>
	{
		public TweenProperty(Func<Transform, T> get, Action<Transform, T> set, Func<T, T, float, T> interpolate)
		{
			Get = get;
			Set = set;
			Interpolate = interpolate;
		}

		public Func<Transform, T> Get { get; }
		public Action<Transform, T> Set { get; }
		public Func<T, T, float, T> Interpolate { get; }
	}

	public static class TransformProperties
	{
		public static readonly TweenProperty<Vector3> LocalPosition = new TweenProperty<Vector3>(t => t.localPosition, (t, v) => t.localPosition = v,
			(a, b, k) => new Vector3(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k));

		public static readonly TweenProperty<bool> ActiveSelf = new TweenProperty<bool>(t => t.gameObject.activeSelf, (t, v) => t.gameObject.SetActive(v),
			(a, b, k) => k < 1 ? a : b);
	}
}

namespace Mokus2D.Effects.Tweening
{
	using Mokus2D.Effects.Tweening.Properties;

	/// <summary>
	/// Tweens that run together over a time, then set values at the end.
	/// </summary>
	public class Sequence
	{
		private readonly Transform _target;
		private readonly float _time;
		private readonly List<Action<float>> _tweens = new List<Action<float>>();
		private readonly List<Action> _after = new List<Action>();
		private readonly TaskCompletionSource<bool> _completion = new TaskCompletionSource<bool>();
		private Func<float, float> _ease = k => k;
		private float _elapsed;

		public Sequence(Transform target, float time)
		{
			_target = target;
			_time = time;
		}

		public Sequence Tween<T>(TweenProperty<T> property, T target)
		{
			var start = property.Get(_target);
			_tweens.Add(k => property.Set(_target, property.Interpolate(start, target, k)));
			return this;
		}

		public Sequence Ease(Func<float, float> ease)
		{
			_ease = ease;
			return this;
		}

		public Sequence SetAfter<T>(TweenProperty<T> property, T value)
		{
			_after.Add(() => property.Set(_target, value));
			return this;
		}

		/// <summary>
		/// Done at the end of the sequence or when it is stopped.
		/// </summary>
		public Task Await()
		{
			return _completion.Task;
		}

		internal bool Update(float deltaTime)
		{
			_elapsed += deltaTime;
			var k = Math.Min(1, _elapsed / _time);
			_tweens.ForEach(tween => tween(_ease(k)));
			if (k >= 1)
			{
				_after.ForEach(action => action());
				Stop();
			}

			return k >= 1;
		}

		internal void Stop()
		{
			_completion.TrySetResult(true);
		}
	}

	/// <summary>
	/// Runs the sequence of one transform, advanced by its owner's Update.
	/// </summary>
	public class Tweener
	{
		private readonly Transform _target;
		private Sequence _sequence;

		public Tweener(Transform target)
		{
			_target = target;
		}

		public Sequence StartSequence(float time)
		{
			_sequence = new Sequence(_target, time);
			return _sequence;
		}

		public void Stop()
		{
			_sequence?.Stop();
			_sequence = null;
		}

		public void UpdateWithDeltaTime()
		{
			if (_sequence != null && _sequence.Update(Time.deltaTime))
			{
				_sequence = null;
			}
		}
	}
}

namespace Assets.Telriren.UnityTools.Behaviour
{
	/// <summary>
	/// Base of behaviours on a camera object.
	/// </summary>
	public class CameraBehaviourBase : MonoBehaviour
	{
		protected virtual void Awake()
		{
		}

		public virtual void OnPostRender()
		{
		}
	}
}

namespace Assets.Mokus.UnityUtils.UnityUtils
{
	public static class ApplicationUtil
	{
		/// <summary>
		/// Ends the process at once.
		/// </summary>
		public static void ForceQuit()
		{
			Environment.Exit(0);
		}
	}

	/// <summary>
	/// Adjusts the UI scale to the screen's DPI on the engine; nothing to adjust here.
	/// </summary>
	public class DPIAdjuster : MonoBehaviour
	{
	}
}
