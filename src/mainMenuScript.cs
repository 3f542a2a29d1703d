/*
 * Lays out the main menu from the current screen size and handles its two buttons. Start starts a
 * black fade, stretches the background over the screen and places the button textures. It shows
 * the download buttons only when PlayerPrefs has no matching key. OnGUI then draws a play button
 * that loads the shop scene and an exit button that quits.
 */
using UnityEngine;

public class mainMenuScript : MonoBehaviour {
	
	public GUITexture mainTexture;

	public GUITexture playButton;
	public GUITexture optionsButton;
	public GUITexture exitButton;

	public GUITexture button4x4;
	public GUITexture buttonSpeed;

	public Vector2 touchCoord;

	public bool isTouched;

	public string lockedCars;

	public GUIStyle play; // Кнопка play.
	public GUIStyle exit; // Кнопка exit.
	
	void Start() {

		if (!IsInvoking("OnGUI")) {
			EasyFader.FadeOut(Color.black, .5f);
			Invoke("OnGUI", 1);
		}

		var pos = mainTexture.transform.position;
		pos.z = -1;
		mainTexture.transform.position = pos;

		// The inset is centred on the texture's position. On a 1920x1080 screen it becomes (-960,
		// -540, 1920, 1080), so the background fills the view.
		mainTexture.pixelInset = new Rect (-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
	
		playButton.pixelInset = new Rect (-Screen.width / 4, -Screen.height / 2.5F, Screen.width /6, Screen.width/6);
		optionsButton.pixelInset = new Rect (Screen.width / 2 - 220, -Screen.height / 2 + 20, 200, 200);
		exitButton.pixelInset = new Rect (Screen.width / 2 - 120, Screen.height / 2 - 120, 100, 100);
		// Both start zero-sized and stay hidden unless a check below finds no stored key.
		button4x4.pixelInset = new Rect (0.0F, 0.0F, 0.0F, 0.0F);
		buttonSpeed.pixelInset = new Rect (0.0F, 0.0F, 0.0F, 0.0F);

		if (!PlayerPrefs.HasKey ("4x4Download")) {
			button4x4.pixelInset = new Rect (0.0F, -Screen.height / 2.5F, Screen.height / 4, Screen.height / 3);
		}

		if (!PlayerPrefs.HasKey ("speedDownload")) {
			buttonSpeed.pixelInset = new Rect (Screen.width / 5, -Screen.height / 2.5F, Screen.height / 4, Screen.height / 3);

		}
	}

	
	void OnGUI() {
		// GUI rects count from the top-left. On a 1920-wide screen the play button starts near x
		// 1297 and is 640 wide.
		if (GUI.Button (new Rect (Screen.width / 1.48F, Screen.height / 3.5F, Screen.width / 3 , Screen.height / 6), "",play) ) {
			Application.LoadLevel ("shop");
		}
		if (GUI.Button (new Rect (Screen.width / 1.08F, 0, Screen.width / 13, Screen.height/9), "",exit)) {
			Application.Quit();
		}
	}
}
