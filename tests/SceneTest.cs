using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state and PlayerPrefs, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, empty PlayerPrefs and a fixed random seed.
/// </summary>
public abstract class SceneTest {

	protected SceneTest() {
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "scene-test-prefs.txt");
		PlayerPrefs.DeleteAll();
		EngineHost.Clear();
		GameStats.DefenderScore = 0;
		Random.InitState(1);
	}
}
