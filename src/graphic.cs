/*
 * Draws a settings panel with three graphics-quality choices and a sound on/off toggle, all saved
 * in PlayerPrefs. Update reads both stored values every frame, so OnGUI always draws the radio
 * markers from saved state. A click applies a QualitySettings level and saves the index 0, 1 or 2,
 * or flips "music" between 0 and 1.
 */
using UnityEngine;

public class graphic : MonoBehaviour 
{

	private int music;
	private int graphics;
	
    public GUIStyle video;
	
	public GUIStyle low;
	public GUIStyle medium;
	public GUIStyle high;
	public GUIStyle SFX;
	public GUIStyle onOff;
	public GUIStyle radioButton;
	
	// Use this for initialization
	void Start () {
		
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		// GetInt returns 0 for a missing key, so on first run the first quality option shows as
		// selected and music reads as 0.
		graphics = PlayerPrefs.GetInt("graphics");		
		music = PlayerPrefs.GetInt("music");

        
	}
	
	
	void OnGUI() 
	{

        GUI.Box(new Rect(20, Screen.height / 1.58f, Screen.width / 8, Screen.height / 18), string.Empty, video);		
		
		
        // Each quality button also writes the local field at once, so the radio marker drawn just
        // below moves in the same GUI pass.
        if (GUI.Button(new Rect(0, Screen.height / 1.475f, Screen.width / 5, Screen.height / 16), string.Empty, low))
        {
			QualitySettings.currentLevel = QualityLevel.Fastest;
			graphics = 0;
			PlayerPrefs.SetInt("graphics", graphics);           
        }		
		if(graphics == 0)
		{
        	GUI.Box(new Rect(3, Screen.height / 1.465f, Screen.width / 30, Screen.height / 20), string.Empty, radioButton);
		}
		
        if (GUI.Button(new Rect(0, Screen.height / 1.35f, Screen.width / 5, Screen.height / 16), string.Empty, medium))
        {
			QualitySettings.currentLevel = QualityLevel.Fast;
			graphics = 1;
			PlayerPrefs.SetInt("graphics", graphics);          
        }
		if(graphics == 1)
		{
        	GUI.Box(new Rect(3, Screen.height / 1.34f, Screen.width / 30, Screen.height / 20), string.Empty, radioButton);
		}
		
        if (GUI.Button(new Rect(0, Screen.height / 1.245f, Screen.width / 5, Screen.height / 16), string.Empty, high))
        {
			QualitySettings.currentLevel = QualityLevel.Simple;
			graphics = 2;
			PlayerPrefs.SetInt("graphics", graphics);
        }
		if(graphics == 2)
		{
        	GUI.Box(new Rect(3, Screen.height / 1.245f, Screen.width / 30, Screen.height / 20), string.Empty, radioButton);
		}
		
		GUI.Box(new Rect(20, Screen.height / 1.16f, Screen.width / 12, Screen.height / 18), string.Empty, SFX);
		

		// Both toggle branches use the same rect, so the button's look stays the same whichever
		// state music is in; only the marker shows the state.
		if(music == 1)
		{
	        if (GUI.Button(new Rect(0, Screen.height / 1.100f, Screen.width / 5, Screen.height / 16), string.Empty, onOff))
	        {
				music = 0;
				PlayerPrefs.SetInt("music", music);				
	        }
		}	

		if(music == 0)
		{
	        if (GUI.Button(new Rect(0, Screen.height / 1.100f, Screen.width / 5, Screen.height / 16), string.Empty, onOff))
	        {
				music = 1;
				PlayerPrefs.SetInt("music", music);				
	        }
		}	
		// The marker is drawn only when music is 0.
		if(music == 0)
		{
        	GUI.Box(new Rect(3, Screen.height / 1.095f, Screen.width / 30, Screen.height / 20), string.Empty, radioButton);
		}
 
	}	
}
