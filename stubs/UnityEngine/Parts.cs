// Stand-in for the Unity engine, not Unity's code: animator, audio, cameras, renderers, UI, the nav
// agent, scenes and the application. Most of them only keep what is set, for the host to read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new();
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? (int)v : 0;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;

        internal override void Copied()
        {
            base.Copied();
            parameters = new(parameters);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        // Set once Play was called: the stand-in plays no sound.
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;

        /// <summary>
        /// Here the volume is ignored and the "One shot audio" object stays in the scene. Unity
        /// removes that object once the clip has played.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            var one = new GameObject("One shot audio");
            one.transform.position = position;
            var source = one.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
        }
    }

    public class AudioListener : Behaviour { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float farClipPlane = 1000f;

        public static Camera main => Host.Components<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float k = MathF.Tan(fieldOfView * MathF.PI / 360f);
            var d = new Vector3((2 * pos.x / Screen.width - 1) * k * Screen.width / Screen.height, (2 * pos.y / Screen.height - 1) * k, 1);
            return new Ray(transform.position, transform.rotation * d);
        }

        internal bool Sees(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return Vector3.Dot(d, transform.forward) > 0 && d.magnitude <= farClipPlane;
        }
    }

    public class Renderer : Component
    {
        public bool isVisible { get; internal set; }
    }

    public class TrailRenderer : Renderer
    {
        // The stand-in draws no trail, so there are no points to clear.
        public void Clear() { }
    }

    public class Canvas : Behaviour { }

    public static class Application
    {
        // False unless the host plays the editor.
        public static bool isEditor { get; set; }
        /// <summary>
        /// This sets the flag even when isEditor is true, whereas Unity ignores Quit in the editor.
        /// </summary>
        public static void Quit() => Host.QuitRequested = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.AI
{
    // Walks in a straight line over the floor toward its destination.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped, autoBraking = true;
        public Vector3 velocity;
        public bool pathPending => false;
        bool hasPath;
        Vector3 target;

        public Vector3 destination
        {
            get => target;
            set
            {
                target = value;
                hasPath = true;
            }
        }

        Vector3 Left => new(target.x - transform.position.x, 0, target.z - transform.position.z);
        public float remainingDistance => hasPath ? Left.magnitude : 0f;

        internal void Walk(float deltaTime)
        {
            Vector3 left = Left;
            if (!hasPath || isStopped || !enabled || left == Vector3.zero) return;
            transform.rotation = Quaternion.LookRotation(left);
            transform.position += left.normalized * Math.Min(speed * deltaTime, left.magnitude);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        // Raised with the scene's name; the host builds the scene there.
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        /// <summary>
        /// Here the old objects are destroyed and sceneLoaded is raised at once, and Additive
        /// clears the scene too. Unity finishes LoadScene in the next frame and keeps the loaded
        /// objects in Additive mode.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            foreach (var g in Host.scene.ToList()) Host.DestroyNow(g);
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active, mode);
        }

        internal static void Clear()
        {
            active = default;
            sceneLoaded = null;
        }
    }
}
