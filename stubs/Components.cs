// Stand-in for UnityEngine's built-in components and assets (Unity can't be had here), with the
// members that the scripts call. No physics simulation and no renderer: wheel rpm and body
// velocity are what the host reports, as physics would; Play, Stop and colours only change state.
// What the engine computes from the scene it computes: GUITexture.HitTest on the screen rect at
// the texture's viewport position plus its pixel inset, and WorldToScreenPoint as a plain
// full-screen perspective projection.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 centerOfMass;
        public float mass = 1f;
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    public class WheelCollider : Collider
    {
        public float rpm;
        public float radius = 0.5f;
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;
        public WheelFrictionCurve forwardFriction;
        public WheelFrictionCurve sidewaysFriction;
    }

    public struct WheelFrictionCurve
    {
        public float extremumSlip;
        public float extremumValue;
        public float asymptoteSlip;
        public float asymptoteValue;
        public float stiffness;

        public override string ToString()
        {
            return "(extremum " + Mathf.Text(extremumValue) + ", asymptote " + Mathf.Text(asymptoteValue) + ")";
        }
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Material : Object
    {
        public Color color;
        public Texture mainTexture;

        public override string ToString() { return name + " " + color + " texture " + (mainTexture == null ? "none" : mainTexture.name); }
    }

    public class Texture : Object
    {
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1f;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Engine.events.Add("clip " + clip.name + " played at " + position);
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Camera : Behaviour
    {
        public Rect pixelRect;

        // The first enabled camera of the scene, in scene order.
        public static Camera main
        {
            get
            {
                return Engine.scene.Where(o => o.activeInHierarchy).Select(o => o.camera)
                    .FirstOrDefault(c => c != null && c.enabled);
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.InverseTransformPoint(position);
            const double fieldOfView = 60.0;
            float scale = Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            return new Vector3(Screen.width / 2f + p.x * scale / p.z, Screen.height / 2f + p.y * scale / p.z, p.z);
        }
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        // The position is a viewport point (0 to 1 across the screen), the inset is in pixels.
        public bool HitTest(Vector3 screenPosition)
        {
            return GetScreenRect().Contains(screenPosition);
        }

        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }
}
