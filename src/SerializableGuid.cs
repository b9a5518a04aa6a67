using System;

namespace UnityEngine.XR.ARSubsystems
{
    /// <summary>A <c>Guid</c> held as its two 64-bit halves, so that it can be serialized.</summary>
    [Serializable]
    public struct SerializableGuid
    {
        ulong m_GuidLow;
        ulong m_GuidHigh;

        public SerializableGuid(ulong guidLow, ulong guidHigh)
        {
            m_GuidLow = guidLow;
            m_GuidHigh = guidHigh;
        }
    }
}
