// A plain stand-in for the Unity engine, which is not here: only what src/ and example/ call.
// No physics step: a body keeps the total force pushed into it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow, Q, E, Space }

public static class Input
{
    public static HashSet<KeyCode> held = new(), last = new();
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => GetKey(key) && !last.Contains(key);
}

public static class Time
{
    public static float deltaTime;
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public override string ToString() => $"({x:0.00}, {y:0.00})";
}

public struct Vector3
{
    public float x, y;
    public Vector3(float x, float y) { this.x = x; this.y = y; }
    public static Vector3 left => new Vector3(-1, 0);
    public static Vector3 right => new Vector3(1, 0);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Quaternion
{
    public float z, w;

    /// <summary>
    /// Only z is used here; x and y are ignored, whereas Unity's Euler rotates about all three
    /// axes.
    /// </summary>
    public static Quaternion Euler(float x, float y, float z)
    {
        float half = z * MathF.PI / 360;
        return new Quaternion { z = MathF.Sin(half), w = MathF.Cos(half) };
    }

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        float cos = q.w * q.w - q.z * q.z, sin = 2 * q.w * q.z;
        return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos);
    }
}

public class Object
{
    public string name;
    // The objects in play, prefabs left out.
    public static List<GameObject> scene = new();

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // Unity names a copy after its original with "(Clone)" appended; this stub keeps the name
        // unchanged.
        var copy = new GameObject(original.name);
        foreach (var component in original.components) copy.AddComponent((Component)component.MemberwiseClone());
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        scene.Add(copy);
        return copy;
    }

    /// <summary>
    /// This takes effect at once, in the middle of a pass, whereas Unity delays destruction until
    /// the current Update loop ends.
    /// </summary>
    public static void Destroy(GameObject obj) => scene.Remove(obj);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Transform
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.Euler(0, 0, 0);
    public Quaternion localRotation { set => rotation = value; }
    public Vector3 right => rotation * Vector3.right;
    public void Translate(Vector3 translation) => position += rotation * translation;
}

public class Rigidbody2D : Component
{
    public float mass;
    public Vector2 force;
    public void AddForce(Vector2 force) => this.force += force;
}

public class Collision2D : Component { }

public class GameObject : Object
{
    public List<Component> components = new();
    public Transform transform = new();
    public GameObject(string name) { this.name = name; }
    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }
}
