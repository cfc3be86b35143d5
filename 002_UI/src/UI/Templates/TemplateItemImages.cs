/*
 * Adds nothing to TemplateImages; it only gives the component its own type.
 */
using Mokup.Scripts.Video;

namespace UI.Templates
{
    public class TemplateItemImages : TemplateImages
    {
    }
}
