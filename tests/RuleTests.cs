using UnityEngine;
using Xunit;

public class RuleTests : SceneTest {

	[Fact]
	public void SpawnCostsTheDucksValueAndRefusesWhatCannotBePaid() {
		var prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		var duck = new GameObject("Duck") { tag = "Enemy" };
		duck.transform.parent = prefabs.transform;
		duck.AddComponent<Damageable>().value = 5;
		duck.AddComponent<PathMover>();
		var spawner = new GameObject("EnemySpawner").AddComponent<EnemySpawner>();
		GameStats.AttackerScore = 5;

		spawner.Spawn(duck);
		Assert.Equal(0, GameStats.AttackerScore);
		Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));

		spawner.Spawn(duck);
		Assert.Equal(0, GameStats.AttackerScore);
		Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
	}
}
