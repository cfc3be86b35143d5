/*
 * Extension lists, lowercase and without dots, for media the app opens and saves.
 */
using System.Linq;

namespace Constants
{
	public static class FileConstants
    {
        public static readonly string[] VideoExtensions = {"mov", "mp4", "avi", "flv", "wmv"};
        public static readonly string[] PhotoExtensions = {"png", "jpg", "jpeg"};
        /// <summary>
        /// Static initializers run top to bottom, so both source arrays must stay above this line
        /// or Concat would receive null; videos come first in the result.
        /// </summary>
        public static readonly string[] SupportedExtensions = VideoExtensions.Concat(PhotoExtensions).ToArray();
        public static readonly string SavePhotoExtension = "png";
    }
}
