/*
 * User-facing text for dialogs, progress and errors, grouped into nested classes by feature:
 * payment, temporary license, updates and errors. Entries containing {0} are format templates that
 * callers fill with string.Format; the rest are shown as they are. Line breaks are embedded as \n
 * so labels wrap at fixed points. Most fields are static readonly, but VersionX is a plain mutable
 * static field.
 */
namespace Constants
{
    public static class Messages
    {
        public static readonly string OpenFile = "Open file";
        public static readonly string OpenFileButtonName = "Open";
        public static readonly string SaveFile = "Save file";
        public static readonly string SaveFileButtonName = "Save";
        public static readonly string VideoHasBeenSaved = "Video has been saved.";
        public static readonly string ImageHasBeenSaved = "Image has been saved.";
        public static readonly string RenderingTemplate = "Rendering the template...";
        public static readonly string CreatingGifFile = "Creating GIF file.\nThis may take a while. Please wait...";
        public static readonly string CreatingApngFile = "Creating animated PNG file.\nThis may take a while. Please wait...";
        public static readonly string VideoAntiAliasingIsNotVisibleInPreview = "Video Anti Aliasing is not visible in the preview\nand will be applied only to the final video file.";
        /// <summary>
        /// Format template taking the version as argument 0, so formatting with v yields "Version "
        /// followed by v. Unlike its neighbours it is not readonly, so any code can replace it.
        /// </summary>
        public static string VersionX = "Version {0}";

        /// <summary>
        /// Texts for the purchase flow; CheckPaymentPage reads the checking, waiting, found and
        /// thank-you texts, and ContinuePaymentPage reads the press-Continue prompt.
        /// </summary>
        public static class Payment
        {
            public static readonly string CheckingForExistingLicense = "Checking for an existing license...";
            public static readonly string PleaseContinuePaymentProcessInBrowser = "Please continue payment in a web browser...";
            public static readonly string LicenseAlreadyExist = "A valid license is found.\nYou can now use all the Mokup Frames features.";
            public static readonly string ThankYouForPurchase = "Thank you for purchasing MokupFrames.";
            public static readonly string PressContinueToOpenPurchaseWindow = "Please press Continue to open purchase window in a web browser.";
        }

        /// <summary>
        /// Texts for obtaining a temporary license; the error text asks the user to check the
        /// version and connection before retrying.
        /// </summary>
        public static class TempLicense
        {
            public static readonly string PremiumFunctionalityIsFree = "Premium functionality is free for a limited period of time.\nPlease press Continue to receive a temporary license and unlock premium features.";
            public static readonly string RetrievingATempLicense = "Obtaining a temporary license...";
            public static readonly string TempLicenseObtained = "Temporary license received.\nEnjoy using Mokup Frames with no limits.";
            public static readonly string TempLicenseError = "Error while requesting a temporary license.\nPlease make sure you use the latest version of Mokup Frames, check the internet connection and try again.";
        }

        /// <summary>
        /// Update prompt texts; Update and RemindLater are button captions, and the
        /// installed-version message takes the current version as {0}.
        /// </summary>
        public static class Updates
        {
            public static readonly string NewVersionIsAvailable = "A new version of Mokup Frames is available.\nDo you want to update now?";
            public static readonly string Update = "Update";
            public static readonly string RemindLater = "Remind later";
            public static readonly string NewVersionXOfMokupFramesHasBeenInstalled = "New version of Mokup Frames has been installed.\nCurrent version: {0}";
        }

        /// <summary>
        /// Unlike the other groups this nested class is not static, but it holds only static
        /// fields, so it is used the same way as Messages.Errors.
        /// CantChangeAntiAliasingFileXDoesntExist takes the file name as {0}.
        /// </summary>
        public class Errors
        {
            public static readonly string CantChangeAntiAliasingFileXDoesntExist = "File {0} doesn't exist.\nCan't change Anti Aliasing settings.";
            public static readonly string ErrorWhileSavingVideoFile = "Error while saving video file.\nPlease try again.";
            public static readonly string ErrorWhileSavingImageFile = "Error while saving image.\nPlease try again.";
            /// <summary>
            /// CheckPaymentPage shows this for a WebException and the unknown-error variant below
            /// for any other failure.
            /// </summary>
            public static readonly string ErrorWhileConnectingToServer = "Error while connecting to server.\nPlease try again.";
            public static readonly string UnknownErrorWhileConnectingToServer = "Unknown error while connecting to server.\nPlease try again.";
            public static readonly string ReadOnlyFileSystemPleaseCopyMokup = "Read only file system.\nPlease copy Mokup Frames to the \"/Applications\" folder.";
            public static readonly string PremiumIsTemporarilyDisabled = "We are sincerely sorry, but premium functionality is temporarily disabled, due to errors in payments processing.\nWe are working to restore payments as soon as possible.\nIf you have any questions - please contact us at support@vendor.example.";
        }
    }
}
