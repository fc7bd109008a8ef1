// Stand-in for the Unity engine (not the engine): what only draws, sounds or animates keeps its state
// and does nothing else; the renderer, the mixer and the animation clips are not rebuilt.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        /// <summary>How often Play or PlayOneShot was called (for the host).</summary>
        public int plays;
        public void Play() { isPlaying = true; plays++; }
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => plays++;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>The state last started by Play, and how many times Play was called (for the host).</summary>
        public string state;
        public int plays;

        public void SetTrigger(string name) => values[name] = true;
        public void SetBool(string name, bool value) => values[name] = value;
        public void SetInteger(string name, int value) => values[name] = value;
        public void SetFloat(string name, float value) => values[name] = value;
        public bool GetBool(string name) => values.TryGetValue(name, out var v) && (bool)v;
        public int GetInteger(string name) => values.TryGetValue(name, out var v) ? (int)v : 0;
        public float GetFloat(string name) => values.TryGetValue(name, out var v) ? (float)v : 0;
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; plays++; }

        internal override Component Copy()
        {
            var a = (Animator)base.Copy();
            a.values = new Dictionary<string, object>(values);
            return a;
        }
    }

    public struct AnimatorStateInfo { }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class ParticleSystem : Component
    {
        public float duration = 1;
        double born = Host.clock;
        public bool isPlaying => Host.clock < born + duration;

        internal override Component Copy()
        {
            var p = (ParticleSystem)base.Copy();
            p.born = Host.clock;
            return p;
        }
    }

    public static class GUI
    {
        public static Color color = new Color(1, 1, 1, 1);
        public static int depth;
        public static void DrawTexture(Rect position, Texture image) { }
    }

    // The host calls OnGUI once a frame, as its repaint.
    public enum EventType { Repaint }

    public class Event
    {
        public static Event current = new Event();
        public EventType type = EventType.Repaint;
    }
}
