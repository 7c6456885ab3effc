/*
 * Holds the home screen's actions: opening files, converting one file or a batch from a presets
 * file, the file explorer, and a decision helper.
 */
using garnotro.Data;

namespace garnotro.Forms
{
    public interface IHomeOperations
    {
        void DoOpenFile();

        void DoOpenFile(string filePath);
        
        void DoOpenFile(string filePath, FileType fileType);

        void DoConvertFile();

        void DoConvertMultipleFiles(string presetsFilePath);

        void DoOpenFileExplorer(string initialPath = null);

        void DoShowHelpMeDecide();
    }
}
