namespace FileSystem
{
	/// <summary>
	/// A view that opens a file dropped on the window.
	/// </summary>
	public interface IDrop
	{
		void Drop(string file);
	}
}
