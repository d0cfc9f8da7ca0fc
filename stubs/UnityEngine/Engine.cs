// A plain stand-in for the Unity engine, with only the members that the game and the example call:
// no drawing, sound device, gravity or contacts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    public string name;

    public static void Destroy(Object obj)
    {
        // The object is removed at once, while Unity waits until the end of the frame; a component
        // passed here is not removed, while Unity destroys it.
        SceneManager.GetActiveScene().objects.Remove(obj as GameObject);
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public Transform transform;
    readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        SceneManager.GetActiveScene().objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public static GameObject Find(string name) => SceneManager.GetActiveScene().objects.Find(o => o.name == name);

    /// <summary>
    /// Calls the method of that name, public or not, on each MonoBehaviour of this object.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        // A method that no behaviour has is skipped silently; Unity's SendMessage logs an error
        // when there is no receiver.
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    public Vector3 position;
}

public class RequireComponent : Attribute
{
    /// <summary>
    /// The type is ignored and AddComponent adds nothing for it; Unity adds the required component.
    /// </summary>
    public RequireComponent(Type requiredComponent) { }
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public static Vector2 down => new Vector2(0, -1);

    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Time
{
    public static float fixedDeltaTime = 0.02f;
}

public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static HashSet<string> buttonsDown = new();

    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

    public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static event Action quitting;

    public static void Quit() => quitting?.Invoke();
}

public class SpriteRenderer : Component
{
    public bool flipX;
}

public class Animator : Component
{
    readonly Dictionary<string, bool> bools = new();

    public void SetBool(string name, bool value) => bools[name] = value;

    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class AudioClip : Object { }

public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
}

public enum ForceMode2D { Impulse }

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float mass = 1;

    public void AddForce(Vector2 force, ForceMode2D mode)
    {
        velocity = new Vector2(velocity.x + force.x / mass, velocity.y + force.y / mass);
    }
}

public class Collider2D : Component
{
    public bool isTrigger;
}

public class BoxCollider2D : Collider2D
{
    public Vector2 size = new Vector2(1, 1);
}

public class Collision2D
{
    public GameObject gameObject;
}

public struct RaycastHit2D
{
    public Collider2D collider;

    public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
}

/// <summary>
/// Layers get their index when first named; "Default" is 0.
/// </summary>
public struct LayerMask
{
    static readonly List<string> layers = new List<string> { "Default" };

    /// <summary>
    /// Unity returns -1 for a layer name the project doesn't define; this stub adds the name
    /// instead.
    /// </summary>
    public static int NameToLayer(string layerName)
    {
        if (!layers.Contains(layerName))
        {
            layers.Add(layerName);
        }
        return layers.IndexOf(layerName);
    }

    public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, layerName) => mask | 1 << NameToLayer(layerName));
}

public static class Physics2D
{
    public static void Simulate(float step)
    {
        foreach (Rigidbody2D body in SceneManager.GetActiveScene().objects.Select(o => o.GetComponent<Rigidbody2D>()).OfType<Rigidbody2D>())
        {
            Vector3 p = body.transform.position;
            body.transform.position = new Vector3(p.x + body.velocity.x * step, p.y + body.velocity.y * step, p.z);
        }
    }

    /// <summary>
    /// The first box collider on a layer in the mask that the ray meets within the distance.
    /// </summary>
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
    {
        // The first hit in scene order is returned, not the nearest along the ray as in Unity.
        foreach (GameObject o in SceneManager.GetActiveScene().objects)
        {
            BoxCollider2D box = o.GetComponent<BoxCollider2D>();
            float near = 0, far = distance;
            if (box == null || (layerMask & 1 << o.layer) == 0)
            {
                continue;
            }
            Slab(origin.x, direction.x, o.transform.position.x, box.size.x, ref near, ref far);
            Slab(origin.y, direction.y, o.transform.position.y, box.size.y, ref near, ref far);
            if (near <= far)
            {
                return new RaycastHit2D { collider = box };
            }
        }
        return default;
    }

    /// <summary>
    /// Narrows [near, far] to the part of the ray that lies within the box along one axis.
    /// </summary>
    static void Slab(float origin, float direction, float centre, float size, ref float near, ref float far)
    {
        float t1 = (centre - size / 2 - origin) / direction, t2 = (centre + size / 2 - origin) / direction;
        near = Math.Max(near, Math.Min(t1, t2));
        far = Math.Min(far, Math.Max(t1, t2));
    }
}
