// Stand-in for the Unity engine's built-in components and assets (UnityEngine): camera, renderers,
// materials, text, animator, particles, audio, colliders. They hold their state and render nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Collider : Component { }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Material() { }
        public Material(Material source) { name = source.name; floats = new Dictionary<string, float>(source.floats); }
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }


    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
        public Color color { get; set; }
    }

    /// <summary>
    /// Camera.main here is the first live camera found, with no tag check. Unity's returns an
    /// enabled camera tagged MainCamera.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>The first live camera of the scene.</summary>
        public static Camera main => EngineHost.FindLive<Camera>();
        /// <summary>A plain projection: the point's offset from the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position) => position - transform.position;
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// This ignores cam and the rect's rotation and scale, and it always returns true. Unity
        /// projects through the camera onto the rect's plane and returns false when the ray misses
        /// that plane.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Here isPlaying never goes back to false. Unity's turns false once a system that does not
        /// loop has finished.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void PlayOneShot(AudioClip oneShot) => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public bool updatePosition { get; set; } = true;
        public Vector3 nextPosition { get; set; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        Material graphicMaterial;
        /// <summary>Never null: a graphic without its own material uses a default one.</summary>
        public Material material { get => graphicMaterial ??= new Material(); set => graphicMaterial = value; }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }
}
