/*
 * Converts a System.Guid into a SerializableGuid by splitting its 16-byte form into two 64-bit
 * values.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine.XR.ARSubsystems;

namespace UnityEngine.XR.ARFoundation.InternalUtils
{
    static class SerializableGuidUtility
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static SerializableGuid AsSerializedGuid(Guid guid)
        {
            var guidBytes = guid.ToByteArray();
            // Bytes 0 to 7 become the first value and bytes 8 to 15 the second.
            return new SerializableGuid(
                BitConverter.ToUInt64(guidBytes, 0),
                BitConverter.ToUInt64(guidBytes, 8));
        }
    }
}
