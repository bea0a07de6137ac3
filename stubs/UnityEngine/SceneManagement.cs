// Stand-in for Unity's scene manager (UnityEngine.SceneManagement); scenes are built by the host.
namespace UnityEngine.SceneManagement {
	public struct Scene {
		public int buildIndex;
	}

	public static class SceneManager {
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(int sceneBuildIndex) {
			Engine.LoadScene(sceneBuildIndex);
		}

		public static Scene GetActiveScene() {
			return new Scene { buildIndex = Engine.scene };
		}
	}
}
