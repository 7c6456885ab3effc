/*
 * Defines a viewer that holds one file at a time: it opens a file with a three-way result, where
 * Cancel is kept apart from failure, reports the file's path, name, info and modified state, and
 * can close or tear down.
 */
using garnotro.Data;
using System.Windows.Forms;

namespace garnotro.Forms
{
    public enum FileOpenResult
    {
        True,
        False,
        Cancel
    }
    public interface IFileTypeOpener
    {
        FileOpenResult OpenFile(string filePath, FileType fileType);

        string GetCurrentFilePath();

        string GetCurrentFileName();

        FileInfo GetFileInfo();

        void ToggleFileInfoView();

        bool IsModified();

        bool CloseFile();

        void TearDown();

        bool AllowRatingFlowOnClose();
    }
}
