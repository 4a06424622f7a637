// Stand-in for the Unity engine: scene objects and their components. Values are kept and handed
// back; nothing is rendered, simulated or animated.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Takes effect at once here, so the object is gone before the next line runs; Unity
        /// destroys it at the end of the current update.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                Player.RemoveObject(go);
                return;
            }
            Component c = obj as Component;
            if (c != null && c.gameObject != null)
                c.gameObject.RemoveComponent(c);
        }

        /// <summary>
        /// Only GameObjects can be cloned here, and a component throws InvalidCastException; Unity
        /// clones the component's object and returns the copy's component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)((GameObject)(Object)original).Clone();
        }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        Transform lTransform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            lTransform = AddComponent<Transform>();
            Player.AddObject(this);
        }

        public Transform transform { get { return lTransform; } }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
        }

        internal void RemoveComponent(Component c)
        {
            components.Remove(c);
            c.destroyed = true;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                    if (t.Name == type)
                        return c;
            return null;
        }

        public static GameObject Find(string name) { return Player.FindObject(name); }

        /// <summary>
        /// Components are shallow copies, so references in cloned scripts still point at the
        /// original's objects; Unity remaps them to the copies.
        /// </summary>
        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name + "(Clone)");
            copy.activeSelf = activeSelf;
            copy.components.Clear();
            foreach (Component c in components)
            {
                Component cc = c.CloneComponent();
                cc.gameObject = copy;
                cc.name = copy.name;
                copy.components.Add(cc);
                if (c == lTransform)
                    copy.lTransform = (Transform)cc;
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        internal virtual Component CloneComponent() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine); }

        internal override Component CloneComponent()
        {
            MonoBehaviour m = (MonoBehaviour)MemberwiseClone();
            m.started = false;
            return m;
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal int startFrame;
        internal bool done;
        internal Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>
        /// position, eulerAngles and rotation are separate fields here, and setting one leaves the
        /// others alone; Unity keeps them in step.
        /// </summary>
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public void LookAt(Vector3 target)
        {
            Vector3 d = target - position;
            float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main { get { return Player.MainCamera(); } }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new shader with that name; Unity returns null for a shader it cannot
        /// find.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader s = new Shader();
            s.name = name;
            return s;
        }
    }

    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            mainTexture = source.mainTexture;
        }

        // Only the main texture is kept.
        public void SetTexture(string propertyName, Texture texture)
        {
            if (propertyName == "_MainTex")
                mainTexture = texture;
        }
    }

    // As in the engine, reading materials or material gives this renderer its own copies of its
    // shared materials (once), so changing them leaves other renderers alone.
    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] lShared = new Material[] { new Material() };
        bool lInstanced;

        public Material[] sharedMaterials
        {
            get { return lShared; }
            set
            {
                lShared = value;
                lInstanced = false;
            }
        }

        public Material[] materials
        {
            get
            {
                if (!lInstanced)
                {
                    Material[] copies = new Material[lShared.Length];
                    for (int i = 0; i < copies.Length; i++)
                        copies[i] = lShared[i] == null ? null : new Material(lShared[i]);
                    lShared = copies;
                    lInstanced = true;
                }
                return lShared;
            }
            set
            {
                lShared = value;
                lInstanced = true;
            }
        }

        public Material material
        {
            get { return materials.Length > 0 ? materials[0] : null; }
            set { materials[0] = value; }
        }

        internal override Component CloneComponent()
        {
            Renderer r = (Renderer)MemberwiseClone();
            r.lShared = (Material[])lShared.Clone();
            r.lInstanced = false;
            return r;
        }
    }

    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
    }

    public class AnimationState
    {
        public string name;
        public WrapMode wrapMode;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> lStates = new Dictionary<string, AnimationState>();
        string lPlaying;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!lStates.TryGetValue(name, out s))
                {
                    s = new AnimationState();
                    s.name = name;
                    lStates[name] = s;
                }
                return s;
            }
        }

        /// <summary>
        /// Always returns true and never reaches an end, so IsPlaying stays true until Stop; Unity
        /// returns false for a missing clip and stops a Once clip.
        /// </summary>
        public bool Play(string animation)
        {
            lPlaying = animation;
            return true;
        }

        public void Stop() { lPlaying = null; }

        public bool IsPlaying(string name) { return lPlaying == name; }

        internal override Component CloneComponent()
        {
            Animation a = (Animation)MemberwiseClone();
            a.lStates = new Dictionary<string, AnimationState>();
            foreach (KeyValuePair<string, AnimationState> kv in lStates)
            {
                AnimationState st = new AnimationState();
                st.name = kv.Value.name;
                st.wrapMode = kv.Value.wrapMode;
                a.lStates[kv.Key] = st;
            }
            return a;
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        string lState;
        Dictionary<string, int> lInts = new Dictionary<string, int>();
        Dictionary<string, float> lFloats = new Dictionary<string, float>();

        /// <summary>
        /// Switches at once, ignoring duration and layer; Unity reports the old state as current
        /// until the transition ends.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration, int layer) { lState = stateName; }

        public void Play(string stateName) { lState = stateName; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.state = lState;
            return info;
        }

        public int GetInteger(string name)
        {
            int v;
            lInts.TryGetValue(name, out v);
            return v;
        }

        public void SetInteger(string name, int value) { lInts[name] = value; }

        public void SetFloat(string name, float value) { lFloats[name] = value; }

        internal override Component CloneComponent()
        {
            Animator a = (Animator)MemberwiseClone();
            a.lInts = new Dictionary<string, int>(lInts);
            a.lFloats = new Dictionary<string, float>(lFloats);
            return a;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        bool lPlaying;

        /// <summary>
        /// Stays true from Play until Stop, even for a clip that does not loop; Unity turns false
        /// when the clip ends.
        /// </summary>
        public bool isPlaying { get { return lPlaying && clip != null; } }

        public void Play() { lPlaying = true; }

        public void Stop() { lPlaying = false; }
    }
}
