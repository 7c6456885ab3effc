/*
 * Receives a FileInfo after a loader produces it.
 */
namespace garnotro.Helper
{
    public interface IFileInfoLoaderCallbacks
    {
        void OnFileInfoLoaded(garnotro.Data.FileInfo fileInfo);
    }
}
