using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static state and PlayerPrefs, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, empty PlayerPrefs and a fixed random seed.
/// </summary>
public abstract class SceneTest {

	static readonly string prefs = Path.GetTempFileName();

	protected SceneTest() {
		PlayerPrefs.path = prefs;
		PlayerPrefs.DeleteAll();
		NewStart();
	}

	// Clears the scene, as a new start of the program does; PlayerPrefs stay.
	protected static void NewStart() {
		EngineHost.Clear();
		GameStats.DefenderScore = 0;
		Random.InitState(1);
	}

	// Loads the game scene and runs its first frame, as the example does.
	protected static void Load() {
		GameScene.Load();
		EngineHost.Frame(EngineHost.FrameSeconds);
	}

	protected static GameObject Prefab(string name) {
		return GameScene.prefabs.transform.Find(name).gameObject;
	}

	// A duck sent as EnemySpawner sends it, heading for the path's node at index node.
	protected static GameObject Duck(string prefab, Vector3 at, int node = 1, float speed = 4) {
		GameObject duck = Object.Instantiate(Prefab(prefab), at, Quaternion.identity);
		duck.GetComponent<PathMover>().SetNodeIndex(node);
		duck.GetComponent<PathMover>().speed = speed;
		return duck;
	}

	// Leaves only the ducks that the test sends.
	protected static void ClearDucks() {
		GameObject.Find("EnemySpawner").SetActive(false);
		foreach (GameObject duck in Tagged("Enemy")) {
			Object.Destroy(duck);
		}
	}

	protected static GameObject[] Tagged(string tag) {
		return GameObject.FindGameObjectsWithTag(tag);
	}

	protected static string Text(string name) {
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	protected static void Click(string name, float held = 0) {
		Assert.True(EngineHost.Press(name, held), name + " is not on the screen");
	}
}
