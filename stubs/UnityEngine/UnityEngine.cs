// Stand-in for the Unity engine, which is not rebuilt here: only the members that the scripts in src/
// call, and the few that the example needs to play the engine's part (the scene's objects, Find,
// AddComponent, SendMessage, the keys of a frame). No rendering, no physics.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public static void Destroy(Object obj) => SceneManager.objects.Remove(obj as GameObject);
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public GameObject gameObject => this;
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => SceneManager.objects.Find(go => go.activeSelf && go.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => SceneManager.objects.Find(go => go.activeSelf && go.tag == tag);

        // Calls the method of that name, private or not, on each component that has one, as the engine does.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }
    public class Collider : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public void Translate(Vector3 translation) => position += translation;
        public void Rotate(Vector3 eulers) => eulerAngles += eulers;
    }

    public class Rigidbody : Component
    {
        public Vector3 position => transform.position;
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        // Reaches the target exactly when it is within the step.
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta) return target;
            return current + new Vector3(target.x - current.x, target.y - current.y, target.z - current.z) * (maxDistanceDelta / distance);
        }

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    // A frame is 0.02 s, scaled by timeScale.
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => 0.02f * timeScale;
    }

    public enum KeyCode { LeftArrow, RightArrow, UpArrow }

    public static class Input
    {
        // The names of the keys pressed in this frame (left, right, up, space), set by the host.
        public static string[] keysDown = { };
        public static bool GetKeyDown(string name) => keysDown.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().Replace("Arrow", "").ToLowerInvariant());
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly List<GameObject> objects = new();
        // The host, which builds the scene of that name.
        public static Action<string> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            objects.Clear();
            sceneLoaded(sceneName);
        }
    }
}
