/*
 * A plain stand-in for the Unity engine's parts (Unity can't run here): camera, sound, body,
 * collider box, renderer and UI text keep what they are given; a sound says when it plays or stops.
 */
using System;

namespace UnityEngine
{
    public class Camera : Component
    {
        public Matrix4x4 projectionMatrix;
        public float nearClipPlane = 0.3f, farClipPlane = 1000f;

        // The active camera on an object tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (GameObject o in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (o.GetComponent<Camera>() != null) return o.GetComponent<Camera>();
                return null;
            }
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Engine.Say("sound played: " + gameObject.name);
        }

        public void Stop()
        {
            isPlaying = false;
            Engine.Say("sound stopped: " + gameObject.name);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    // A box of the given size around the object's position, moved by offset.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1f, 1f), offset;

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position + offset, b = other.transform.position + other.offset;
            return Math.Abs(a.x - b.x) * 2f < size.x + other.size.x && Math.Abs(a.y - b.y) * 2f < size.y + other.size.y;
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
