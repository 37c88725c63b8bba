// Stand-in for the Unity engine: objects, components, scripts' messages, coroutines and frames.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;
    public virtual string name { get; set; }

    /// <summary>
    /// The rotation argument is ignored here, unlike Unity, which gives the copy that rotation; the
    /// copy also gets only public fields, where Unity copies every serialized field, private ones
    /// marked for serialization too.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = Engine.Copy(original);
        copy.name += "(Clone)";
        copy.transform.position = position;
        return copy;
    }

    public static void Destroy(Object obj) => Engine.doomed.Add(obj);

    // A destroyed object equals null.
    public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override string ToString() => name;
}

public class GameObject : Object
{
    readonly List<Component> components = new();
    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;

    // A prefab is a template outside the scene.
    public GameObject(string name, bool prefab = false)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        if (!prefab) Engine.roots.Add(transform);
    }

    internal bool live => !destroyed && activeSelf && (transform.parent?.gameObject.live ?? Engine.roots.Contains(transform));

    public void SetActive(bool value) => activeSelf = value;

    public Component AddComponent(Type type)
    {
        var c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        return c;
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
    public T[] GetComponentsInChildren<T>() => Engine.Tree(transform).SelectMany(g => g.GetComponents<T>()).ToArray();
    /// <summary>
    /// Inactive objects are found too, unlike Unity, whose GameObject.Find returns only active
    /// ones.
    /// </summary>
    public static GameObject Find(string name) => Engine.roots.SelectMany(Engine.Tree).FirstOrDefault(g => g.name == name);

    /// <summary>
    /// A method that no script has is skipped silently, unlike Unity, which by default logs an
    /// error for a message with no receiver.
    /// </summary>
    public void SendMessage(string methodName, object value)
    {
        if (live)
            foreach (var script in GetComponents<MonoBehaviour>()) script.Call(methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    internal readonly List<Transform> children = new();
    Vector3 at;
    Transform up;

    // Children move with their parent.
    public Vector3 position
    {
        get => at;
        set
        {
            foreach (var c in children)
                c.position = new Vector3(c.at.x + value.x - at.x, c.at.y + value.y - at.y, c.at.z + value.z - at.z);
            at = value;
        }
    }

    public Transform parent
    {
        get => up;
        set
        {
            (up?.children ?? Engine.roots).Remove(this);
            up = value;
            (up?.children ?? Engine.roots).Add(this);
        }
    }
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);

    // Start, Update and messages are found by name.
    internal void Call(string method, object value = null)
    {
        var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
    }
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

// The engine's own part, which a host program drives: the scene's objects and one frame step.
public static class Engine
{
    internal static readonly List<Transform> roots = new();
    internal static readonly List<Object> doomed = new();
    internal static readonly List<(MonoBehaviour owner, IEnumerator steps, float wait)> routines = new();

    internal static IEnumerable<GameObject> Tree(Transform t) => t.children.SelectMany(Tree).Prepend(t.gameObject);

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        // Coroutines resume here before Start and Update, unlike Unity, which resumes them after
        // Update.
        foreach (var r in routines.ToArray())
        {
            routines.Remove(r);
            if (!r.owner.gameObject.live) continue;
            if (r.wait > deltaTime) routines.Add((r.owner, r.steps, r.wait - deltaTime));
            else Resume(r.owner, r.steps);
        }
        var scripts = roots.SelectMany(Tree).Where(g => g.live).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();
        foreach (var s in scripts)
            if (!s.started && s.gameObject.live)
            {
                s.started = true;
                s.Call("Start");
            }
        foreach (var s in scripts)
            if (s.gameObject.live) s.Call("Update");
        Input.Clear();
        // Destroying a component does nothing here, since only GameObjects are killed, unlike
        // Unity, which removes the component.
        foreach (var o in doomed) Kill(o as GameObject);
        doomed.Clear();
    }

    // Runs a coroutine to its next yield; it stops with its object.
    internal static void Resume(MonoBehaviour owner, IEnumerator steps)
    {
        if (steps.MoveNext()) routines.Add((owner, steps, (steps.Current as WaitForSeconds)?.seconds ?? 0));
    }

    internal static void Kill(GameObject g)
    {
        if (g == null) return;
        (g.transform.parent?.children ?? roots).Remove(g.transform);
        foreach (var o in Tree(g.transform))
            foreach (var c in o.GetComponents<Object>().Append(o)) c.destroyed = true;
    }

    // Copies an object with its children and its components' public fields.
    internal static GameObject Copy(GameObject original)
    {
        var copy = new GameObject(original.name);
        copy.SetActive(original.activeSelf);
        copy.transform.position = original.transform.position;
        foreach (var c in original.GetComponents<Component>().Skip(1))
        {
            var n = copy.AddComponent(c.GetType());
            foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(n, f.GetValue(c));
        }
        foreach (var child in original.transform.children) Copy(child.gameObject).transform.parent = copy.transform;
        return copy;
    }
}
