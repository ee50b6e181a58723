// Stand-in for the Unity components and assets the game's scripts touch: bodies, camera, renderer,
// animator, audio, contacts and named placeholder art. Written from the scripts' calls.
using System;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionY = 4
    }

    public enum ForceMode
    {
        Force,
        Impulse
    }

    // A body of mass 1 that the host's frame moves by its velocity, under gravity and its enabled
    // ConstantForce. There is no collision detection.
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
        Vector3 pendingForce;

        public void AddRelativeForce(Vector3 force, ForceMode mode)
        {
            Vector3 world = transform.rotation * force;
            if (mode == ForceMode.Impulse)
            {
                velocity += world;
            }
            else
            {
                pendingForce += world;
            }
        }

        public void AddForce(float x, float y, float z)
        {
            pendingForce += new Vector3(x, y, z);
        }

        internal void Step(float dt)
        {
            if (isKinematic || dt == 0)
            {
                return;
            }
            Vector3 force = pendingForce + new Vector3(0, -9.81f, 0);
            ConstantForce constant = GetComponent<ConstantForce>();
            if (constant != null && constant.enabled)
            {
                force += constant.force;
            }
            pendingForce = Vector3.zero;
            velocity += force * dt;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0)
            {
                velocity.y = 0;
            }
            transform.position += velocity * dt;
        }
    }

    public class ConstantForce : Behaviour
    {
        public Vector3 force;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        // The camera on the active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Animator : Behaviour
    {
    }

    // Prints each sound it plays, so that a run shows what would be heard.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("[sound] " + clip.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("[sound] " + clip.name);
        }
    }

    public class TextMesh : Component
    {
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; private set; }

        public Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class GUIStyle
    {
        public string name;
    }
}
