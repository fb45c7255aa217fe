// A plain stand-in for the Unity engine: only the members that src/ and the start in example/ call.
// Unity's axes are left-handed with y up, and angles are in degrees.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

    public class MonoBehaviour {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class GameObject {
        public bool active = true;
        public readonly Transform transform = new Transform();
        private readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject gameObject { get { return this; } }

        public T AddComponent<T>() where T : MonoBehaviour, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

        // Calls the named method, private ones too, on each component that has it.
        public void SendMessage(string methodName) {
            // Unity sends no message to an inactive object, and by default logs an error when
            // nothing receives it. This stub ignores active and skips a missing method silently.
            foreach (MonoBehaviour component in components) {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null) method.Invoke(component, null);
            }
        }
    }

    public class Transform {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Moves along the object's own axes.
        public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }

        // Turns about the object's own axis.
        public void Rotate(Vector3 axis, float angle) {
            N.Vector3 around = N.Vector3.Normalize(new N.Vector3(axis.x, axis.y, axis.z));
            rotation = rotation * new Quaternion(N.Quaternion.CreateFromAxisAngle(around, angle * Quaternion.radians));
        }
    }

    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude { get { return MathF.Sqrt(x * x + y * y); } }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    public struct Quaternion {
        internal const float radians = MathF.PI / 180;
        private readonly N.Quaternion value;

        internal Quaternion(N.Quaternion value) { this.value = value; }

        // Turns about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) {
            return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians));
        }

        // Each angle in 0 to 360.
        public Vector3 eulerAngles {
            get {
                N.Quaternion q = value;
                float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
                float y = MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
                float z = MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
                return new Vector3(degrees(x), degrees(y), degrees(z));
            }
        }

        private static float degrees(float angle) { return (angle / radians % 360 + 360) % 360; }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.value * b.value); }

        public static Vector3 operator *(Quaternion a, Vector3 v) {
            N.Vector3 turned = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), a.value);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }

    public static class Mathf {
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public struct Touch {
        public Vector2 position, deltaPosition;
    }

    public static class Input {
        // The start sets this with the frame's touches.
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }
}

namespace UnityEngine.UI {

    public class Text : MonoBehaviour { }

    public class ScrollRect : MonoBehaviour {
        // 1 is the top.
        public float verticalNormalizedPosition = 1;
    }
}

namespace UnityEngine.EventSystems {

    public class EventSystem : MonoBehaviour {
        // Null until the scene holds an EventSystem.
        public static EventSystem current;

        public EventSystem() { current = this; }

        // Selection only changes how a button looks, and nothing here draws one.
        public void SetSelectedGameObject(GameObject selected) { }
    }
}
