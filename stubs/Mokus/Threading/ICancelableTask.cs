// Stand-in for the maker's threading library: a task that can be cancelled while it runs.
namespace Externals.Mokus.UnityUtils.Threading
{
	public interface ICancelableTask
	{
		Task Run();

		void TryCancel();
	}
}
