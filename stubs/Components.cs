// Stands in for the Unity engine's components and assets that the scripts use (UnityEngine.Animator,
// AudioSource, AudioClip, LineRenderer, Camera, Canvas, ParticleSystem, Gradient, Sprite, Texture):
// they keep what they are given; nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Keeps the parameters set; a trigger reads as a bool that stays set.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) ? (float)v : 0f;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) ? (int)v : 0;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class LineRenderer : Component
    {
        public bool enabled = true;
        [SerializeField] Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        /// <summary>Plainly the point z units along the camera's forward line.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position) => transform.position + transform.forward * position.z;
    }

    public class Canvas : Behaviour { }

    public class ParticleSystem : Component
    {
        [SerializeField] MinMaxGradient colorOverLifetimeColor;

        public ColorOverLifetimeModule colorOverLifetime => new ColorOverLifetimeModule(this);

        public struct ColorOverLifetimeModule
        {
            readonly ParticleSystem system;

            internal ColorOverLifetimeModule(ParticleSystem system) { this.system = system; }

            public MinMaxGradient color
            {
                get => system.colorOverLifetimeColor;
                set => system.colorOverLifetimeColor = value;
            }
        }

        public struct MinMaxGradient
        {
            public Gradient gradient;

            public static implicit operator MinMaxGradient(Gradient gradient) => new MinMaxGradient { gradient = gradient };
        }
    }

    public class Gradient { }

    public class Sprite : Object { }

    public class Texture : Object { }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    /// <summary>value is kept within minValue..maxValue.</summary>
    public class Slider : MonoBehaviour
    {
        public float minValue;
        public float maxValue = 1f;
        [SerializeField] float m_Value;

        public float value
        {
            get => m_Value;
            set => m_Value = System.Math.Clamp(value, minValue, maxValue);
        }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}
