/*
 * M toggles a map camera and freezes time while the map is shown. Start makes the viewport a
 * square with side equal to screen height minus 20, centred horizontally and 10 pixels up:
 * 1920x1080 gives x 420 and side 1060.
 */
using UnityEngine;

public class miniMapCameraControl : MonoBehaviour
{
    private bool isMapDisplay;
    public float screenWidth;
    public float screenHeight;

    private void Start()
    {
        this.screenWidth = Screen.width;
        this.screenHeight = Screen.height;
        camera.pixelRect = new Rect(this.screenWidth / 2f - this.screenHeight / 2f, 10f, this.screenHeight - 20f, this.screenHeight - 20f);
    }

    private void Update()
    {
        this.miniMapDisplay();
    }

    private void miniMapDisplay()
    {
        if (Input.GetKeyDown(KeyCode.M))
        {
            if (!this.isMapDisplay)
            {
                this.isMapDisplay = true;
                camera.enabled = true;
                // Update still runs at timeScale 0, so pressing M again unfreezes time.
                Time.timeScale = 0f;
            }
            else
            {
                this.isMapDisplay = false;
                camera.enabled = false;
                Time.timeScale = 1f;
            }
        }
    }
}
