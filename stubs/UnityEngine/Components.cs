// A stand-in for the Unity engine, not Unity's code: built-in components and assets as plain state that
// the scripts set and a reader can check. Nothing is simulated: no physics, rendering or sound.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public float mass = 1f;
        /// <summary>Applied at once, as a change of velocity.</summary>
        public void AddForce(Vector3 force) => velocity += force / mass;
    }

    public class Animator : Behaviour
    {
        /// <summary>The stand-in's own: the last state that Play started.</summary>
        public string state;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void Play(string stateName) => state = stateName;
        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        /// <summary>Also true for a trigger that has been set.</summary>
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0f;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time;
        /// <summary>The stand-in's own: the last clip played as a one-shot, and when a scheduled play starts.</summary>
        public AudioClip lastOneShot;
        public double scheduledAt;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() { isPlaying = false; time = 0f; }
        public void PlayOneShot(AudioClip oneShot) => lastOneShot = oneShot;
        public void PlayScheduled(double dspTime) => scheduledAt = dspTime;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            var g = new GameObject("One shot audio");
            g.transform.position = position;
            var source = g.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
            Object.Destroy(g, clip.length);
        }
    }

    public static class AudioSettings
    {
        /// <summary>Seconds of real time since the start.</summary>
        public static double dspTime => Host.realTime;
    }

    public class Collider : Behaviour { public bool isTrigger; }
    /// <summary>A box of that size with the object's position at its centre.</summary>
    public class BoxCollider : Collider { public Vector3 size = new Vector3(1f, 1f, 1f); }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        /// <summary>Whether the sphere meets an enabled box on the mask's layers.</summary>
        public static bool CheckSphere(Vector3 position, float radius, int layerMask) =>
            Host.Live().Where(g => (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.components.OfType<BoxCollider>())
                .Any(c => c.enabled && Vector3.Distance(position, Nearest(c, position)) <= radius);

        /// <summary>The point of the box nearest to the given one.</summary>
        static Vector3 Nearest(BoxCollider box, Vector3 point)
        {
            Vector3 centre = box.transform.position;
            return new Vector3(System.Math.Clamp(point.x, centre.x - box.size.x / 2f, centre.x + box.size.x / 2f),
                System.Math.Clamp(point.y, centre.y - box.size.y / 2f, centre.y + box.size.y / 2f),
                System.Math.Clamp(point.z, centre.z - box.size.z / 2f, centre.z + box.size.z / 2f));
        }
    }

    public class Material : Object { }
    public class Sprite : Object { }
    public class Texture2D : Object { }
    public class Gradient { }

    public class Renderer : Behaviour { public Material material; }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Sprite sprite; }
    public class Light : Behaviour { }

    public class ParticleSystem : Component
    {
        bool emissionEnabled = true;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public EmissionModule emission => new EmissionModule { system = this };

        public struct EmissionModule
        {
            internal ParticleSystem system;
            public bool enabled { get => system.emissionEnabled; set => system.emissionEnabled = value; }
        }
    }
}
