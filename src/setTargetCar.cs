using UnityEngine;

public class setTargetCar : MonoBehaviour {

	public GameObject[] cars;

	// Use this for initialization
	void Start () {
		// The camera target changes only when a car choice has been saved. The saved index must be
		// a valid slot in cars.
		if (PlayerPrefs.HasKey ("carIndex")) {
			gameObject.GetComponent<followTargetCar> ().target = cars [PlayerPrefs.GetInt ("carIndex")].transform;
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
