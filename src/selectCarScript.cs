using UnityEngine;

public class selectCarScript : MonoBehaviour {

	public GameObject[] cars;
	public Camera camera;

	public int carIndex;

	// Use this for initialization
	void Start () {
		// Without a saved car choice, the camera keeps whatever target it already had.
		if (PlayerPrefs.HasKey ("carIndex")) {
			carIndex = PlayerPrefs.GetInt ("carIndex");
			camera.gameObject.GetComponent<followTargetCar> ().target = cars [carIndex].transform;
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
