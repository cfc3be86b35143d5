/*
 * Holds analytics property key strings for name, media type and export format, shared as static
 * constants.
 */
namespace Constants
{
    public static class AnalyticsProperties
    {
        public static readonly string Name = "Name";
        public static readonly string MediaType = "MediaType";
        public static readonly string ExportFormat = "ExportFormat";
    }
}
