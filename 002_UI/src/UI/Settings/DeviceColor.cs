/*
 * List item for one device color name: RefreshData looks the name up in TemplateColorsCache and
 * paints the Background image with it.
 */
using Mokus.Utils;
using UnityEngine;
using UnityEngine.UI;
using Assets.Mokus.UnityUtils.UI.Controls;
using Assets.Mokus.UnityUtils.UnityExtensions;
using Mokup.Scripts.Video;
using Mokus2D.Collections;
using Assets.Mokus.UnityTools.UnityExtensions;
using Assets.Mokus.UnityUtils.Extensions;
using UnityEngine.Events;
using Assets.Mokus.UnityUtils.UI;

namespace UI.Settings {
public class DeviceColor : RectTransformDataComponent<string> {
  private Image _background;

  protected override void Awake(){
    base.Awake();
    _background = this.GetComponent<Image>("Background");
  }

  protected override void RefreshData(){
    // A name missing from the cache's color table makes this lookup throw.
    Color color = TemplateColorsCache.GetColor(Data);
    _background.color = color;
  }
}
}
