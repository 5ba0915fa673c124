// Stand-in for Unity's SceneManager: loads take effect at the end of the frame; the host builds the scene on sceneLoaded.
using System;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		internal static Scene active;
		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		internal static void RaiseLoaded() { sceneLoaded?.Invoke(active, LoadSceneMode.Single); }
		internal static void Reset() { active = new Scene(); sceneLoaded = null; }

		public static Scene GetActiveScene() { return active; }
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			LoadScene(sceneName);
			return new AsyncOperation();
		}
	}
}
