/*
 * Runs the end of a race for the player's car. Start queues an interstitial ad, finds the
 * human-driven car and switches off two of the cars. Each Update, while the race is still open, it
 * compares place with the human car's state to show a result texture and add prize money to
 * PlayerPrefs. isGameOver then stops further results. Once the race is over, a touch shows the ad
 * and loads the shop.
 */
using UnityEngine;

public class playerPlaceScript : MonoBehaviour {
		
	public GameObject[] cars;
	
	public GUITexture playerLoose;
	public GUITexture playerWin;
	public GUITexture secondPlace;
	public GUITexture thirdPlace;

	public int place = 4;

	public int humanCar;

	public bool isGameOver;

	public Vector2 Acc;


	void Start () {
		AdmobAd.Instance().LoadInterstitialAd(true);
		// If several cars are human the last index is kept, and if none are, humanCar stays 0. The
		// array needs at least five entries because indices up to 4 are used below.
		for (int i = 0; i < cars.Length; i++) {
			if(cars[i].gameObject.GetComponent<CarControl>().human == true) {
				humanCar = i;
			}
		}

		// Example: humanCar 2 disables cars 0 and 4, while humanCar 3 disables cars 1 and 2.
		if (humanCar != 0 && humanCar != 3 && humanCar != 4) {
			cars[0].gameObject.SetActive(false);
			cars[4].gameObject.SetActive(false);
		} else {
			cars[2].gameObject.SetActive(false);
			cars[1].gameObject.SetActive(false);
		}


	}
	
	void Update () {
		if (!isGameOver) {
			// Places 2 to 4 are settled only after the human car stops being alive. place starts
			// at 4, which shows the losing texture and pays nothing.
			if (!cars [humanCar].gameObject.GetComponent<CarControl> ().isAlife) {
				if (place > 3) {
					playerLoose.pixelInset = new Rect (-Screen.width / 4, -Screen.height / 4, Screen.width / 2, Screen.height / 2);
					playerLoose.gameObject.SetActive (true);
					isGameOver = true;
				}
				if (place == 3) {
					thirdPlace.pixelInset = new Rect (-Screen.width / 4, -Screen.height / 4, Screen.width / 2, Screen.height / 2);
					thirdPlace.gameObject.SetActive (true);
					PlayerPrefs.SetInt ("playerMoney", PlayerPrefs.GetInt ("playerMoney") + 200);
					isGameOver = true;
				} 
				if (place == 2) {
					secondPlace.pixelInset = new Rect (-Screen.width / 4, -Screen.height / 4, Screen.width / 2, Screen.height / 2);
					secondPlace.gameObject.SetActive (true);
					PlayerPrefs.SetInt ("playerMoney", PlayerPrefs.GetInt ("playerMoney") + 400);
					isGameOver = true;
				}

	
			}

		
			// First place is checked even while the car is alive and pays 800.
			if (place == 1) {
				playerWin.pixelInset = new Rect (-Screen.width / 4, -Screen.height / 4, Screen.width / 2, Screen.height / 2);
				playerWin.gameObject.SetActive (true);
				PlayerPrefs.SetInt ("playerMoney", PlayerPrefs.GetInt ("playerMoney") + 800);
				isGameOver = true;
			}
		}

		if (isGameOver) {
			for (int i = 0; i < Input.touchCount; i++) {
				Acc = Input.GetTouch (0).position;
				if (Acc.x > 0 && Acc.y > 0) {
					// Disabling the script stops later frames, while the shop loads, from paying
					// the reward, showing the ad and loading the shop again; one touch is enough.
					enabled = false;
					AdmobAd.Instance().ShowInterstitialAd();
					Application.LoadLevelAsync ("shop");
					break;
				}
			}

		}
	}
}
