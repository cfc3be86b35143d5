/*
 * Holds the analytics event name for template rendering as a shared string.
 */
namespace Constants
{
    public static class AnalyticEvents
    {
        public static readonly string RenderTemplate = "RenderTemplate";
    }
}
