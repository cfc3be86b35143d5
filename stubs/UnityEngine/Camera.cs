// Stand-in for the Unity engine's Camera: a render clears the target to the background colour and
// calls OnPostRender; nothing else is drawn.
namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Color = 2
	}

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;
		public CameraClearFlags clearFlags;
		public Color backgroundColor;
		public float orthographicSize;

		public void Render()
		{
			if (targetTexture != null)
			{
				targetTexture.SetPixels(Enumerable.Repeat(backgroundColor, targetTexture.width * targetTexture.height).ToArray());
			}

			foreach (var behaviour in gameObject.Components.OfType<MonoBehaviour>().Where(b => b.IsActiveAndEnabled))
			{
				behaviour.Send("OnPostRender");
			}
		}
	}
}
