/*
 * Receives IImmod callbacks after IImmod.SetHost: state messages as strings and each new zoom
 * factor.
 */
using RemObjects.Hydra;
using RemObjects.Hydra.CrossPlatform;
using System.Runtime.InteropServices;

namespace garnotro.Hydra
{
    [GuidAttribute("1FEFB595-8D42-45B7-8FBC-B44364BD877F")]
    public interface IImmodHost : IHYCrossPlatformInterface
    {
        void OnStateUpdated(string msg);

        void OnZoomChanged(double newZoom);
    }

}
