// Stand-in for the Unity engine: objects, components and transforms of a scene built in code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    // Null and destroyed objects are false, as in Unity.
    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        var o = (GameObject)original;
        var g = new GameObject(o.name + "(Clone)") { tag = o.tag };
        g.SetActive(o.activeSelf);
        // Only the object's own components are copied, shallowly, so their references still point
        // at the original's objects; Unity also clones the children and remaps such references to
        // the copy.
        foreach (var c in o.components.Where(c => !(c is Transform)))
            g.Add(c.Clone());
        g.transform.position = position;
        g.transform.rotation = rotation;
        return g;
    }

    /// <summary>
    /// Takes effect at once, where Unity destroys the object at the end of the frame.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj is GameObject g)
        {
            foreach (var child in g.transform.children.ToList())
                Destroy(child.gameObject);
            g.components.ForEach(c => c.destroyed = true);
            g.transform.parent = null;
            Engine.objects.Remove(g);
        }
        else if (obj is Component c)
            c.gameObject.components.Remove(c);
        obj.destroyed = true;
    }

    public static void Destroy(Object obj, float t) => Engine.timers.Add((Engine.now + t, obj, null));
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    internal List<Component> components = new List<Component>();
    bool active = true;

    public GameObject(string name = "GameObject")
    {
        this.name = name;
        transform = Add(new Transform());
        Engine.objects.Add(this);
    }

    internal T Add<T>(T c) where T : Component
    {
        c.gameObject = this;
        components.Add(c);
        return c;
    }

    public T AddComponent<T>() where T : Component, new() => Add(new T());
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Unlike Unity, no OnEnable or OnDisable is sent.
    /// </summary>
    public void SetActive(bool value) => active = value;
    public bool activeSelf => active;
    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    /// <summary>
    /// A message with no receiver is ignored silently, where Unity's default logs an error.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var b in components.OfType<MonoBehaviour>().ToList())
            Engine.Call(b, methodName, value == null ? new object[0] : new[] { value });
    }

    public static GameObject Find(string name) => Engine.Live().FirstOrDefault(o => o.name == name);
    public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    /// <summary>
    /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(o => o.tag == tag).ToArray();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    internal bool awake, started;

    public Transform transform => gameObject.transform;
    public string tag { get => gameObject.tag; set => gameObject.tag = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal Component Clone()
    {
        var c = (Component)MemberwiseClone();
        c.awake = c.started = false;
        return c;
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    // Runs the method after the given seconds of scaled time.
    public void Invoke(string methodName, float time) => Engine.timers.Add((Engine.now + time, this, methodName));
    public bool IsInvoking(string methodName) => Engine.timers.Exists(t => t.target == this && t.method == methodName);
}

// Holds the world position; children move with their parent, rotations stay each one's own.
public class Transform : Component
{
    Vector3 pos;
    Transform par;
    internal List<Transform> children = new List<Transform>();
    public Quaternion rotation = Quaternion.identity;

    public Vector3 position
    {
        get => pos;
        set
        {
            foreach (var c in children)
                c.position += value - pos;
            pos = value;
        }
    }

    public Transform parent
    {
        get => par;
        set
        {
            par?.children.Remove(this);
            par = value;
            value?.children.Add(this);
        }
    }

    public Transform root => par ? par.root : this;
    public Vector3 forward => rotation * new Vector3(0, 0, 1);
    public Vector3 localEulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
    public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - pos);
    public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
}
