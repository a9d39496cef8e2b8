// Stand-in for UnityEngine.SceneManagement: loading a scene destroys the old scene's objects (but those kept by
// DontDestroyOnLoad) at the end of the frame and has the host build the new one (EngineHost.SceneBuilder).
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// A direct load happens at the end of the frame and drops loads still waiting for activation.
		public static void LoadScene(string sceneName)
		{
			Engine.loads.Clear();
			Engine.loads.Add(new AsyncOperation { scene = sceneName, frame = -1 });
		}
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var op = new AsyncOperation { scene = sceneName, frame = Engine.frameCount };
			Engine.loads.Add(op);
			return op;
		}
	}
}
