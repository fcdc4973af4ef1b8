// Stand-in for the Unity engine's sound, animation, effects and art (AudioClip, AudioSource,
// Animator, Animation, ParticleSystem, Sprite) and its console and editor drawing (Debug, Gizmos).
// Nothing is heard or drawn here: each play writes one line to Host.Log, and what a test reads back
// is kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Host.Write($"{name}: AudioSource.Play({clip?.name})");
        }

        public void Stop()
        {
            if (isPlaying)
            {
                Host.Write($"{name}: AudioSource.Stop({clip?.name})");
            }
            isPlaying = false;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Host.Write($"AudioSource.PlayClipAtPoint({clip?.name}, {position})");
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>The state last played (stand-in only).</summary>
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
            Host.Write($"{name}: Animator.Play({stateName})");
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class Animation : Behaviour
    {
        public bool Play()
        {
            Host.Write($"{name}: Animation.Play()");
            return true;
        }

        public bool Play(string animation)
        {
            Host.Write($"{name}: Animation.Play({animation})");
            return true;
        }
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
            Host.Write($"{name}: ParticleSystem.Play()");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Write(message?.ToString());
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class Gizmos
    {
        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }
}
