// Stand-in for the Unity engine's player loop: frames on one thread with its own
// SynchronizationContext, and typed lines from standard input in place of the mouse and window.
using System.Collections.Concurrent;
using System.Diagnostics;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	/// <summary>
	/// Runs the frames of a scene. Typed commands: click PATH, drop FILE..., show, wait SECONDS, quit;
	/// while a file panel is open, the next line answers it.
	/// </summary>
	public static class Player
	{
		internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
		private static readonly FrameContext Context = new FrameContext();
		private static readonly ConcurrentQueue<string> Lines = new ConcurrentQueue<string>();
		private static readonly Stopwatch Clock = Stopwatch.StartNew();
		private static List<TaskCompletionSource<bool>> _frameWaiters = new List<TaskCompletionSource<bool>>();
		private static Action<string> _lineAnswer;
		private static double _waitUntil;
		private static bool _inFrame;
		private static bool _running;

		public static int FrameCount { get; private set; }
		internal static int ClickFrame { get; private set; } = -1;
		public static GameObject Root { get; private set; }

		/// <summary>
		/// Files dropped on the window.
		/// </summary>
		public static event Action<List<string>> FilesDropped;

		private static int FrameRate => Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;

		/// <summary>
		/// Activates the root of a scene built under it, on this thread.
		/// </summary>
		public static void Load(GameObject root)
		{
			SynchronizationContext.SetSynchronizationContext(Context);
			Root = root;
			root.SetActive(true);
		}

		/// <summary>
		/// Runs frames at the target frame rate, reading typed lines, until Application.Quit.
		/// </summary>
		public static void Run()
		{
			new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null)
				{
					Type(line);
				}
			}) { IsBackground = true }.Start();
			_running = true;
			while (_running)
			{
				var frameEnd = Clock.Elapsed.TotalSeconds + 1.0 / FrameRate;
				RunFrame();
				var rest = frameEnd - Clock.Elapsed.TotalSeconds;
				if (rest > 0)
				{
					Thread.Sleep(TimeSpan.FromSeconds(rest));
				}
			}
		}

		internal static void Stop()
		{
			_running = false;
		}

		/// <summary>
		/// A line as if typed; it is taken at the next frame.
		/// </summary>
		public static void Type(string line)
		{
			Lines.Enqueue(line);
		}

		/// <summary>
		/// One frame: a typed line (from the second frame on, once the scene has started), then the
		/// awaited code, Start and Update.
		/// </summary>
		public static void RunFrame()
		{
			SynchronizationContext.SetSynchronizationContext(Context);
			_inFrame = true;
			FrameCount++;
			Time.deltaTime = 1f / FrameRate;
			if (FrameCount > 1 && Clock.Elapsed.TotalSeconds >= _waitUntil && Lines.TryDequeue(out var line))
			{
				Execute(line);
			}

			var waiters = _frameWaiters;
			_frameWaiters = new List<TaskCompletionSource<bool>>();
			waiters.ForEach(waiter => waiter.SetResult(true));
			Context.Drain();
			var behaviours = Behaviours.ToList();
			foreach (var behaviour in behaviours.Where(b => b.IsActiveAndEnabled))
			{
				behaviour.RunStart();
			}

			foreach (var behaviour in behaviours.Where(b => b.Started && b.IsActiveAndEnabled))
			{
				behaviour.Send("Update");
			}

			Context.Drain();
			_inFrame = false;
		}

		/// <summary>
		/// Completes at the start of the next frame.
		/// </summary>
		public static Task NextFrame()
		{
			var waiter = new TaskCompletionSource<bool>();
			_frameWaiters.Add(waiter);
			return waiter.Task;
		}

		/// <summary>
		/// Clicks the object at a path below the root: each of its click handlers gets the click.
		/// </summary>
		public static void Click(string path)
		{
			var target = Root.transform.Find(path)?.gameObject;
			if (target == null || !target.activeInHierarchy)
			{
				Console.WriteLine("No active object at " + path);
				return;
			}

			SynchronizationContext.SetSynchronizationContext(Context);
			ClickFrame = _inFrame ? FrameCount : FrameCount + 1;
			EventSystem.current.currentSelectedGameObject = target;
			foreach (var handler in target.Components.OfType<IPointerClickHandler>())
			{
				handler.OnPointerClick(new PointerEventData());
			}
		}

		/// <summary>
		/// Hands the next typed line to answer, as a file panel does.
		/// </summary>
		public static void AskLine(Action<string> answer)
		{
			_lineAnswer = answer;
		}

		internal static void Report(Exception exception)
		{
			Console.Error.WriteLine(exception);
		}

		private static void Execute(string line)
		{
			if (_lineAnswer != null)
			{
				var answer = _lineAnswer;
				_lineAnswer = null;
				answer(line.Trim());
				return;
			}

			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			var argument = line.Trim().Substring(words.FirstOrDefault()?.Length ?? 0).Trim();
			switch (words.FirstOrDefault())
			{
				case "click":
					Click(argument);
					break;
				case "drop":
					FilesDropped?.Invoke(words.Skip(1).ToList());
					break;
				case "show":
					Show(Root.transform, "");
					break;
				case "wait":
					_waitUntil = Clock.Elapsed.TotalSeconds + double.Parse(argument, System.Globalization.CultureInfo.InvariantCulture);
					break;
				case "quit":
					Application.Quit();
					break;
				case null:
					break;
				default:
					Console.WriteLine("Commands: click PATH, drop FILE..., show, wait SECONDS, quit");
					break;
			}
		}

		/// <summary>
		/// Prints each active object below transform that has a text, a toggle, a button or an image.
		/// </summary>
		private static void Show(Transform transform, string path)
		{
			foreach (var child in transform.Children.Where(c => c.gameObject.activeInHierarchy))
			{
				var childPath = path + child.name;
				var text = child.GetComponent<Text>();
				var toggle = child.GetComponent<Toggle>();
				var button = child.GetComponent<Button>();
				var image = child.GetComponent<RawImage>()?.texture;
				var description = (text != null ? " \"" + text.text?.Replace("\n", "\\n") + "\"" : "")
					+ (toggle != null ? (toggle.isOn ? " [x]" : " [ ]") : "")
					+ (button != null ? (button.interactable ? " (button)" : " (button, disabled)") : "")
					+ (image != null ? $" (image {image.width}x{image.height})" : "");
				if (description.Length > 0)
				{
					Console.WriteLine(childPath + ":" + description);
				}

				Show(child, childPath + "/");
			}
		}

		/// <summary>
		/// Queues the continuations of awaited code for the frame thread.
		/// </summary>
		private class FrameContext : SynchronizationContext
		{
			private readonly ConcurrentQueue<(SendOrPostCallback, object)> _posted = new ConcurrentQueue<(SendOrPostCallback, object)>();

			public override void Post(SendOrPostCallback callback, object state)
			{
				_posted.Enqueue((callback, state));
			}

			/// <summary>
			/// Runs what is queued now; an exception, as from an async void, is printed and the loop goes on.
			/// </summary>
			public void Drain()
			{
				for (var count = _posted.Count; count > 0 && _posted.TryDequeue(out var item); count--)
				{
					try
					{
						item.Item1(item.Item2);
					}
					catch (Exception exception)
					{
						Report(exception);
					}
				}
			}
		}
	}
}
