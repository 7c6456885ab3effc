/*
 * An IHxmod module, once given this host through IHxmod.SetHost, sends state-update messages back
 * to the app as strings.
 */
using RemObjects.Hydra;
using RemObjects.Hydra.CrossPlatform;
using System.Runtime.InteropServices;

namespace garnotro.Hydra
{
    [GuidAttribute("E56DDFF9-615E-481A-A04D-CC178D2504F2")]
    public interface IHxmodHost : IHYCrossPlatformInterface
    {
        void OnStateUpdated(string msg);
    }

}
