/*
 * Reports back which form opened which file and type, and whether it failed.
 */
using System.Windows.Forms;

namespace garnotro.Forms
{
    public interface IFileOpenedCallbacks
    {
        void FileOpenedCallback(Form form, string filePath, garnotro.Data.FileType fileType, bool error);

    }
}
