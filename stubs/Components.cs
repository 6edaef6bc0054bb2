// Stand-in for the Unity engine's built-in components: camera, sound, renderers, animation,
// particles and 2D physics, as plain data. Nothing is drawn or simulated; the host reports contacts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => Engine.Objects(true).Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Play only prints the object's name; Unity would send the clip to the audio output.
        /// </summary>
        public void Play() => Engine.Print("sound " + gameObject.name);
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Component
    {
        public int sortingOrder;
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public class LineRenderer : Component
    {
        public Material material;
        public int numCornerVertices, numCapVertices;
        public Vector3[] positions = new Vector3[2];
        public int positionCount
        {
            get => positions.Length;
            set => System.Array.Resize(ref positions, value);
        }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    // Keeps its triggers so that they can be read.
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) => triggers.Add(name);
    }

    // Plays for duration seconds from the first time it is asked.
    public class ParticleSystem : Component
    {
        public float duration = 1f;
        double started = -1;
        public bool isPlaying
        {
            get
            {
                if (started < 0) started = Engine.now;
                return Engine.now - started < duration;
            }
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    /// <summary>
    /// These members can be set, so the host builds a contact itself. In Unity they are read-only
    /// and filled in by the physics engine.
    /// </summary>
    public class Collision2D
    {
        public GameObject gameObject;
        public Collider2D collider;
        public ContactPoint2D[] contacts;
    }

    public enum RigidbodyType2D { Dynamic, Kinematic }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType;
    }

    public class AnchoredJoint2D : Behaviour
    {
        public Vector2 connectedAnchor;
    }

    public class DistanceJoint2D : AnchoredJoint2D
    {
    }

    public class HingeJoint2D : AnchoredJoint2D
    {
    }
}
