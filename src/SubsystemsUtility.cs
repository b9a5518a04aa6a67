/*
 * Looks up the first loaded subsystem of a base subsystem type that is also of a given concrete
 * type, and hands it back through an out parameter.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.SubsystemsImplementation;


namespace UnityEngine.XR.ARFoundation.InternalUtils
{
    static class SubsystemsUtility
    {
        internal static bool TryGetLoadedSubsystem<TSubsystemBase, TSubsystemConcrete>(out TSubsystemConcrete subsystem)
            where TSubsystemBase : SubsystemWithProvider
            where TSubsystemConcrete : TSubsystemBase
        {
            var subsystems = new List<TSubsystemBase>();
            SubsystemManager.GetSubsystems(subsystems);
            // Candidates are checked in the order SubsystemManager lists them, so only the first
            // match is returned and any later ones are ignored.
            foreach (var candidate in subsystems)
            {
                if (candidate is TSubsystemConcrete concrete)
                {
                    subsystem = concrete;
                    return true;
                }
            }
            subsystem = null;
            return false;
        }
    }
}
