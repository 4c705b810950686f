// Stand-in for the Unity engine (UnityEngine): legacy animation (Animation, AnimationState, AnimationClip, AnimationEvent).
// Nothing is drawn or posed: states keep time, end, loop or clamp by their clip's length, and clip events call their receivers.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }
    public enum QueueMode { CompleteOthers = 0 }

    // An event on a clip: at `time` (seconds) the clip's object gets the message `functionName`, with the parameter
    // that the receiver takes (float, int, string, an Object or the AnimationEvent itself).
    public sealed class AnimationEvent
    {
        public float time;
        public string functionName = "";
        public string stringParameter = "";
        public float floatParameter;
        public int intParameter;
        public Object objectReferenceParameter;
    }

    // An animation asset. The player makes them: new AnimationClip { name = "Walk", length = 1f, wrapMode = WrapMode.Loop },
    // then AddEvent for the events the game's code relies on.
    public sealed class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public float length;
        public WrapMode wrapMode;

        public void AddEvent(AnimationEvent evt) { events.Add(evt); }
    }

    // The playback of one clip in one Animation component. [Serializable] so that each clone gets its own.
    [Serializable]
    public sealed class AnimationState
    {
        internal string name;
        internal string queuedFrom;   // a queued copy: the name of the state it copies
        internal bool waiting;        // a queued copy that has not started yet
        internal float queuedFade;
        internal bool enabled;        // playing
        internal bool fresh;          // started and not advanced yet: events at its start time still fire
        internal float weight, fadeTo, fadeRate;

        public AnimationClip clip { get; internal set; }
        public float speed = 1f;
        public float time;
        public WrapMode wrapMode;
        public int layer;
        public AnimationBlendMode blendMode;

        internal AnimationState() { }

        public float length { get { return clip == null ? 0f : clip.length; } }
        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }
        public void AddMixingTransform(Transform mix) { }
    }

    public sealed class Animation : Behaviour
    {
        List<AnimationState> states = new List<AnimationState>();
        WrapMode mode;
        public AnimationClip clip;
        public bool playAutomatically = true;

        // The player's way to give the component its clips (as the inspector's list does). The default clip is `clip`.
        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName && s.queuedFrom == null);
            states.Add(new AnimationState
            {
                name = newName,
                clip = clip,
                wrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : mode
            });
        }

        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState s in states) if (s.queuedFrom == null && s.name == name) return s;
                return null;
            }
        }

        // Setting it sets every state's wrap mode.
        public WrapMode wrapMode
        {
            get { return mode; }
            set { mode = value; foreach (AnimationState s in states) s.wrapMode = value; }
        }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in states) if (s.enabled) return true;
                return false;
            }
        }

        public bool IsPlaying(string name)
        {
            foreach (AnimationState s in states)
                if (s.enabled && (s.queuedFrom == null ? s.name == name : s.queuedFrom == name)) return true;
            return false;
        }

        public bool Play() { return clip != null && Play(clip.name); }

        // Stops the other states of its layer; a state that is playing goes on from its time.
        public bool Play(string animation)
        {
            AnimationState s = Lookup(animation);
            if (s == null) return false;
            foreach (AnimationState o in states.ToArray()) if (o != s && o.enabled && o.layer == s.layer) Halt(o);
            Begin(s);
            s.weight = 1f;
            s.fadeRate = 0f;
            return true;
        }

        public void CrossFade(string animation) { CrossFade(animation, 0.3f); }
        public void CrossFade(string animation, float fadeLength)
        {
            AnimationState s = Lookup(animation);
            if (s != null) Fade(s, fadeLength);
        }

        public AnimationState CrossFadeQueued(string animation, float fadeLength) { return CrossFadeQueued(animation, fadeLength, QueueMode.CompleteOthers); }

        // A copy of the state starts (cross-fading in) once nothing else plays in its layer; it goes when it ends.
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
        {
            AnimationState s = Lookup(animation);
            if (s == null) return null;
            AnimationState copy = new AnimationState
            {
                name = s.name + " - Queued Clone",
                queuedFrom = s.name,
                waiting = true,
                queuedFade = fadeLength,
                clip = s.clip,
                speed = s.speed,
                wrapMode = s.wrapMode,
                layer = s.layer,
                blendMode = s.blendMode
            };
            states.Add(copy);
            return copy;
        }

        public void Stop()
        {
            foreach (AnimationState s in states.ToArray()) Halt(s);
            states.RemoveAll(s => s.queuedFrom != null);
        }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null) Halt(s);
        }

        AnimationState Lookup(string name)
        {
            AnimationState s = this[name];
            if (s == null)
                Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found! (object " + this.name + ")");
            return s;
        }

        static void Begin(AnimationState s)
        {
            if (s.enabled) return;
            s.enabled = true;
            s.fresh = true;
        }

        // Stopping rewinds; a queued copy goes.
        void Halt(AnimationState s)
        {
            s.enabled = false;
            s.time = 0f;
            s.weight = 0f;
            s.fadeRate = 0f;
            if (s.queuedFrom != null) states.Remove(s);
        }

        void Fade(AnimationState s, float fadeLength)
        {
            foreach (AnimationState o in states.ToArray()) if (o != s && o.enabled && o.layer == s.layer) FadeTo(o, 0f, fadeLength);
            if (!s.enabled) { Begin(s); s.weight = 0f; }
            FadeTo(s, 1f, fadeLength);
        }

        void FadeTo(AnimationState s, float target, float fadeLength)
        {
            if (fadeLength <= 0f)
            {
                s.weight = target;
                s.fadeRate = 0f;
                if (target == 0f) Halt(s);
                return;
            }
            s.fadeTo = target;
            s.fadeRate = 1f / fadeLength;
        }

        internal override void EngineAwake()
        {
            if (playAutomatically && clip != null) Play();
        }

        // Every frame: start queued copies whose layer is free, fade weights, advance times, then send the events crossed.
        internal override void EngineUpdate()
        {
            if (!enabled) return;
            foreach (AnimationState q in states.ToArray())
            {
                if (!q.waiting) continue;
                bool busy = false;
                foreach (AnimationState o in states) if (o.enabled && o.layer == q.layer) busy = true;
                if (busy) continue;
                q.waiting = false;
                Fade(q, q.queuedFade);
            }
            float dt = Time.deltaTime;
            List<AnimationEvent> due = new List<AnimationEvent>();
            foreach (AnimationState s in states.ToArray())
            {
                if (!s.enabled) continue;
                if (s.fadeRate > 0f)
                {
                    float step = s.fadeRate * dt;
                    s.weight = Math.Abs(s.fadeTo - s.weight) <= step ? s.fadeTo : s.weight + Math.Sign(s.fadeTo - s.weight) * step;
                    if (s.weight == s.fadeTo)
                    {
                        s.fadeRate = 0f;
                        if (s.fadeTo == 0f) { Halt(s); continue; }
                    }
                }
                Advance(s, dt, due);
            }
            foreach (AnimationEvent e in due) Fire(e);
        }

        void Advance(AnimationState s, float dt, List<AnimationEvent> due)
        {
            WrapMode w = s.wrapMode == WrapMode.Default ? WrapMode.Once : s.wrapMode;
            bool cyclic = w == WrapMode.Loop || w == WrapMode.PingPong;
            float len = s.length, a = s.time, b = a + dt * s.speed;
            bool include = s.fresh, ended = false;
            s.fresh = false;
            if (!cyclic)
            {
                if (b >= len && b >= a) { b = len; ended = w != WrapMode.ClampForever; }
                else if (b <= 0f && b < a) { b = 0f; ended = w != WrapMode.ClampForever; }
            }
            if (s.clip != null && s.clip.events.Count > 0 && (!cyclic || len > 0f)) Crossed(s.clip, w, a, b, include, due);
            if (ended) Halt(s);
            else s.time = b;
        }

        // The events whose time lies between a and b (b included; a only when the state has just started), in order.
        // Time is not wrapped: a looping state's time grows past its length, cycle k covering [k*len, (k+1)*len).
        static void Crossed(AnimationClip clip, WrapMode w, float a, float b, bool include, List<AnimationEvent> due)
        {
            float len = clip.length;
            bool forward = b >= a;
            bool cyclic = w == WrapMode.Loop || w == WrapMode.PingPong;
            int k0 = cyclic ? (int)Math.Floor(Math.Min(a, b) / len) : 0;
            int k1 = cyclic ? (int)Math.Floor(Math.Max(a, b) / len) : 0;
            List<KeyValuePair<float, AnimationEvent>> hits = new List<KeyValuePair<float, AnimationEvent>>();
            for (int k = k0; k <= k1; k++)
            {
                foreach (AnimationEvent e in clip.events)
                {
                    float t = k * len + (w == WrapMode.PingPong && (k & 1) != 0 ? len - e.time : e.time);
                    bool inside = forward ? (t > a || (include && t == a)) && t <= b
                                          : (t < a || (include && t == a)) && t >= b;
                    if (inside) hits.Add(new KeyValuePair<float, AnimationEvent>(t, e));
                }
            }
            hits.Sort((x, y) => forward ? x.Key.CompareTo(y.Key) : y.Key.CompareTo(x.Key));
            foreach (var h in hits) due.Add(h.Value);
        }

        // SendMessage to this object, with the parameter the receiver takes; no receiver logs an error, as in Unity.
        void Fire(AnimationEvent e)
        {
            if (destroyed || gameObject == null) return;
            foreach (Component c in GetComponents(typeof(MonoBehaviour)))
            {
                ParameterInfo[] ps = Receiver(c.GetType(), e.functionName);
                if (ps == null) continue;
                if (ps.Length == 1) { gameObject.SendMessage(e.functionName, Argument(ps[0].ParameterType, e)); return; }
                break;
            }
            gameObject.SendMessage(e.functionName);
        }

        static ParameterInfo[] Receiver(Type t, string name)
        {
            for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) return m.GetParameters();
            return null;
        }

        static object Argument(Type p, AnimationEvent e)
        {
            if (p == typeof(AnimationEvent)) return e;
            if (p == typeof(float)) return e.floatParameter;
            if (p == typeof(int)) return e.intParameter;
            if (p == typeof(string)) return e.stringParameter;
            return e.objectReferenceParameter;
        }
    }
}
