/*
 * Base page that finds optional ContinueButton, CancelButton and MessageText children on Awake and
 * routes the two buttons' clicks to empty virtual handlers for subclasses to override. A button
 * that is not found is skipped, so a page can have either button, both or neither.
 */
using Assets.Mokus.UnityUtils.UI;
using Assets.Mokus.UnityUtils.UnityExtensions;
using UnityEngine.UI;

namespace Payments.Pages
{
    public class ContinueCancelPage : RectTransformBehaviour
    {
        protected Button ContinueButton { get; private set; }
        protected Button CancelButton { get; private set; }
        protected Text MessageText { get; private set; }

        protected override void Awake()
        {
            base.Awake();

            ContinueButton = this.TryGetComponent<Button>("ContinueButton");
            if (ContinueButton != null)
            {
                ContinueButton.onClick.AddListener(OnContinueClick);
            }
            CancelButton = this.TryGetComponent<Button>("CancelButton");
            if (CancelButton != null)
            {
                CancelButton.onClick.AddListener(OnCancelClick);
            }

            MessageText = this.TryGetComponent<Text>("MessageText");
        }

        protected virtual void OnCancelClick()
        {
        }

        protected virtual void OnContinueClick()
        {
        }
    }
}
