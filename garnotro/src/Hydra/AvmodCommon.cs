/*
 * Declares the callback interfaces a host implements for Hydra interop, each tagged with a fixed
 * GUID. One receives conversion progress and completion, and the other receives player events:
 * open failure, duration, position and end of playback.
 */
using RemObjects.Hydra;
using RemObjects.Hydra.CrossPlatform;
using System.Runtime.InteropServices;

namespace garnotro.Hydra
{
    [GuidAttribute("AC00588B-0B72-4CCA-975A-955E877AE3D1")]
    public interface IAvmodHost : IHYCrossPlatformInterface
    {
        void OnConvertProgress(int percent);

        void OnConvertComplete(string errorMsg);
    }

    [GuidAttribute("90329764-075B-4825-971D-469F6D1EDEAE")]
    public interface IAvmodPlayerHost : IHYCrossPlatformInterface
    {
        void OnOpenFailed(string error);

        void OnFileOpened(long duration);

        void OnPosition(long position);

        void OnPlayEnd();
    }

}
