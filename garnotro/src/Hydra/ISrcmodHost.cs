/*
 * An ISrcmod module, once given this host through ISrcmod.SetHost, sends state-update messages
 * back as strings.
 */
using RemObjects.Hydra;
using RemObjects.Hydra.CrossPlatform;
using System.Runtime.InteropServices;

namespace garnotro.Hydra
{
    [GuidAttribute("1C02856E-F280-4199-AB50-74B765620426")]
    public interface ISrcmodHost : IHYCrossPlatformInterface
    {
        void OnStateUpdated(string msg);
    }

}
