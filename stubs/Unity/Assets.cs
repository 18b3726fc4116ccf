// Stand-in for the Unity engine's media components and assets: Animation, AnimationClip, AudioSource, AudioClip,
// ParticleSystem, Renderer, Material, Shader, Texture, Camera and colliders; inert, with an AudioSource
// playing from Play until Stop (headless, for running the game's code without Unity).
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip { get; set; } = new AnimationClip { name = "clip" };
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    /// <summary>Plays nothing; a clip set and played counts as playing until Stop.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    /// <summary>Counts as playing for startLifetime seconds after Play.</summary>
    public class ParticleSystem : Component
    {
        float stopAt = -1f;
        public float startLifetime { get; set; } = 1f;
        public bool isPlaying { get { return Time.time < stopAt; } }
        public void Play() { stopAt = Time.time + startLifetime; }
        public void Stop() { stopAt = -1f; }
    }

    public class Shader : Object { }

    public class Texture : Object { }

    /// <summary>A text file from the game's Resources folder.</summary>
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        public int renderQueue { get; set; } = 3000;
        public Texture mainTexture { get; set; }
        public Shader shader { get; set; }
    }

    public class Renderer : Component
    {
        Material mat;
        public Material material { get { return mat ?? (mat = new Material { name = "material" }); } set { mat = value; } }
    }

    public class Camera : Behaviour
    {
        public bool orthographic { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
    }
}

namespace UnityEngine
{
    /// <summary>Editor drawing: inert, nothing is drawn headless.</summary>
    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
