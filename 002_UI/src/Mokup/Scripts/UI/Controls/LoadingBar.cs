/*
 * Shows progress as the fill amount of its Fill child image, which Initialize finds before every
 * read or write of Progress. While IsInfinite is set, Update adds the frame time to the fill and
 * wraps it at 1, so the bar cycles once per second. Show and Hide just toggle its object.
 */
using Assets.Mokus.UnityUtils.UI;
using Assets.Mokus.UnityUtils.UnityExtensions;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Mokup.Scripts.UI.Controls
{
	/// <summary>
	/// Progress bar; an infinite one keeps running until a progress comes.
	/// </summary>
	public class LoadingBar : RectTransformBehaviour
	{
		private Image _fill;

		public bool IsInfinite { get; set; }

		public float Progress
		{
			get
			{
				Initialize();
				return _fill.fillAmount;
			}
			set
			{
				Initialize();
				_fill.fillAmount = value;
			}
		}

		protected override void DoInitialize()
		{
			base.DoInitialize();
			_fill = this.GetComponent<Image>("Fill");
		}

		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		protected override void Update()
		{
			base.Update();
			if (IsInfinite)
			{
				Progress = (Progress + Time.deltaTime) % 1;
			}
		}
	}
}
