// Plain stand-in for Unity's UnityEngine, with no engine behind it.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Renderer : Component
    {
    }

    public class Sprite : Object
    {
    }

    public class Mesh : Object
    {
    }

    public class Material : Object
    {
        public Shader shader;
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new shader with the given name, whereas Unity returns null for a shader
        /// it cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name) => this.name = name;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }

        /// <summary>
        /// Ignores includeInactive and looks only at this object's own components, whereas Unity
        /// also searches its children.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive) => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class AssetBundle : Object
    {
        private Dictionary<string, Object> assets;

        public static AssetBundle LoadFromStream(Stream stream) => new AssetBundle { assets = new StreamReader(stream).ReadToEnd().Trim().Split('\n').ToDictionary(assetName => assetName, assetName => (Object)null) };

        public T LoadAsset<T>(string name) where T : Object, new() => assets.ContainsKey(name) ? (T)(assets[name] ?? (assets[name] = new T { name = name })) : null;
    }

    public static class Debug
    {
        public static void LogWarning(object message) => System.Console.WriteLine(message);

        public static void LogError(object message) => System.Console.Error.WriteLine(message);
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        On
    }
}
