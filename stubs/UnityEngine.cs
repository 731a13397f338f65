// Stand-in for the Unity engine: only the members that src/ and the host in example/ call.
using System.Collections;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public enum KeyCode
{
    A, D, S, W, LeftShift
}

public class TextAreaAttribute : Attribute
{
    /// <summary>
    /// The line counts are ignored here, while Unity keeps them in the attribute's minLines and
    /// maxLines fields.
    /// </summary>
    public TextAreaAttribute(int minLines, int maxLines)
    {
    }
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;

    public static Vector3 up => new(0, 1, 0);
    public float magnitude => ((N.Vector3)this).Length();

    public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
    public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
    public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;
    public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
    public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);

    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public struct Quaternion
{
    public float x, y, z, w;

    public static Quaternion Euler(float x, float y, float z) => N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad);
    public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => N.Quaternion.Lerp(a, b, t);

    public static Quaternion operator *(Quaternion a, Quaternion b) => (N.Quaternion)a * (N.Quaternion)b;
    public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q);
    public static implicit operator N.Quaternion(Quaternion q) => new(q.x, q.y, q.z, q.w);
    public static implicit operator Quaternion(N.Quaternion q) => new() { x = q.X, y = q.Y, z = q.Z, w = q.W };
}

public static class Mathf
{
    public const float Deg2Rad = MathF.PI / 180;

    /// <summary>
    /// Math.Clamp throws when min exceeds max, unlike Unity's Mathf.Clamp, which does not throw.
    /// </summary>
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Time
{
    /// <summary>
    /// Every frame lasts exactly 0.02 s here, unlike Unity, where deltaTime varies from frame to
    /// frame.
    /// </summary>
    public static readonly float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
}

// The host sets the keys held, those pressed this frame and the axes.
public static class Input
{
    public static HashSet<KeyCode> held = new(), pressed = new();
    public static Dictionary<string, float> axes = new();

    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    /// <summary>
    /// An axis the host has not set reads as 0 in this stub, unlike Unity, which throws for an axis
    /// that is not set up.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

public struct LayerMask
{
    public int value;

    public static implicit operator int(LayerMask mask) => mask.value;
}

public struct RaycastHit
{
    public Vector3 point;
}

public static class Physics
{
    public static Vector3 gravity = new(0, -9.81f, 0);
    // Walls that the host lists, each a plane across the z axis.
    public static List<(float z, int layer)> walls = new();

    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
        Vector3 unit = N.Vector3.Normalize(direction);
        float nearest = walls.Where(w => (layerMask & 1 << w.layer) != 0).Select(w => (w.z - origin.z) / unit.z)
            .Where(d => d >= 0 && d <= maxDistance).DefaultIfEmpty(float.NaN).Min();
        hitInfo = new() { point = origin + unit * nearest };
        return !float.IsNaN(nearest);
    }
}

public class WaitForSeconds(float seconds)
{
    internal float seconds = seconds;
}

public class GameObject
{
    public string name;
    public bool activeSelf = true;
    public Transform transform;
    readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
    }

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    // Delivers frames and mouse events as Unity does.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
        {
            if (activeSelf && behaviour.enabled)
            {
                // A method that no behaviour has is skipped silently here, while Unity by default
                // logs an error when a message finds no receiver.
                behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, value == null ? null : new[] { value });
            }
        }
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    Transform parent;
    Vector3 localPosition;
    Quaternion localRotation = N.Quaternion.Identity;

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : Inverse(parent.rotation) * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : Inverse(parent.rotation) * value;
    }

    public Vector3 forward => rotation * new Vector3(0, 0, 1);
    public Vector3 right => rotation * new Vector3(1, 0, 0);

    public void SetParent(Transform p)
    {
        (Vector3 worldPosition, Quaternion worldRotation) = (position, rotation);
        parent = p;
        (position, rotation) = (worldPosition, worldRotation);
    }

    public void Rotate(float xAngle, float yAngle, float zAngle) => rotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
    public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

    public void LookAt(Vector3 worldPosition)
    {
        Vector3 d = N.Vector3.Normalize(worldPosition - position);
        rotation = N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(d.x, d.z), -MathF.Asin(d.y), 0);
    }

    static Quaternion Inverse(Quaternion q) => N.Quaternion.Inverse(q);
}

public class MonoBehaviour : Component
{
    public bool enabled = true;
    readonly List<IEnumerator> routines = new();

    public void StartCoroutine(IEnumerator routine)
    {
        routine.MoveNext();
        routines.Add(routine);
    }

    public void StopAllCoroutines() => routines.Clear();

    // Sent once a frame after Update.
    internal void RunCoroutines()
    {
        foreach (IEnumerator routine in routines.ToArray())
        {
            if ((routine.Current is not WaitForSeconds wait || (wait.seconds -= Time.deltaTime) < 0.001f) && !routine.MoveNext())
            {
                routines.Remove(routine);
            }
        }
    }
}

public class CharacterController : Component
{
    public bool isGrounded;

    // The ground is the plane y = 0.
    public void Move(Vector3 motion)
    {
        Vector3 p = transform.position + motion;
        isGrounded = p.y <= 0;
        p.y = Math.Max(p.y, 0);
        transform.position = p;
    }
}
