/*
 * Asks the host to open a file, optionally in split view.
 */
using System.Windows.Forms;

namespace garnotro.Forms
{
    public interface IExplorerOperations
    {
        void DoExplorerOpenFile(string filePath, bool openInSplitView);

    }
}
