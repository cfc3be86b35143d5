/*
 * Debug switches; the three readonly flags have no initializer, so they stay false, which keeps
 * ReporterEnabler's object inactive.
 */
namespace Constants
{
    public static class DebugConstants
    {
        public static bool ShowMainView = true;
        public static readonly bool IsReporterEnabled;
        public static readonly bool TestTransparentTexture;
        public static readonly bool TestUpdateWindow;
        public static bool UpdateDialogsEnabled = true;
        public static string DebugImage = @"C:\Users\gallarel\Desktop\puma.png";
    }
}
