/*
 * Sets up a track-selection screen. Start sizes and places the GUITexture artwork from the current
 * screen size. Update watches for touches on the back texture and returns to the "garage" scene.
 * OnGUI draws four track buttons; a click stores a "locationIndex" in PlayerPrefs and then loads
 * the "loading" scene, which can read that choice.
 */
using UnityEngine;

public class choseMapScript : MonoBehaviour 
{
    public GUITexture footerUp;
    public GUITexture footerBottom;

    public GUITexture scene1;
    public GUITexture scene2;
    public GUITexture scene3;
    public GUITexture scene4;

    public GUITexture buttonBack;

	public GUITexture mainTexture;
	
    public Vector2 touchCoord;
    public bool    isTouched;	
	
    public GUIStyle track1;
    public GUIStyle track2;
    public GUIStyle track3;
    public GUIStyle track4;	
	
	
	// Use this for initialization
	void Start () 
    {
        Vector3 newPosition = mainTexture.transform.position;
        // Unity draws GUITextures with a higher z on top, so the full-screen backdrop sits behind
        // the back button, which is given z 1.
        newPosition.z = -1f;
        mainTexture.transform.position = newPosition;
        // Insets are pixel offsets from the texture's transform, so starting at minus half the
        // screen and spanning the full size covers the screen around that point.
        mainTexture.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
		
        // The footer is 70% of the screen width with a 0.268 height ratio, and its right edge
        // lands at +width/2; e.g. a width of 1000 gives x -200 and width 700.
        footerUp.pixelInset = new Rect(Screen.width / 2 - Screen.width * 0.7f, Screen.height / 2 - Screen.width * 0.7f * 0.268f, Screen.width * 0.7f, Screen.width * 0.7f * 0.268f);
        footerBottom.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.width * 0.19f);

        scene2.pixelInset = new Rect(Screen.width / 4 - Screen.height / 6, Screen.height/24, Screen.width / 6, Screen.width / 6);
        scene4.pixelInset = new Rect(Screen.width / 4 - Screen.height / 6, -Screen.width / 6, Screen.width / 6, Screen.width / 6);

        Vector3 newPosition2 = buttonBack.transform.position;
        newPosition2.z = 1f;
        buttonBack.transform.position = newPosition2;
        buttonBack.pixelInset = new Rect(-Screen.width / 2 + 22, -Screen.height / 2 + 22, 128, 128);
    }
	
	// Update is called once per frame
	void Update () 
    {
        // Only touches in their Began phase count, so holding a finger on the button does not fire
        // again each frame.
        for (int i = 0; i < Input.touchCount; ++i)
        {
            Touch touch = Input.touches[i];
            if (touch.phase == TouchPhase.Began)
            {
                if (buttonBack.HitTest(touch.position))
                {
                    Application.LoadLevel("garage");
                }
            }
        }	
	}
	
	
	void OnGUI() 
	{
        // GUI rects use top-left pixel coordinates, unlike the insets above. At a width of 1000,
        // the four buttons start at x 20, 261, 510 and 752, each 227 wide. From left to right they
        // store the indices 2, 1, 0 and 3.
        if (GUI.Button(new Rect(Screen.width / 50f, Screen.height / 3, Screen.width / 4.4f, Screen.height / 3.09f), string.Empty, track1))
        {
			PlayerPrefs.SetInt("locationIndex", 2);
			Application.LoadLevel("loading");
        }
		
		if (GUI.Button(new Rect(Screen.width / 3.83f, Screen.height / 3, Screen.width / 4.4f, Screen.height / 3.09f), string.Empty, track2))
        {
			PlayerPrefs.SetInt("locationIndex", 1);
			Application.LoadLevel("loading");
        }		
		
		if (GUI.Button(new Rect(Screen.width / 1.96f, Screen.height / 3, Screen.width / 4.4f, Screen.height / 3.09f), string.Empty, track3))
        {
			PlayerPrefs.SetInt("locationIndex", 0);
			Application.LoadLevel("loading");
        }	

		if (GUI.Button(new Rect(Screen.width / 1.33f, Screen.height / 3, Screen.width / 4.4f, Screen.height / 3.09f), string.Empty, track4))
        {
			PlayerPrefs.SetInt("locationIndex", 3);
			Application.LoadLevel("loading");
        }			
        
	}	
}
