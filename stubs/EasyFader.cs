// Stand-in for the EasyFader screen fader (a renderer's work, not rebuilt here): it draws
// nothing and records the fade asked for in the engine's log.
using UnityEngine;

public class EasyFader
{
    public static void FadeOut(Color color, float time)
    {
        Engine.events.Add("fade out from " + color + " over " + time + " s");
    }
}
