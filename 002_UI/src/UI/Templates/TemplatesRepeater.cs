/*
 * Repeater of TemplateData with no added members, so TemplatesView can fetch it by this type.
 */
using Assets.Mokus.UnityUtils.UI.Controls;
using Mokup.Scripts.Video;

namespace UI.Templates
{
    public class TemplatesRepeater : Repeater<TemplateData>
    {
    }
}
