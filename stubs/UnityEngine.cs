// Stand-in for the parts of the Unity engine that the scripts call, plus the host's calls (Host).
// The scene is a list of GameObjects; nothing moves by physics, and nothing is rendered or heard.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// A GameObject leaves the scene at once, whereas Unity destroys at the end of the frame; a
    /// component passed here is not removed, unlike Unity, which removes it.
    /// </summary>
    public static void Destroy(Object obj)
    {
        Host.objects.Remove(obj as GameObject);
    }

    public static T FindObjectOfType<T>() where T : Object
    {
        return Host.Live<T>().FirstOrDefault();
    }

    public override string ToString()
    {
        return name;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform = new Transform();
    public bool activeSelf = true;
    internal List<Component> components = new List<Component>();

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        Host.objects.Add(this);
        foreach (Type type in components)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            component.name = name;
            this.components.Add(component);
        }
    }

    /// <summary>
    /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag)
    {
        return Host.objects.FirstOrDefault(g => g.activeSelf && g.tag == tag);
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// Calls the named method, private ones too, on every component; value goes to a method that takes one.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components.ToList())
        {
            MethodInfo method = component.GetType().GetMethod(methodName, Host.AnyMember);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
}

public class MonoBehaviour : Component
{
    internal bool started;

    public static void print(object message)
    {
        Console.WriteLine(message);
    }

    public void Invoke(string methodName, float time)
    {
        Host.invokes.Add((this, methodName, Time.time + time));
    }
}

/// <summary>
/// What a host (the example) calls: frames, a scene file's field values, a fresh start.
/// </summary>
public static class Host
{
    internal const BindingFlags AnyMember = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    internal static List<GameObject> objects = new List<GameObject>();
    internal static List<(MonoBehaviour, string, float)> invokes = new List<(MonoBehaviour, string, float)>();

    internal static List<T> Live<T>()
    {
        return objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();
    }

    public static void RunFrame()
    {
        foreach (MonoBehaviour m in Live<MonoBehaviour>().Where(m => !m.started))
        {
            m.started = true;
            Call(m, "Start");
        }
        Live<MonoBehaviour>().ForEach(m => Call(m, "Update"));
        Live<MonoBehaviour>().ForEach(m => Call(m, "LateUpdate"));
        foreach (var invoke in invokes.Where(i => Time.time >= i.Item3).ToList())
        {
            invokes.Remove(invoke);
            // An Invoke dies with its object, as when a scene is replaced.
            if (objects.Contains(invoke.Item1.gameObject))
                Call(invoke.Item1, invoke.Item2);
        }
        Time.time += Time.deltaTime;
    }

    public static void SetField(Object target, string field, object value)
    {
        target.GetType().GetField(field, AnyMember).SetValue(target, value);
    }

    public static void Reset()
    {
        objects.Clear();
        invokes.Clear();
        Time.time = 0;
        Time.deltaTime = 0.02f;
        Input.axes.Clear();
        Input.acceleration = Vector3.zero;
        Advertisement.isInitialized = false;
        Advertisement.nextResult = ShowResult.Finished;
    }

    static void Call(MonoBehaviour m, string method)
    {
        m.GetType().GetMethod(method, AnyMember, Type.EmptyTypes)?.Invoke(m, null);
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public class Transform
{
    public Vector3 position;
    public Vector3 eulerAngles;

    /// <summary>
    /// The angles are added to eulerAngles directly, whereas Unity rotates the orientation, by
    /// default in local space.
    /// </summary>
    public void Rotate(Vector3 eulers)
    {
        eulerAngles = eulerAngles + eulers;
    }
}

public class Rigidbody : Component
{
    public Vector3 angularVelocity;
    /// <summary>The sum of the forces given, which physics would turn into motion.</summary>
    public Vector3 relativeForce;

    public void AddRelativeForce(Vector3 force)
    {
        relativeForce = relativeForce + force;
    }
}

public class AudioClip : Object
{
}

public class AudioSource : Component
{
    public bool isPlaying;
    public AudioClip clip;

    /// <summary>
    /// This also sets clip, which Unity's PlayOneShot leaves unchanged.
    /// </summary>
    public void PlayOneShot(AudioClip clip)
    {
        this.clip = clip;
        isPlaying = true;
        Console.WriteLine("[sonido] " + clip);
    }

    public void Stop()
    {
        isPlaying = false;
    }
}

public class ParticleSystem : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class Collision
{
    public GameObject gameObject;
}

public static class Input
{
    public static Dictionary<string, float> axes = new Dictionary<string, float>();
    public static Vector3 acceleration;

    /// <summary>
    /// An axis never set gives 0 here, whereas Unity throws for a name not set up in its Input
    /// Manager.
    /// </summary>
    public static float GetAxis(string axisName)
    {
        return axes.GetValueOrDefault(axisName);
    }
}

public static class Time
{
    public static float time;
    public static float deltaTime = 0.02f;
}

public static class Mathf
{
    public const float PI = (float)Math.PI;
    public const float Epsilon = float.Epsilon;
    public static float Sin(float f) => (float)Math.Sin(f);
}

public class SerializeField : Attribute { }
public class HideInInspector : Attribute { }
public class DisallowMultipleComponent : Attribute { }

public class RangeAttribute : Attribute
{
    public RangeAttribute(float min, float max) { }
}
