// Stand-in for Unity's scene manager (namespace UnityEngine.SceneManagement): it hands on to the
// engine stand-in's Application.LoadLevel and LoadLevelAsync.
namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	public static class SceneManager
	{
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			Application.LoadLevel(sceneName);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return Application.LoadLevelAsync(sceneName);
		}
	}
}
