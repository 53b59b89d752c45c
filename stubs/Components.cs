// Stand-in for the Unity engine's physics, picture, sound and UI components (not rebuilt): plain
// state the scripts set and read, spheres for colliders, and no renderer or audio device.
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>
        /// The nearest collider the ray meets, each collider a sphere of its radius around its
        /// object; a collider that holds the origin is not met.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            direction.Normalize();
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (Collider collider in Engine.Active().SelectMany(go => go.components.OfType<Collider>()))
            {
                Vector3 toCentre = collider.transform.position - origin;
                float along = Vector3.Dot(toCentre, direction);
                float squaredRadius = collider.radius * collider.radius;
                Vector3 miss = toCentre - direction * along;
                float squaredMiss = Vector3.Dot(miss, miss);
                if (Vector3.Dot(toCentre, toCentre) <= squaredRadius || along < 0 || squaredMiss > squaredRadius)
                    continue;
                float distance = along - (float)System.Math.Sqrt(squaredRadius - squaredMiss);
                if (distance < nearest)
                {
                    nearest = distance;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Collision
    {
        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; private set; }
    }

    public class Collider : Component
    {
        internal float radius = 0.5f;
    }

    /// <summary>
    /// Moves its object directly; grounded after a move that ends on the ground (y 0 or below, kept at 0).
    /// </summary>
    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 position = transform.position + motion;
            isGrounded = position.y <= 0;
            if (isGrounded)
                position.y = 0;
            transform.position = position;
        }
    }

    /// <summary>
    /// Each physics step adds force × step ÷ mass to the velocity, then moves the body by it.
    /// </summary>
    public class Rigidbody : Component
    {
        internal Vector3 velocity, force;

        public Vector3 centerOfMass;
        internal float mass = 1;

        public void AddRelativeForce(Vector3 relativeForce)
        {
            force += transform.rotation * relativeForce;
        }
    }

    public class Camera : Behaviour
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class Animation : Behaviour
    {
        string played;

        public void Play(string animation)
        {
            played = animation;
        }

        public bool IsPlaying(string name)
        {
            return played == name;
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// No sound device: the last clip played is kept in clip.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public bool mute;
        public float volume = 1;
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip)
        {
            this.clip = clip;
        }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
        public static float volume = 1;
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static float fogDensity;
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index)
        {
            level = index;
        }

        public static int GetQualityLevel()
        {
            return level;
        }
    }

    /// <summary>
    /// A screen texture placed by pixelInset in screen pixels.
    /// </summary>
    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        public bool HitTest(Vector2 screenPosition)
        {
            return gameObject.activeInHierarchy && pixelInset.Contains(screenPosition);
        }
    }

    public class GUISkin : Object
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        float fill = 1;

        /// <summary>
        /// Held to 0..1.
        /// </summary>
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0, 1); } }
    }

    public class Toggle : Component
    {
        public bool isOn;
    }

    public class Slider : Component
    {
    }

    public class Scrollbar : Component
    {
    }
}
