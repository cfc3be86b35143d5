/*
 * Holds fixed link strings: the website, a social page and a mailto link for support.
 */
namespace Constants
{
    public static class MokupFramesConstants
    {
        public static readonly string WebsiteUrl = "https://www.vendor.example";
        public static readonly string FacebookUrl = "https://www.facebook.com/vendorpage/";
        public static readonly string SupportUrl = "mailto:support@vendor.example";
    }
}
