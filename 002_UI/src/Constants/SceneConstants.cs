/*
 * Hierarchy paths for locating template objects; the container path is built by appending to the
 * view path.
 */
namespace Constants
{
	public static class SceneConstants
	{
		public static readonly string TemplateViewPath = "TemplateViewContainer/TemplateView";
		public static readonly string TemplateContainerPath = TemplateViewPath + "/RenderingArea/TemplateContainer";
	}
}
