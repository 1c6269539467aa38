using UnityEngine;

public class SpawnObstacle : MonoBehaviour 
{
	// Link to the falling stone prefabs
	public GameObject[] obstacle;

	// The time between two waves (in seconds)
	public float spawnDelay;
	// Stones fall at a random x within this distance of the spawner
	public float halfWidth;

	// The bounds of how many stones fall in one wave; Game_Manager raises them at 2:00
	public int minRan;
	public int maxRan;

	void Start ()
	{
		Invoke ("SpawnWave", spawnDelay);
	}

	// Drops a wave of minRan to maxRan stones and then calls itself again
	private void SpawnWave()
	{
		int count = Random.Range(minRan, maxRan + 1);
		for (int i = 0; i < count; i++)
		{
			Vector3 pos = transform.position;
			pos.x += Random.Range(-halfWidth, halfWidth);
			Instantiate(obstacle[Random.Range(0, obstacle.Length)], pos, Quaternion.identity);
		}
		Invoke("SpawnWave", spawnDelay);
	}
}
