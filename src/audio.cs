/*
 * Every frame it reads the "music" pref: 1 pauses all audio and 0 resumes it, while other values
 * leave the pause state unchanged.
 */
using UnityEngine;

public class audio : MonoBehaviour
{
    private int music;

    private void Update()
    {
        this.music = PlayerPrefs.GetInt("music");
        if (this.music == 0)
        {
            AudioListener.pause = false;
        }
        if (this.music == 1)
        {
            AudioListener.pause = true;
        }
    }
}
