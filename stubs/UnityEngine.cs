// Stand-in for the Unity engine's UnityEngine module, with UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.Tilemaps and UnityEngine.EventSystems: only the members that the game and its start call.
// The frames, the mouse and scene loads are in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // A destroyed object equals null, as in the engine.
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Takes only a GameObject, unlike Unity, whose Destroy also takes a component or any other
        /// Object.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0) => Engine.doomed.Add((obj, Engine.time + t));

        /// <summary>
        /// Copies the object with its children and components; the fields the editor would save are
        /// copied, references into the original's hierarchy point at the copy, and the copy wakes.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (!(pair.Key is Component c) || c is Transform)
                    continue;
                for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && Saved(f.FieldType))
                            f.SetValue(pair.Value, Map(f.GetValue(c), map));
                    }
                }
            }
            Engine.WakeAll();
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
            g.transform.parent = parent;
            g.transform.localPosition = original.transform.localPosition;
            map[original] = g;
            map[original.transform] = g.transform;
            foreach (Component c in original.components.Skip(1))
                map[c] = g.Add(c.GetType());
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, g.transform, map);
            return g;
        }

        /// <summary>
        /// Lists and plain classes do not count as saved, so a copy keeps whatever its constructor
        /// gives those fields, unlike Unity, which also copies List&lt;T&gt; fields and fields of
        /// [Serializable] classes.
        /// </summary>
        static bool Saved(Type t) => t.IsArray ? !t.GetElementType().IsArray && Saved(t.GetElementType())
            : t.IsPrimitive || t.IsEnum || t == typeof(string) || t.Namespace == "UnityEngine" || typeof(Object).IsAssignableFrom(t);

        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++)
                    copy.SetValue(Map(a.GetValue(i), map), i);
                return copy;
            }
            return value is Object o && map.TryGetValue(o, out Object counterpart) ? counterpart : value;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, asset;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            Add(typeof(Transform));
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => !destroyed && !asset && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only sets the flag and sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Add(typeof(T));
            Engine.WakeAll();
            return c;
        }

        internal Component Add(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Compares the whole name, so a name with '/' is not read as a path through the hierarchy,
        /// as Unity does.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        internal bool awake, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Returns nothing, unlike Unity, which returns a Coroutine that StopCoroutine can take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
    }

    /// <summary>
    /// Positions only, with no rotation or scale; setting parent keeps the world position.
    /// </summary>
    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        public Transform parent
        {
            get => _parent;
            set
            {
                Vector3 p = position;
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
                position = p;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public class ScriptableObject : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Texture2D : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class BoxCollider2D : Component
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        // Nothing is heard: the clip's name goes on the list that the screen prints.
        public void Play()
        {
            if (clip != null)
                Engine.sounds.Add(clip.name);
        }
    }

    /// <summary>
    /// A straight line from (0, 0) to (1, 1).
    /// </summary>
    public class AnimationCurve
    {
        public float Evaluate(float time) => time;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static bool operator ==(Vector3 a, Vector3 b) => Distance(a, b) < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        public static implicit operator Vector3(Vector3Int v) => new Vector3(v.x, v.y, v.z);
    }

    public struct Vector3Int
    {
        public int x, y, z;
        public Vector3Int(int x, int y, int z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3Int one => new Vector3Int(1, 1, 1);
        public static Vector3Int forward => new Vector3Int(0, 0, 1);
        public static Vector3Int operator -(Vector3Int a, Vector3Int b) => new Vector3Int(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3Int operator *(Vector3Int a, Vector3Int b) => new Vector3Int(a.x * b.x, a.y * b.y, a.z * b.z);
        public static Vector3Int FloorToInt(Vector3 v) => new Vector3Int((int)Math.Floor(v.x), (int)Math.Floor(v.y), (int)Math.Floor(v.z));
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color black => new Color(0, 0, 0);
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color blue => new Color(0, 0, 1);
    }

    /// <summary>
    /// Screen units are world units.
    /// </summary>
    public class Camera
    {
        public static Camera main { get; } = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public enum KeyCode { Escape = 27 }
    public enum CursorMode { Auto }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) => Engine.key == key;
    }

    public static class Cursor
    {
        /// <summary>
        /// The hotspot and cursor mode are ignored; only the texture is kept, for the screen to
        /// print.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Engine.cursor = texture;
    }

    public static class Resources
    {
        // A texture from the Resources folder beside the program, null when it is not there.
        public static Object Load(string path) =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        /// <summary>
        /// A plain delegate here, unlike Unity's onClick, which is a UnityEvent that takes
        /// listeners through AddListener.
        /// </summary>
        public Action onClick;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The start program builds the scene at the end of this frame.
        public static void LoadScene(int sceneBuildIndex) => Engine.next = sceneBuildIndex;
    }
}

namespace UnityEngine.Tilemaps
{
    /// <summary>
    /// Whole cells of size 1 from the world origin.
    /// </summary>
    public class Tilemap : Component
    {
        public Vector3Int WorldToCell(Vector3 position) => Vector3Int.FloorToInt(position);
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        // The start sets it to the UI button being pressed.
        public GameObject currentSelectedGameObject;

        void Awake() => current = this;
    }
}
