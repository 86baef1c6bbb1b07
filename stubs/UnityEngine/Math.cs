// Stand-in for the Unity engine: vectors, rotations as Euler angles, rays.
using System;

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

        public static Vector3 up => new Vector3(0, 1, 0);

        public float magnitude => MathF.Sqrt(Dot(this, this));

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    // only its Euler angles: x pitch, y yaw, z roll, in degrees
    public struct Quaternion
    {
        private Vector3 euler;

        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(Vector3 euler) => new Quaternion { euler = euler };

        public Vector3 eulerAngles => new Vector3(_Normal(euler.x), _Normal(euler.y), _Normal(euler.z));

        static float _Normal(float angle) => ((angle % 360) + 360) % 360;

        // the directions of the local axes in the world
        internal Vector3 forward => _Axis(0, 0, 1);
        internal Vector3 right => _Axis(1, 0, 0);
        internal Vector3 up => _Axis(0, 1, 0);

        /// <summary>
        /// Roll (euler.z) plays no part here: each axis is tilted by pitch and then turned by yaw,
        /// whereas Unity's rotations apply all three angles.
        /// </summary>
        Vector3 _Axis(float x, float y, float z)
        {
            float p = euler.x * MathF.PI / 180;
            float cy = y * MathF.Cos(p) - z * MathF.Sin(p), cz = y * MathF.Sin(p) + z * MathF.Cos(p);
            return Rotate(new Vector3(x, cy, cz));
        }

        // about the y axis only
        internal Vector3 Rotate(Vector3 v)
        {
            float a = euler.y * MathF.PI / 180;
            return new Vector3(v.x * MathF.Cos(a) + v.z * MathF.Sin(a), v.y, -v.x * MathF.Sin(a) + v.z * MathF.Cos(a));
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }
}
