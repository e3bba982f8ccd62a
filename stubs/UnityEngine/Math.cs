// Stand-in for the Unity engine: vectors, rotations and the other value types; System.Numerics does the rotation math.
using System;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 zero => new Vector2(0, 0);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public override string ToString() => $"({x:0.00}, {y:0.00})";
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 up => new Vector3(0, 1, 0);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    // Turns a toward b as directions while the length goes from a's to b's.
    public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
    {
        t = Mathf.Clamp(t, 0, 1);
        float ma = a.magnitude, mb = b.magnitude;
        float angle = ma * mb == 0 ? 0 : MathF.Acos(Mathf.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / (ma * mb), -1, 1));
        if (angle < 1e-4f)
            return a + (b - a) * t;
        var dir = (a * (MathF.Sin((1 - t) * angle) / ma) + b * (MathF.Sin(t * angle) / mb)) * (1 / MathF.Sin(angle));
        return dir * Mathf.Lerp(ma, mb, t);
    }

    public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
}

// Euler angles in degrees, applied z, then x, then y, as in Unity.
public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    N.Quaternion n => new N.Quaternion(x, y, z, w);
    static Quaternion Of(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

    public static Quaternion Euler(float x, float y, float z) =>
        Of(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

    public static Quaternion LookRotation(Vector3 forward) =>
        Euler(-MathF.Asin(Mathf.Clamp(forward.y / forward.magnitude, -1, 1)) * Mathf.Rad2Deg, MathF.Atan2(forward.x, forward.z) * Mathf.Rad2Deg, 0);

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => Of(N.Quaternion.Slerp(a.n, b.n, Mathf.Clamp(t, 0, 1)));
    public static Quaternion operator *(Quaternion a, Quaternion b) => Of(a.n * b.n);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.n);
        return new Vector3(r.X, r.Y, r.Z);
    }

    public Vector3 eulerAngles => new Vector3(
        Degrees(MathF.Asin(Mathf.Clamp(2 * (w * x - y * z), -1, 1))),
        Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
        Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

    static float Degrees(float radians) => (radians * Mathf.Rad2Deg % 360 + 360) % 360;
}

public static class Mathf
{
    public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
}

public struct Rect
{
    public float x, y, width, height;
    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
    public override string ToString() => $"({x:0}, {y:0}, {width:0}, {height:0})";
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static Color white => new Color(1, 1, 1, 1);
    public override string ToString() => $"({r:0.0}, {g:0.0}, {b:0.0}, {a:0.0})";
}
