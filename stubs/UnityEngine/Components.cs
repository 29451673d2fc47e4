// A stand-in for the Unity engine: the built-in components and the small static classes, with only
// the members that the scripts in src/ call. There is no physics, no sound and no drawing: each part
// keeps its state for the host to read. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Mass 1; nothing moves by itself, only the forces that the scripts add change the velocity.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;

        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * Time.deltaTime;
        }

        public void AddTorque(Vector3 torque)
        {
            angularVelocity = angularVelocity + torque * Time.deltaTime;
        }
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;

        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
    }

    /// <summary>What one side of a contact is told of the other.</summary>
    public class Collision
    {
        public GameObject gameObject;
        public Rigidbody rigidbody;
        public Transform transform;

        public Collision(Collider other)
        {
            gameObject = other.gameObject;
            rigidbody = other.attachedRigidbody;
            transform = other.transform;
        }
    }

    public struct JointSpring
    {
        public float spring;
        public float damper;
        public float targetPosition;
    }

    public class HingeJoint : Component
    {
        public JointSpring spring;
    }

    public class Light : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetTrigger(string name) { parameters[name] = true; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public enum KeyCode
    {
        None, F, R
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class LayerMask
    {
        // Unity's built-in layers and the project's own (its Tags & Layers settings).
        private static readonly string[] layers =
        {
            "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "BallOnFloor", "BallInHole"
        };

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(layers, layerName);
        }
    }

    /// <summary>Kept in a plain text file, one "key=value" a line, written at each change.</summary>
    public static class PlayerPrefs
    {
        private static string path = "PlayerPrefs.txt";
        private static Dictionary<string, string> values;

        /// <summary>Host side: the file that the prefs are read from and kept in from now on.</summary>
        public static void Open(string file)
        {
            path = file;
            values = null;
        }

        private static Dictionary<string, string> Values()
        {
            if (values == null)
            {
                values = new Dictionary<string, string>();
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int at = line.IndexOf('=');
                        values[line.Substring(0, at)] = line.Substring(at + 1);
                    }
                }
            }
            return values;
        }

        public static string GetString(string key)
        {
            string value;
            return Values().TryGetValue(key, out value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            Values()[key] = value;
            File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static int GetInt(string key)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }
    }

    /// <summary>A frame is 0.02 s; the time runs on across scene loads.</summary>
    public static class Time
    {
        public static float time { get { return Host.frames * deltaTime; } }
        public static float deltaTime { get { return 0.02f; } }
    }

    /// <summary>Buttons and keys by name (a KeyCode by its name); the arrow keys make the two axes.</summary>
    public static class Input
    {
        private static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        private static bool mouseDown;
        internal static GameObject mouseOver;

        public static float GetAxis(string axisName)
        {
            string plus = axisName == "Horizontal" ? "RightArrow" : "UpArrow";
            string minus = axisName == "Horizontal" ? "LeftArrow" : "DownArrow";
            return (held.Contains(plus) ? 1f : 0f) - (held.Contains(minus) ? 1f : 0f);
        }

        public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
        public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
        public static bool GetButtonUp(string buttonName) { return up.Contains(buttonName); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        /// <summary>Host side: holds a button or key down from the next frame on.</summary>
        public static void Press(string name)
        {
            if (held.Add(name))
            {
                down.Add(name);
            }
        }

        /// <summary>Host side: lets a button or key go.</summary>
        public static void Release(string name)
        {
            if (held.Remove(name))
            {
                up.Add(name);
            }
        }

        /// <summary>Host side: the mouse over an object, button 0 pressed, for the next frame.</summary>
        public static void Click(GameObject over)
        {
            mouseOver = over;
            mouseDown = true;
        }

        /// <summary>The end of a frame; all=true also lets go of what is held.</summary>
        internal static void Clear(bool all)
        {
            down.Clear();
            up.Clear();
            mouseDown = false;
            mouseOver = null;
            if (all)
            {
                held.Clear();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Host.LoadScene(sceneBuildIndex);
        }
    }
}
