namespace Data
{
	/// <summary>
	/// Template groups, in the order of ExportTemplates' groups.
	/// </summary>
	public enum TemplateGroup
	{
		IPhone,
		Android,
		Web
	}
}
