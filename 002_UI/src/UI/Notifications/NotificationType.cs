using Constants;

namespace UI.Notifications
{
	/// <summary>
	/// Kinds of notification; the order matches the notification's icons.
	/// </summary>
	public enum NotificationType
	{
		Success,
		Info,
		Error
	}

	public static class NotificationTypeExtensions
	{
		/// <summary>
		/// The palette entry of the notification's colour: errors have their own.
		/// </summary>
		public static PaletteColor GetColorIndex(this NotificationType type)
		{
			return type == NotificationType.Error ? PaletteColor.Error : PaletteColor.Normal;
		}
	}
}
