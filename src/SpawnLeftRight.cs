using UnityEngine;

public class SpawnLeftRight : MonoBehaviour 
{
	// Link to the obstacle prefab
	public GameObject[] obstacle;

    public GameObject spring;

	// The frequency at which the obstacles spawns (in seconds)
	public float spawnDelay;
    public float spawnRateMin;
    public float spawnRateMax;

    [HideInInspector]
    public int type;

	// Use this for initialization
	void Start ()
	{
		Invoke ("SpawnSide", spawnDelay);
	}
	
	// This function will spawn an object on either side of the map and then call itself again
	private void SpawnSide()
	{
        GameObject obs;
        // The int Random.Range excludes the max, so i runs from 0 to type; type 2 lets obstacle[2]
        // appear.
        int i = Random.Range(0, type + 1);

        // obstacle[2] spawns 5 units above the spawner.
        if(i == 2)
        {
            obs = Instantiate(obstacle[2], new Vector3(transform.position.x, transform.position.y + 5, 0), Quaternion.identity) as GameObject;
        }
        else
        {
            obs = Instantiate(obstacle[i], transform.position, Quaternion.identity) as GameObject;
        }

        // Instantiated names gain a "(Clone)" suffix, so Contains still matches; each Mammoth gets
        // a spring that follows it.
        if(obs.name.Contains("Mammoth"))
        {
            GameObject spr = Instantiate(spring, transform.position, Quaternion.identity) as GameObject;
            spr.GetComponent<Spring_Script>().target = obs.transform;
        }


        // Reschedules itself, so spawning repeats at a random delay between spawnRateMin and
        // spawnRateMax.
        Invoke("SpawnSide", Random.Range(spawnRateMin, spawnRateMax));

	}
}
