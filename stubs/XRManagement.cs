// Stand-in for the engine's XR management package: each link is null until a caller sets it,
// as before XR management has initialized.
namespace UnityEngine.XR.Management
{
    public class XRGeneralSettings
    {
        public static XRGeneralSettings Instance { get; set; }

        public XRManagerSettings Manager { get; set; }
    }

    public class XRManagerSettings
    {
        public XRLoader activeLoader { get; set; }
    }

    public abstract class XRLoader
    {
    }
}
