// A plain stand-in for the Unity engine, not Unity: only the members that the portfolio's scripts
// call, and the few a host needs to drive them (creating objects, setting a frame's input, sending
// messages).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    /// <summary>
    /// Keeps the Euler angles it is made from, in degrees, each wrapped into 0..360.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles { get; private set; }

        public static Quaternion Euler(Vector3 euler) => new() { eulerAngles = new(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)) };

        static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public record struct Color(float r, float g, float b, float a = 1)
    {
        public static Color green => new(0, 1, 0);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
    }

    public class MonoBehaviour : Component { }

    public class Collider : Component { }

    public class Canvas : Component { }

    public class Camera : Component
    {
        public static Camera main; // the scene's camera, set by the host
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        internal Transform parent;
        internal readonly List<Transform> children = new();

        // x is the pitch and y the yaw; the roll is left out.
        public Vector3 forward => new(MathF.Sin(Yaw) * MathF.Cos(Pitch), -MathF.Sin(Pitch), MathF.Cos(Yaw) * MathF.Cos(Pitch));
        public Vector3 right => new(MathF.Cos(Yaw), 0, -MathF.Sin(Yaw));
        float Pitch => rotation.eulerAngles.x * MathF.PI / 180;
        float Yaw => rotation.eulerAngles.y * MathF.PI / 180;

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class GameObject
    {
        public string name, tag = "Untagged";
        public readonly Transform transform;
        readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        // This object's own components first, then its children's, depth first.
        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);

        // Calls the method of that name, private ones too, on each behaviour of this object.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>())
            {
                var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    // The current frame's input, set by the host.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new();
        public static readonly HashSet<string> buttons = new();
        public static bool anyKey;

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
    }

    public static class Time
    {
        public static float deltaTime; // set by the host
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color = new(1, 1, 1);
    }

    public class Button : Component
    {
        public Image image => gameObject.GetComponent<Image>();
    }
}
