// A plain stand-in for Unity, not Unity: the members that src/Assets calls, and a plain frame
// (no gravity, no solid collisions, no rotation of colliders) that the start in example/ drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z) {
    public static Vector3 zero => new(0, 0, 0);
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static float Magnitude(Vector3 v) => MathF.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public record struct Color(float r, float g, float b, float a) {
    public static Color green => new(0, 1, 0, 1);
    public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
}

public class Object {
    public string name;
    // copies the object with its components into the scene
    public static Object Instantiate(GameObject original) {
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.components.Clear();
        copy.components.AddRange(original.components.Select(c => c.CopyTo(copy)));
        foreach (var c in copy.components) Engine.Send(c, "Awake");
        return copy;
    }
    /// <summary>
    /// This removes only a whole GameObject, and at once; a component passed here is ignored. Unity
    /// destroys either kind at the end of the frame.
    /// </summary>
    public static void Destroy(Object obj) => Engine.scene.Remove(obj as GameObject);
}

public class GameObject : Object {
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    internal readonly List<Component> components = new();
    public GameObject(string name) {
        this.name = name;
        AddComponent<Transform>();
        Engine.scene.Add(this);
    }
    public Transform transform => (Transform)components[0];
    /// <summary>
    /// Only the flag changes, so the children of an inactive object still get frames; Unity stops
    /// them too.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() {
        var c = new T { gameObject = this };
        components.Add(c);
        Engine.Send(c, "Awake");
        return c;
    }
}

public class Component : Object {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component CopyTo(GameObject owner) {
        var c = (Component)MemberwiseClone();
        c.gameObject = owner;
        return c;
    }
}

public class MonoBehaviour : Component {
    internal bool started;
    public static void print(object message) => Console.WriteLine(message);
}

public class Transform : Component {
    public Transform parent;
    public Vector3 localPosition, localEulerAngles;
    public Vector3 position {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }
    public Transform FindChild(string name) => Engine.scene.Find(g => g.name == name && g.transform.parent == this)?.transform;
}

public class Rigidbody : Component {
    public Vector3 velocity;
    public void AddForce(Vector3 force) => velocity += force * 0.02f; // on a mass of 1
}

public abstract class Collider : Component {
    public bool enabled = true;
    internal abstract Vector3 box { get; }
}

public class BoxCollider : Collider {
    public Vector3 size = new(1, 1, 1);
    internal override Vector3 box => size;
}

public class SphereCollider : Collider {
    public float radius = 0.5f;
    internal override Vector3 box => new(2 * radius, 2 * radius, 2 * radius);
}

public class Material {
    public Color color = new(1, 1, 1, 1);
}

public class Renderer : Component {
    public Material material = new();
}

public class SpriteRenderer : Renderer {
    public Sprite sprite;
}

public class Sprite : Object {
}

public static class Time {
    public static float time { get; internal set; }
}

public enum KeyCode { LeftArrow, RightArrow, UpArrow }

// keys by Unity's names: left, right, up, b
public static class Input {
    internal static string[] held = [], before = [];
    public static bool GetKey(KeyCode key) => held.Contains(key.ToString().Replace("Arrow", "").ToLower());
    public static bool GetKeyDown(string name) => held.Contains(name) && !before.Contains(name);
    /// <summary>
    /// Any axis name other than Horizontal reads only the up key, and the values jump straight to
    /// −1, 0 or 1. Unity's keyboard axes ramp over several frames, and its Vertical axis also reads
    /// the down key.
    /// </summary>
    public static float GetAxis(string axisName) => axisName == "Horizontal" ? Held("right") - Held("left") : Held("up");
    static float Held(string name) => held.Contains(name) ? 1 : 0;
}

public static class Physics {
    // true when the ray, within maxDistance, enters an enabled collider's box that does not hold its origin (rays along an axis)
    public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) {
        var ray = direction * maxDistance;
        var size = new Vector3(MathF.Abs(ray.x), MathF.Abs(ray.y), MathF.Abs(ray.z));
        return Engine.Colliders().Any(c => !Engine.Overlap(origin, Vector3.zero, c) && Engine.Overlap(origin + ray * 0.5f, size, c));
    }
}

// The engine's part, driven by the host: the scene's objects and one frame of 0.02 s.
public static class Engine {
    public static readonly List<GameObject> scene = new();
    static HashSet<(Collider, Collider)> touching = new();

    public static void Clear() {
        scene.Clear();
        touching.Clear();
        Time.time = 0;
        Input.held = Input.before = [];
        SceneManager.loaded = null;
    }

    public static void Frame(params string[] keys) {
        Input.before = Input.held;
        Input.held = keys;
        foreach (var s in Components().OfType<MonoBehaviour>().Where(s => !s.started)) {
            s.started = true;
            Send(s, "Start");
        }
        foreach (var c in Components()) Send(c, "Update");
        foreach (var b in Components().OfType<Rigidbody>()) b.transform.position += b.velocity * 0.02f;
        var cs = Colliders();
        var now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < cs.Count; i++)
            for (int j = i + 1; j < cs.Count; j++)
                if (cs[i].gameObject != cs[j].gameObject && Overlap(cs[i].transform.position, cs[i].box, cs[j])) now.Add((cs[i], cs[j]));
        // Every overlapping pair of enabled colliders on different objects gets trigger messages.
        // Unity sends them only when one collider is a trigger and a Rigidbody takes part.
        foreach (var (a, b) in now) Trigger(a, b, touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
        foreach (var (a, b) in touching) if (!now.Contains((a, b))) Trigger(a, b, "OnTriggerExit");
        touching = now;
        Time.time += 0.02f;
    }

    static List<Component> Components() => scene.Where(g => g.activeSelf).SelectMany(g => g.components).ToList();

    internal static List<Collider> Colliders() => Components().OfType<Collider>().Where(c => c.enabled).ToList();

    // whether a box of that centre and size overlaps the collider's box
    internal static bool Overlap(Vector3 centre, Vector3 size, Collider c) {
        Vector3 d = centre - c.transform.position, s = size + c.box;
        return Math.Abs(d.x) * 2 < s.x && Math.Abs(d.y) * 2 < s.y && Math.Abs(d.z) * 2 < s.z;
    }

    static void Trigger(Collider a, Collider b, string message) {
        foreach (var c in a.gameObject.components.ToList()) Send(c, message, b);
        foreach (var c in b.gameObject.components.ToList()) Send(c, message, a);
    }

    /// <summary>
    /// Only non-public instance methods are called here, where Unity also calls public ones.
    /// </summary>
    internal static void Send(Component c, string message, params object[] args) =>
        c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, args);
}
