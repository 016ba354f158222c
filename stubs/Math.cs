// Stand-in for Unity's math types (Vector2, Vector3, Quaternion, Mathf, Random, Space), left-handed
// as Unity is; the rotations are handed on to System.Numerics.
using N = System.Numerics;

namespace UnityEngine;

public enum Space { World, Self }

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
    public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
    public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
    public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

public struct Quaternion
{
    public float x, y, z, w;
    public static Quaternion identity => N.Quaternion.Identity;

    // Z, then X, then Y, as Unity applies Euler angles.
    public static Quaternion Euler(float x, float y, float z) =>
        N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad);

    public static Quaternion Inverse(Quaternion q) => N.Quaternion.Inverse(q);
    public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => N.Quaternion.Lerp(a, b, Mathf.Clamp01(t));

    // Turns +Z toward forward with +Y up.
    public static Quaternion LookRotation(Vector3 forward)
    {
        // A zero forward vector normalizes to NaN here, giving a NaN rotation, whereas Unity logs
        // that the viewing vector is zero and returns the identity.
        var f = N.Vector3.Normalize(forward);
        var r = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f));
        var u = N.Vector3.Cross(f, r);
        return N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1));
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => N.Quaternion.Multiply(a, b);
    public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q);
    public static implicit operator N.Quaternion(Quaternion q) => new(q.x, q.y, q.z, q.w);
    public static implicit operator Quaternion(N.Quaternion q) => new() { x = q.X, y = q.Y, z = q.Z, w = q.W };
}

public static class Mathf
{
    public const float Deg2Rad = System.MathF.PI / 180;
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    public static float Clamp01(float t) => Clamp(t, 0, 1);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
}

public static class Random
{
    public static Vector3 insideUnitSphere
    {
        get
        {
            N.Vector3 v;
            do v = new(Next(), Next(), Next()); while (v.LengthSquared() > 1);
            return v;
        }
    }

    /// <summary>
    /// Always draws from System.Random.Shared, which has no seed, unlike Unity's Random, which can
    /// be seeded.
    /// </summary>
    static float Next() => System.Random.Shared.NextSingle() * 2 - 1;
}
