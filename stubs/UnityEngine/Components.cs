// Stand-in for the Unity engine (UnityEngine), not Unity itself: audio, animator, camera and the
// physics components as plain values. The host sets joint forces and sends collisions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1, pitch = 1;

        public void Play()
        {
            Console.WriteLine(name + " plays " + (clip == null ? "nothing" : clip.name) + (mute || volume <= 0 ? " (silent)" : ""));
        }
    }

    public struct AnimatorStateInfo
    {
        public int nameHash;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out object value) && (bool)value;
        }

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public float GetFloat(string name)
        {
            return parameters.TryGetValue(name, out object value) ? (float)value : 0f;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }
    }

    public class Camera : Behaviour
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class HingeJoint : Component
    {
        /// <summary>
        /// Set by the host; there is no solver to compute it.
        /// </summary>
        public Vector3 currentForce;
        public float breakForce = float.PositiveInfinity, breakTorque = float.PositiveInfinity;
    }

    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }
    }

    public static class Physics
    {
        internal static readonly List<(int, int)> ignoredLayerCollisions = new List<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignoredLayerCollisions.Add((layer1, layer2));
        }
    }
}
