// Stand-in for the Unity engine (not Unity): value types and blank asset and component types.
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override bool Equals(object other) => other is Vector3 v && this == v;

        public override int GetHashCode() => (x, y, z).GetHashCode();

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
    }

    /// <summary>Keeps the rotation as Euler angles in degrees; no rendering needs more.</summary>
    public struct Quaternion
    {
        internal Vector3 euler;

        public static Quaternion identity => default;
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>Blank: there is no art.</summary>
    public class Texture : Object
    {
    }

    /// <summary>Only the emit switch: no particles are drawn.</summary>
    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    /// <summary>Blank: there is no sound.</summary>
    public class AudioSource : Behaviour
    {
    }
}
