// Stand-in for the Unity engine's Camera: nothing is drawn; it keeps its field of view.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main {
			get {
				GameObject mainCamera = GameObject.FindGameObjectWithTag ("MainCamera");
				return mainCamera == null ? null : mainCamera.camera;
			}
		}
	}
}
