/*
 * Every sixty seconds, after a first wait of ten, creates a copy of the CO2 object at one of five
 * spawn points picked at random, counting the timer down by each frame's elapsed time.
 */
using UnityEngine;

public class spawnCO2 : MonoBehaviour {

	public GameObject spawn_1;
	public GameObject spawn_2;
	public GameObject spawn_3;
	public GameObject spawn_4;
	public GameObject spawn_5;
	public GameObject CO2;

	float timerSpawnCO2 = 10f;

	// Update is called once per frame
	void Update () {

		timerSpawnCO2 -= Time.deltaTime;
		if (timerSpawnCO2 <= 0) {

			// The integer overload excludes its upper bound, so this yields 0 to 4, one value per
			// spawn point.
			var spawnID = Random.Range (0, 5);
			if (spawnID == 0) {
				Instantiate (CO2, spawn_1.transform.position, Quaternion.identity);
			}
			if (spawnID == 1) {
				Instantiate (CO2, spawn_2.transform.position, Quaternion.identity);
			}
			if (spawnID == 2) {
				Instantiate (CO2, spawn_3.transform.position, Quaternion.identity);
			}
			if (spawnID == 3) {
				Instantiate (CO2, spawn_4.transform.position, Quaternion.identity);
			}
			if (spawnID == 4) {
				Instantiate (CO2, spawn_5.transform.position, Quaternion.identity);
			}
	

			timerSpawnCO2 = 60f;
		}
	}
}
