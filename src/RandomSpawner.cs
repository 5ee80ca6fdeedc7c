using UnityEngine;

/// <summary>
/// On the player. MoveTruck enables it at the drop-off; from then on, every interval seconds, it
/// spawns a random one of enemies at a random one of spawnPoints.
/// </summary>
public class RandomSpawner : MonoBehaviour {
	public GameObject[] enemies;
	public Transform[] spawnPoints;
	public float interval = 5;
	float timer;

	void Update () {
		timer -= Time.deltaTime;
		if (timer <= 0) {
			timer = interval;
			Instantiate (enemies [Random.Range (0, enemies.Length)], spawnPoints [Random.Range (0, spawnPoints.Length)].position, Quaternion.identity);
		}
	}
}
