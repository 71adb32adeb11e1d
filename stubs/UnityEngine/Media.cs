// Engine stand-in (not the real engine): audio clips and sources with a playback clock, animators
// with a current state and parameters, cameras, renderers, materials, lights, sprites, textures,
// canvases and video players. Nothing is drawn or heard: what would be is kept readable.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length => samples / (float)frequency;
        internal float[] data;
        /// <summary>
        /// The stream argument is ignored in this stub, unlike Unity, where it asks for the clip to
        /// be streamed; the sample buffer is always allocated in full.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        public bool SetData(float[] data, int offsetSamples)
        {
            Array.Copy(data, 0, this.data, offsetSamples * channels, Math.Min(data.Length, this.data.Length - offsetSamples * channels));
            return true;
        }
    }

    public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }
    /// <summary>
    /// The output rate is a fixed, writable 48000 in this stub, unlike Unity, where it is read-only
    /// and reports the rate the audio device actually uses.
    /// </summary>
    public static class AudioSettings { public static int outputSampleRate = 48000; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool mute, loop, playOnAwake = true;
        [NonSerialized] bool playing, paused;
        [NonSerialized] float position;
        public float time { get => position; set => position = value; }
        public bool isPlaying => playing && !paused;

        public void Play()
        {
            if (clip == null) return;
            position = 0f; playing = true; paused = false;
            Engine.Played.Add(clip);
        }
        public void Pause() => paused = true;
        public void UnPause() => paused = false;
        public void Stop() { playing = false; paused = false; position = 0f; }
        public void PlayOneShot(AudioClip clip) { if (clip != null) Engine.Played.Add(clip); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            var source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
            Object.Destroy(go, clip.length);
        }

        internal void Tick(float dt)
        {
            if (!isPlaying || !enabled) return;
            position += dt * pitch;
            if (position < clip.length) return;
            if (loop) position %= clip.length;
            else Stop();
        }

        /// <summary>The samples from the playing clip at its time, times volume; zeros when silent.</summary>
        public void GetOutputData(float[] samples, int channel)
        {
            Array.Clear(samples);
            if (!isPlaying || mute || clip.data == null) return;
            int start = (int)(position * clip.frequency);
            for (int i = 0; i < samples.Length; i++)
            {
                int s = start + i;
                if (loop) s %= clip.samples;
                if (s < clip.samples) samples[i] = clip.data[s * clip.channels + channel] * volume;
            }
        }
        /// <summary>
        /// The spectrum is always all zeros in this stub, unlike Unity, which fills the array with
        /// an FFT of the source's current output.
        /// </summary>
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) => Array.Clear(samples);
    }

    public struct AnimatorStateInfo
    {
        public int fullPathHash;
        public float normalizedTime;
        public bool IsName(string name) => Animator.StringToHash(name) == fullPathHash;
    }

    /// <summary>Keeps a current state (each a 1 s clip) whose normalized time runs with speed, and the parameters.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1f;
        int state;
        float stateTime;
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public static int StringToHash(string name)
        {
            uint h = 2166136261;
            foreach (char ch in name) h = (h ^ ch) * 16777619;
            return (int)(h | 1);
        }
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => Play(StringToHash(stateName), layer, normalizedTime);
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            int target = stateNameHash == 0 ? state : stateNameHash;
            if (!float.IsNegativeInfinity(normalizedTime)) stateTime = normalizedTime;
            else if (target != state) stateTime = 0f;
            state = target;
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { fullPathHash = state, normalizedTime = stateTime };
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool v) && v;
        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters[name] = false;
        internal void Tick(float dt) => stateTime += dt * speed;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
            .SelectMany(o => o.components).OfType<Camera>().FirstOrDefault(c => c.enabled);

        float TanHalf => Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
        float Aspect => Screen.width / (float)Screen.height;
        /// <summary>A perspective ray from the camera through the pixel.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float x = (2f * pos.x / Screen.width - 1f) * TanHalf * Aspect, y = (2f * pos.y / Screen.height - 1f) * TanHalf;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
        }
        internal Vector2 WorldToScreen(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector2((l.x / l.z / (TanHalf * Aspect) + 1f) * Screen.width / 2f, (l.y / l.z / TanHalf + 1f) * Screen.height / 2f);
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; }
    }
    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared;
        bool instanced;
        /// <summary>The renderer's own copy of its material, made on first use.</summary>
        public Material material
        {
            get { if (shared != null && !instanced) { shared = new Material(shared) { name = shared.name + " (Instance)" }; instanced = true; } return shared; }
            set { shared = value; instanced = false; }
        }
        public Material sharedMaterial { get => shared; set => material = value; }
    }
    public class MeshRenderer : Renderer { }
    public class Texture : Object { }
    public class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are discarded in this stub, unlike Unity, where the texture keeps them
        /// and allocates pixels of that size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }
    public class Sprite : Object { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
    public class Light : Behaviour { public float intensity = 1f; }
    public static class RenderSettings { public static Color ambientLight; }
    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour { public Camera worldCamera; }
    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => cam == null ? new Vector2(worldPoint.x, worldPoint.y) : cam.WorldToScreen(worldPoint);
        /// <summary>The screen point in rect's own space: with no camera screen space is world space, else the camera's ray meets rect's plane.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 point = screenPoint;
            if (cam != null)
            {
                Ray ray = cam.ScreenPointToRay(screenPoint);
                float along = Vector3.Dot(ray.direction, rect.forward);
                localPoint = Vector2.zero;
                if (along == 0) return false;
                point = ray.origin + ray.direction * (Vector3.Dot(rect.position - ray.origin, rect.forward) / along);
            }
            localPoint = rect.InverseTransformPoint(point);
            return true;
        }
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object { }
    public class VideoPlayer : Behaviour
    {
        public VideoClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = clip != null;
    }
}
