// Stand-in for the Unity engine, which cannot run here: only the members that src/ calls and
// the few that a host (example/) needs to build a scene and drive its frames. No rendering,
// physics or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component { }

    public class GameObject
    {
        // The loaded scene's objects; a host clears it to load a new scene
        public static readonly List<GameObject> scene = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();
        public string name;
        public string tag;
        public bool activeSelf = true;
        public readonly Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject FindWithTag(string tag) => scene.Find(g => g.activeSelf && g.tag == tag);

        // Calls the method of that name, private too, on each script; an inactive object gets nothing
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeSelf) return;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
            {
                var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localEulerAngles;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    // A plain named object: there is no art
    public class Material { public string name; }

    public class MeshRenderer : Component { public Material material; }

    public class Collider : Component { public bool enabled = true; }

    public class SphereCollider : Collider { public float radius; }

    public class AudioSource : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public enum KeyCode { None, Space }

    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    // What the host sets for the current frame
    public static class Input
    {
        public static KeyCode keyDown;
        public static Touch[] touches = new Touch[0];
        public static bool GetKeyDown(KeyCode key) => key == keyDown;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f;
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
    }

    public static class Random
    {
        private static readonly System.Random azar = new System.Random();
        // The maximum is excluded
        public static int Range(int min, int max) => azar.Next(min, max);
    }

    public class MultilineAttribute : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
