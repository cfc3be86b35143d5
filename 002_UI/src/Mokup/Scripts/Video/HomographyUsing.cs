using UnityEngine;

namespace Mokup.Scripts.Video
{
	/// <summary>
	/// Maps the media onto a template's screen, as seen by a camera.
	/// </summary>
	public class Homography
	{
		public Camera Camera;
	}

	/// <summary>
	/// Sets the screen mappings to a camera for a render, and back on Dispose.
	/// </summary>
	public class HomographyUsing : IDisposable
	{
		private readonly List<Homography> _homographies;
		private readonly List<Camera> _cameras;

		public HomographyUsing(List<Homography> homographies, Camera camera)
		{
			_homographies = homographies;
			_cameras = homographies.Select(homography => homography.Camera).ToList();
			homographies.ForEach(homography => homography.Camera = camera);
		}

		public void Dispose()
		{
			for (var i = 0; i < _homographies.Count; i++)
			{
				_homographies[i].Camera = _cameras[i];
			}
		}
	}
}
