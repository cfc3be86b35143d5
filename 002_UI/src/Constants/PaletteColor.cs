namespace Constants
{
	/// <summary>
	/// Entries of a message palette; the value is the palette index.
	/// </summary>
	public enum PaletteColor
	{
		Normal,
		Error
	}
}
