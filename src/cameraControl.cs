/*
 * Pressing C cycles through the cameras array and enables only the selected one, wrapping from the
 * last to the first; with 3 cameras, index 2 moves to 0. Each element needs a Camera component.
 */
using UnityEngine;

public class cameraControl : MonoBehaviour
{
    public int camNumber;
    public GameObject[] cameras;
    public string[] type;

    private void Start()
    {
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            this.ChangeCamera();
        }
    }

    public void ChangeCamera()
    {
        if (this.camNumber < this.cameras.Length - 1)
        {
            this.camNumber++;
        }
        else
        {
            this.camNumber = 0;
        }
        for (int i = 0; i < this.cameras.Length; i++)
        {
            if (i != this.camNumber)
            {
                this.cameras[i].camera.enabled = false;
            }
        }
        this.cameras[this.camNumber].camera.enabled = true;
    }
}
