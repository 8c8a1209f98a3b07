// Stand-in for the Unity engine's camera and rendering components. Nothing is drawn: they keep
// the values the scripts give them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>An orthographic camera of size 5.</summary>
    public class Camera : Behaviour
    {
        const float Size = 5;
        public static Camera main => Host.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        float Width => Size * 2 * Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - .5f) * Width, c.y + (p.y / Screen.height - .5f) * Size * 2, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(((p.x - c.x) / Width + .5f) * Screen.width, ((p.y - c.y) / (Size * 2) + .5f) * Screen.height, p.z - c.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared;
        public Material material { get => shared ??= new Material(); set => shared = value; }
        public string sortingLayerName;
        public int sortingOrder;
        /// <summary>A box at the object's position, the size of its scale.</summary>
        public Bounds bounds => Collider.Box(transform);
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class LineRenderer : Renderer
    {
        Dictionary<int, Vector3> points = new Dictionary<int, Vector3>();
        // Only the start width and colour are kept.
        public float startWidth;
        public Color startColor;
        public void SetWidth(float start, float end) => startWidth = start;
        public void SetColors(Color start, Color end) => startColor = start;
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points.TryGetValue(index, out var p) ? p : Vector3.zero;
        internal override void Cloned() => points = new Dictionary<int, Vector3>(points);
    }

    public class Sprite : Object { }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Material() { }
        public Material(Material source) { mainTexture = source.mainTexture; }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    /// <summary>Keeps the parameters it is given; triggers stay set.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> values = new Dictionary<string, bool>();
        public void SetTrigger(string name) => values[name] = true;
        public void SetBool(string name, bool value) => values[name] = value;
        public bool GetBool(string name) => values.TryGetValue(name, out var v) && v;
        internal override void Cloned() => values = new Dictionary<string, bool>(values);
    }

    /// <summary>A 3D collider; only mouse clicks use it, as a box the size of the object's scale.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        internal static Bounds Box(Transform t) => new Bounds(t.position, t.localScale);
    }
}
