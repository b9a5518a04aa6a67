using System;
using System.Runtime.CompilerServices;

namespace UnityEngine.XR.ARFoundation.InternalUtils
{
    static class FindObjectsUtility
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T FindAnyObjectByType<T>() where T : Object
        {
#if UNITY_2023_1_OR_NEWER
            return Object.FindAnyObjectByType<T>();
#else
            return Object.FindObjectOfType<T>();
#endif
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Object FindAnyObjectByType(Type type)
        {
#if UNITY_2023_1_OR_NEWER
            return Object.FindAnyObjectByType(type);
#else
            return Object.FindObjectOfType(type);
#endif
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T[] FindObjectsByType<T>() where T : Object
        {
#if UNITY_2023_1_OR_NEWER
            return Object.FindObjectsByType<T>(FindObjectsInactive.Include, FindObjectsSortMode.None);
#else
            return Resources.FindObjectsOfTypeAll<T>();
#endif
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Object[] FindObjectsByType(Type type)
        {
#if UNITY_2023_1_OR_NEWER
            return Object.FindObjectsByType(type, FindObjectsInactive.Include, FindObjectsSortMode.None);
#else
            return Resources.FindObjectsOfTypeAll(type);
#endif
        }
    }
}
