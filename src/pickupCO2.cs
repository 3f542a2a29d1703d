using UnityEngine;

/// <summary>
/// Carried by the CO2 prefab that spawnCO2 places: the player's car that enters its trigger gets
/// one nitro charge, and the pickup is gone.
/// </summary>
public class pickupCO2 : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
		CarControl car = other.gameObject.GetComponent<CarControl>();
		if (car != null && car.human) {
			CarControl.CO2++;
			Destroy(gameObject);
		}
	}
}
