// Stand-in for Unity's engine (the host, not available here): textures, text, shaders, sound and
// colliders. Nothing is rendered, heard or simulated; sound calls are logged with the clip's name.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public byte[] data;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// There is no shader list here, so every name is found.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("Audio " + name + ": play " + clip?.name + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            if (isPlaying)
            {
                isPlaying = false;
                Debug.Log("Audio " + name + ": stop " + clip?.name);
            }
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Debug.Log("Audio " + name + ": one shot " + oneShot?.name);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public class Collision2D
    {
    }

    public class Renderer : Component
    {
    }

    public class MeshRenderer : Renderer
    {
    }
}
