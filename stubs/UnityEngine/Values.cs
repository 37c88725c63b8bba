// Stand-in for the Unity engine: values, components, time, randomness, input and the log.
namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 zero => new Vector2(0, 0);
    public override string ToString() => $"({x}, {y})";
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public override string ToString() => $"({x}, {y}, {z})";
}

public struct Quaternion
{
    public static Quaternion identity;
}

public static class Random
{
    static readonly System.Random source = new();
    public static int Range(int min, int max) => source.Next(min, max);
    public static float Range(float min, float max) => min + (max - min) * source.Next(0x1000001) / 0x1000000f;
}

public static class Mathf
{
    public static float Sin(float f) => (float)Math.Sin(f);
    public static float Cos(float f) => (float)Math.Cos(f);
}

public static class Time
{
    public static float deltaTime { get; internal set; }
}

public enum KeyCode { Space, P, R }
public enum TouchPhase { Began }

public struct Touch
{
    public TouchPhase phase;
}

public static class Input
{
    static readonly HashSet<KeyCode> pressed = new();
    public static int touchCount { get; private set; }
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    /// <summary>
    /// Any index gives a touch in phase Began, unlike Unity, where the phase follows the finger.
    /// </summary>
    public static Touch GetTouch(int index) => new Touch { phase = TouchPhase.Began };

    // The host's side: input for the coming frame.
    public static void Press(KeyCode key) => pressed.Add(key);
    public static void TouchDown(int fingers) => touchCount = fingers;

    internal static void Clear()
    {
        pressed.Clear();
        touchCount = 0;
    }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class Rigidbody2D : Component
{
    /// <summary>
    /// Velocity and gravityScale never move the object in this stub, unlike Unity, whose physics
    /// steps apply them.
    /// </summary>
    public Vector2 velocity;
    public float gravityScale = 1;
    public bool isKinematic;

    // A force over one 0.02 s physics step on a unit mass.
    public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
}

public class Collider2D : Component { }

public class AudioSource : Component
{
    // A sound that plays writes its object's name.
    public void Play() => Console.WriteLine("sound: " + name);
}
