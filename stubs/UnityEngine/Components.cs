// Stand-in for the Unity engine (UnityEngine): the built-in components and the contact data that
// the scripts use. Nothing here simulates physics, renders or makes a sound: a body keeps the
// velocity it is given, and the host hands contacts over with SendMessage.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// An orthographic camera, 10 units high, on an 800 by 600 screen.
        /// </summary>
        private const float pixelsPerUnit = 60, screenWidth = 800, screenHeight = 600;

        public static Camera main
        {
            get
            {
                return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(d.x * pixelsPerUnit + screenWidth / 2, d.y * pixelsPerUnit + screenHeight / 2, d.z);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;

        /// <summary>
        /// A body at rest sleeps.
        /// </summary>
        public bool IsSleeping()
        {
            return velocity.x == 0 && velocity.y == 0;
        }
    }

    public struct ContactPoint2D
    {
        public Vector2 normal;
    }

    /// <summary>
    /// What the host hands a script for a contact, as the physics engine would.
    /// </summary>
    public class Collision2D
    {
        public GameObject gameObject;
        public Collider2D collider;
        public ContactPoint2D[] contacts;
        public Vector2 relativeVelocity;

        public Collision2D(GameObject other, Vector2 normal)
        {
            gameObject = other;
            collider = other.GetComponent<Collider2D>();
            contacts = new[] { new ContactPoint2D { normal = normal } };
        }
    }

    public class Collider2D : Component
    {
    }

    public class Collider : Component
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class MeshRenderer : Component
    {
        public string sortingLayerName = "Default";
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Font : Object
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Font font;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private event UnityAction listeners;

        public void AddListener(UnityAction call)
        {
            listeners += call;
        }

        public void Invoke()
        {
            listeners?.Invoke();
        }
    }
}
