using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time, each from an empty scene, empty PlayerPrefs and normal time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		// Destroys whatever an earlier test left and drops its pending Invoke calls.
		Application.LoadLevel(null);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		RenderSettings.skybox = null;
	}
}
