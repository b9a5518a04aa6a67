/*
 * Reports whether the XR manager's active loader is of a given loader type, walking from general
 * settings to manager to active loader and returning false as soon as any of them is null.
 */
using System.Runtime.CompilerServices;
using Unity.Profiling;
using UnityEngine.XR.Management;
using UnityEngine.XR.ARSubsystems;
using UnityEngine.Profiling;

namespace UnityEngine.XR.ARFoundation.InternalUtils
{
    static class XRManagerUtility
    {
        public static bool IsLoaderActive<TLoader>()
            where TLoader : XRLoader
        {
            var settings = XRGeneralSettings.Instance;
            if (settings is null)
                return false;

            var manager = settings.Manager;
            if (manager is null)
                return false;

            var loader = manager.activeLoader;
            if (loader is null)
                return false;

            return loader is TLoader;
        }
    }
}
