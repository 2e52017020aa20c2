// Stands in for the Unity engine: the members that src/ calls, and those the host's part needs.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

    /// <summary>
    /// Destruction takes effect at once here, and OnDestroy is sent before the components are
    /// flagged; Unity delays destruction until after the current frame's update.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj is GameObject gameObject)
        {
            gameObject.SendMessage("OnDestroy");
            gameObject.components.ForEach(component => component.destroyed = true);
        }
        obj.destroyed = true;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => this.gameObject.transform;
}

public class MonoBehaviour : Component
{
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    private bool active = true;

    public GameObject() => this.transform = this.AddComponent<Transform>();

    public Transform transform { get; }
    public bool activeInHierarchy => this.active && !this.destroyed;

    public void SetActive(bool value) => this.active = value;

    /// <summary>
    /// Searches only this object's own components, unlike Unity, which also searches the children.
    /// </summary>
    public Component GetComponentInChildren(Type type) => this.components.Find(type.IsInstanceOfType);

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        this.components.Add(component);
        return component;
    }

    /// <summary>
    /// Finds only public parameterless methods and ignores a message that no component handles;
    /// Unity also calls private methods and by default logs an error when nothing receives the
    /// message.
    /// </summary>
    public void SendMessage(string methodName)
    {
        foreach (Component component in this.components.ToArray())
            component.GetType().GetMethod(methodName, Type.EmptyTypes)?.Invoke(component, null);
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 eulerAngles;

    public void LookAt(Transform target) => this.LookAt(target.position);

    public void LookAt(Vector3 worldPosition)
    {
        Vector3 d = worldPosition - this.position;
        float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180f / MathF.PI;
        float yaw = MathF.Atan2(d.x, d.z) * 180f / MathF.PI;
        this.eulerAngles = new Vector3((pitch + 360f) % 360f, (yaw + 360f) % 360f, 0f);
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 forward => new Vector3(0f, 0f, 1f);
    public float magnitude => MathF.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    public static Vector3 operator /(Vector3 v, float f) => new Vector3(v.x / f, v.y / f, v.z / f);
}

// Holds the Euler angles in radians; turns about z, then x, then y.
public struct Quaternion
{
    private float x, y, z;

    public static Quaternion Euler(float x, float y, float z) =>
        new Quaternion { x = x * MathF.PI / 180f, y = y * MathF.PI / 180f, z = z * MathF.PI / 180f };

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        (float sz, float cz) = MathF.SinCos(q.z);
        (float sx, float cx) = MathF.SinCos(q.x);
        (float sy, float cy) = MathF.SinCos(q.y);
        v = new Vector3(v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
        v = new Vector3(v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
        return new Vector3(v.x * cy + v.z * sy, v.y, v.z * cy - v.x * sy);
    }
}

public static class Mathf
{
    public static float Abs(float f) => MathF.Abs(f);
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0f, 1f);

    public static float LerpAngle(float a, float b, float t)
    {
        float delta = ((b - a) % 360f + 360f) % 360f;
        return Lerp(a, a + (delta > 180f ? delta - 360f : delta), t);
    }
}

public static class Time
{
    public static float time;
    public static float deltaTime;
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Application
{
    public static string loadedLevelName;

    /// <summary>
    /// Only records the name, whereas Unity actually loads the scene.
    /// </summary>
    public static void LoadLevel(string name) => Application.loadedLevelName = name;
}

public class Renderer : Component
{
    public Material material = new Material();
}

public class Material
{
    public Color color = new Color { a = 1f };
}

public struct Color
{
    public float a;
}

public class AddComponentMenu : Attribute
{
    public AddComponentMenu(string menuName)
    {
    }
}
