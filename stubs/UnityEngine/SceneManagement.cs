/*
 * Stand-in for Unity's scene manager: scenes are registered with the host by build index and
 * name, and a load asked for here happens at the start of the next frame.
 */
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }

		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		internal static Scene active;

		public static Scene GetActiveScene()
		{
			return active;
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			Host.pendingScene = sceneBuildIndex;
			return new AsyncOperation();
		}
	}
}
