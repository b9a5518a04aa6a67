// Stand-in for the game engine: only the members that src/ calls, not the engine itself.
// Objects count as loaded once created, and subsystems as running once started.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SubsystemsImplementation;

namespace Unity.Profiling
{
    // A referenced namespace exists only through a type in it.
    static class ProfilingNamespace
    {
    }
}

namespace UnityEngine.Profiling
{
    static class ProfilingNamespace
    {
    }
}

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<Object> s_Loaded = new List<Object>();

        /// <summary>
        /// Each instance joins one static list on construction and stays in it for the whole
        /// process; Unity keeps no such list, and its finds see only objects that are still loaded.
        /// </summary>
        public Object()
        {
            s_Loaded.Add(this);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            return s_Loaded.Find(type.IsInstanceOfType);
        }
    }

    public static class Resources
    {
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return Object.s_Loaded.OfType<T>().ToArray();
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return Object.s_Loaded.FindAll(type.IsInstanceOfType).ToArray();
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion Inverse(Quaternion rotation)
        {
            return From(System.Numerics.Quaternion.Inverse(rotation.ToNumerics()));
        }

        public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
        {
            return From(lhs.ToNumerics() * rhs.ToNumerics());
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var rotated = System.Numerics.Vector3.Transform(
                new System.Numerics.Vector3(point.x, point.y, point.z), rotation.ToNumerics());
            return new Vector3(rotated.X, rotated.Y, rotated.Z);
        }

        System.Numerics.Quaternion ToNumerics()
        {
            return new System.Numerics.Quaternion(x, y, z, w);
        }

        static Quaternion From(System.Numerics.Quaternion rotation)
        {
            return new Quaternion(rotation.X, rotation.Y, rotation.Z, rotation.W);
        }
    }

    public struct Pose
    {
        public Vector3 position;
        public Quaternion rotation;

        public Pose(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }
    }

    public static class SubsystemManager
    {
        internal static readonly List<SubsystemWithProvider> s_Running = new List<SubsystemWithProvider>();

        public static void GetSubsystems<T>(List<T> subsystems)
        {
            subsystems.Clear();
            subsystems.AddRange(s_Running.OfType<T>());
        }
    }
}

namespace UnityEngine.SubsystemsImplementation
{
    public abstract class SubsystemWithProvider
    {
        public void Start()
        {
            // Each call appends, so a subsystem started twice is listed twice and one never
            // started is never listed; Unity's SubsystemManager lists each created subsystem once,
            // running or not.
            SubsystemManager.s_Running.Add(this);
        }
    }
}
